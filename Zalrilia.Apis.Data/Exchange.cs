/*
 * Holds an exchange's code, fixed at construction, and a display name that can be set later.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 交易所
    /// </summary>
    public class Exchange
    {
        public Exchange(string code)
        {
            this.Code = code;
        }

        public string Code { get; private set; }

        public string Name { get; set; }
    }
}
