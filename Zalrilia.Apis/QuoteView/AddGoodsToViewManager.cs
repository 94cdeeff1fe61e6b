using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Linq;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// 叠加品种: the goods drawn over every quote chart, kept in the user's AddGoodsView.xml as
    /// &lt;AddGoodsView&gt;&lt;Goods Exchange="" Code="" /&gt;...&lt;/AddGoodsView&gt;.
    /// </summary>
    public static class AddGoodsToViewManager
    {
        private static readonly Collection<QuoteGoods> m_Goods = new Collection<QuoteGoods>();

        /// <summary>
        /// 叠加的品种, 依添加的次序
        /// </summary>
        public static Collection<QuoteGoods> Goods
        {
            get { return m_Goods; }
        }

        private static string FileName
        {
            get { return Path.Combine(UserManager.UserConfigDirectory, ConfigFiles.AddGoodsView); }
        }

        /// <summary>
        /// 读取用户的叠加品种; goods the goods table no longer holds are dropped
        /// </summary>
        public static void InitAddGoodsToViewManager()
        {
            m_Goods.Clear();
            if (!File.Exists(FileName))
            {
                return;
            }
            foreach (XElement element in XDocument.Load(FileName).Root.Elements("Goods"))
            {
                QuoteGoods goods = QuoteCategoryManager.FindGoods((string)element.Attribute("Exchange"), (string)element.Attribute("Code"));
                if (goods != null && !m_Goods.Contains(goods))
                {
                    m_Goods.Add(goods);
                }
            }
        }

        /// <summary>
        /// 保存叠加品种到用户的 AddGoodsView.xml
        /// </summary>
        public static void SaveAddGoodsListToDisk()
        {
            XElement root = new XElement("AddGoodsView");
            foreach (QuoteGoods goods in m_Goods)
            {
                root.Add(new XElement("Goods", new XAttribute("Exchange", goods.ExchangeCode), new XAttribute("Code", goods.GoodsCode)));
            }
            Directory.CreateDirectory(UserManager.UserConfigDirectory);
            new XDocument(root).Save(FileName);
        }

        /// <summary>
        /// 叠加品种管理窗口
        /// </summary>
        public static AddGoodsManageForm OpenAddGoodsManage()
        {
            return new AddGoodsManageForm();
        }

        /// <summary>
        /// Puts the goods on a chart in place of those it overlays now; the chart's own goods is
        /// not drawn over itself.
        /// </summary>
        public static void AddGoodsToView(QuoteChart chart)
        {
            foreach (string ware in chart.GetAddWars().Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = ware.Split(',');
                QuoteGoods added = parts.Length == 2 ? QuoteCategoryManager.FindGoods(parts[0], parts[1]) : null;
                chart.CancelAddToView(added);
            }
            foreach (QuoteGoods goods in m_Goods)
            {
                if (!goods.Equals(chart.Goods))
                {
                    chart.AddGoodsToView(goods);
                }
            }
        }
    }
}
