using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 资讯页面上点击商品代码: the site the page belongs to and the goods clicked.
    /// </summary>
    public class WebSiteKeyPress : EventArgs
    {
        public WebSiteKeyPress(WebSiteType currentSiteType, GoodsBase goods)
        {
            this.CurrentSiteType = currentSiteType;
            this.Goods = goods;
        }

        public WebSiteType CurrentSiteType { get; private set; }

        public GoodsBase Goods { get; private set; }
    }
}
