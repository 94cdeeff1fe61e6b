using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Properties;

namespace Zalrilia.Apis.StaticBar
{
    /// <summary>
    /// 静态指标栏管理: 把静态指标列表中的指标放到栏上, 订阅它们的行情并在行情更新时重绘
    /// </summary>
    public static class StaticBarManager
    {
        private static QuoteStaticBar m_Bar;

        /// <summary>
        /// 管理指标栏. 指标列表为配置目录下的静态指标列表文件:
        /// &lt;StaticIndex&gt;&lt;Goods Exchange="81" Code="HSI" /&gt;...&lt;/StaticIndex&gt;,
        /// 商品表中没有的指标略去.
        /// </summary>
        public static void Manage(QuoteStaticBar bar)
        {
            UnregistEvent();
            GoodsKeyedCollection goods = new GoodsKeyedCollection();
            string path = Path.Combine(Settings.Default.ConfigDir, Settings.Default.StaticIndexListFileName);
            if (File.Exists(path))
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                foreach (XmlElement element in document.DocumentElement.SelectNodes("Goods"))
                {
                    QuoteGoods index = QuoteCategoryManager.FindGoods(element.GetAttribute("Exchange"), element.GetAttribute("Code"));
                    if (index != null && !goods.Contains(index.Id))
                    {
                        goods.Add(index);
                    }
                }
            }
            m_Bar = bar;
            bar.Goods = goods;
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.AddGoods(bar, goods, null);
        }

        /// <summary>
        /// 取消指标栏的行情订阅
        /// </summary>
        public static void UnregistEvent()
        {
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            if (m_Bar != null)
            {
                QuoteGoodsManager.Remove(m_Bar);
                m_Bar = null;
            }
        }

        private static void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            QuoteStaticBar bar = m_Bar;
            if (bar != null && bar.Goods.Contains(e.Goods) && bar.IsHandleCreated)
            {
                bar.BeginInvoke(new MethodInvoker(bar.Invalidate));
            }
        }
    }
}
