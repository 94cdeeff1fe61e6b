/*
 * Holds a sector code, set once by the constructor and read-only after that.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 板块
    /// </summary>
    public class Sector
    {
        public Sector(string code)
        {
            this.Code = code;
        }

        public string Code { get; private set; }
    }
}
