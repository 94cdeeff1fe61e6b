using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 首页上点击的功能: the address clicked; the function key follows its '?'.
    /// </summary>
    public class FunctionExcuteArgs : EventArgs
    {
        public FunctionExcuteArgs(string urlSite)
        {
            this.UrlSite = urlSite;
        }

        public string UrlSite { get; private set; }
    }
}
