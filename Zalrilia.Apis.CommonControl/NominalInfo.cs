using System;
using System.Drawing;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 会员信息: 程序图标, 主窗体标题, 首页, 网站, 交易程序
    /// </summary>
    public class NominalInfo
    {
        /// <summary>
        /// 程序图标
        /// </summary>
        public Icon ApplicationIcon { get; set; }

        /// <summary>
        /// 主窗体标题
        /// </summary>
        public string MainFormText { get; set; }

        /// <summary>
        /// 启动后打开的首页
        /// </summary>
        public NominalFirstPage FirstPage { get; set; }

        /// <summary>
        /// 会员网站
        /// </summary>
        public Uri WebSite { get; set; }

        /// <summary>
        /// 交易程序的路径
        /// </summary>
        public string TradeSystemPath { get; set; }

        /// <summary>
        /// 交易程序的名称
        /// </summary>
        public string TradeName { get; set; }

        /// <summary>
        /// 关于窗口
        /// </summary>
        public NominalAboutBox AboutBox { get; set; }
    }
}
