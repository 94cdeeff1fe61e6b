using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 自定义板块: a code, a name and its goods in order. The code "ZXG" is 自选.
    /// </summary>
    public class Plate
    {
        public Plate(string code, string name)
        {
            this.Code = code;
            this.Name = name;
            this.Goods = new Collection<GoodsBase>();
        }

        public string Code { get; private set; }

        public string Name { get; set; }

        public Collection<GoodsBase> Goods { get; private set; }
    }
}
