/*
 * Keeps one bar of static indices filled and repainted. Manage first detaches any previous bar,
 * then hooks the quote and custom-index events and calls Fill. Fill reads the user's own index
 * file, or the program's list when that file is absent. It resolves each Goods element and
 * subscribes the goods under the bar. Quote events only invalidate the bar so that it repaints
 * from its goods. UnregistEvent undoes Manage.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Properties;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.StaticBar
{
    /// <summary>
    /// 静态指标栏: the bar shows the indices the user chose (CustomStaticIndex.xml in the user's
    /// folder), or all of the program's static index list while the user has not chosen, with
    /// their live quotes.
    /// </summary>
    public static class StaticBarManager
    {
        /// <summary>
        /// The managed bar, or null when none; Fill and every handler check it before use.
        /// </summary>
        private static QuoteStaticBar m_Bar;

        /// <summary>
        /// 管理状态栏的静态指标栏
        /// </summary>
        public static void Manage(QuoteStaticBar bar)
        {
            // Unhooking first means a second Manage does not add each handler twice, and it
            // releases the old bar's subscription.
            UnregistEvent();
            m_Bar = bar;
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            UserManager.CustomStaticIndexChanged += new EventHandler(UserManager_CustomStaticIndexChanged);
            Fill();
        }

        /// <summary>
        /// 按用户的选择从商品表填入静态指标栏并订阅其行情; 商品表挂入内存后和用户改选后再填
        /// </summary>
        public static void Fill()
        {
            QuoteStaticBar bar = m_Bar;
            if (bar == null)
            {
                return;
            }
            string path = Path.Combine(UserManager.UserConfigDirectory, ConfigFiles.CustomStaticIndex);
            if (!File.Exists(path))
            {
                path = Path.Combine(Settings.Default.ConfigDir, Settings.Default.StaticIndexListFileName);
            }
            // Drops the bar's old subscription before refilling, so goods that are no longer
            // chosen stop updating.
            QuoteGoodsManager.Remove(bar);
            bar.Goods.Clear();
            // If neither file exists, the bar is left empty.
            if (File.Exists(path))
            {
                // A missing Exchange or Code attribute casts to null. Goods that are not found, or
                // that appear twice, are skipped.
                foreach (XElement item in XDocument.Load(path).Root.Elements("Goods"))
                {
                    QuoteGoods goods = QuoteCategoryManager.FindGoods((string)item.Attribute("Exchange"), (string)item.Attribute("Code"));
                    if (goods != null && !bar.Goods.Contains(goods.Id))
                    {
                        bar.Goods.Add(goods);
                    }
                }
            }
            if (bar.Goods.Count > 0)
            {
                QuoteGoodsManager.AddGoods(bar, bar.Goods, null);
            }
            // Repaints even when the bar is empty, so the old indices disappear.
            bar.Invalidate();
        }

        /// <summary>
        /// 停止更新静态指标栏
        /// </summary>
        public static void UnregistEvent()
        {
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            UserManager.CustomStaticIndexChanged -= new EventHandler(UserManager_CustomStaticIndexChanged);
            if (m_Bar != null)
            {
                QuoteGoodsManager.Remove(m_Bar);
                m_Bar = null;
            }
        }

        private static void UserManager_CustomStaticIndexChanged(object sender, EventArgs e)
        {
            Fill();
        }

        private static void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            // Only a tick for goods on the bar repaints it.
            if (m_Bar != null && m_Bar.Goods.Contains(e.Goods.Id))
            {
                m_Bar.Invalidate();
            }
        }

        private static void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // Every last-tick batch repaints the bar, without checking which goods the batch
            // holds.
            if (m_Bar != null)
            {
                m_Bar.Invalidate();
            }
        }
    }
}
