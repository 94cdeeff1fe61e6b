/*
 * Keeps the current user's alarm conditions and checks live prices against them. Init loads the
 * conditions from an XML file in the user's config directory and hooks the tick reply event once.
 * Turning IsStartAlarm on requests quotes for the goods that resolve. Each tick with a last price
 * is compared with the matching conditions, and crossings are raised as AlarmEvent after the lock
 * is released. Save writes the list back in the same invariant format that Init reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Media;
using System.Xml.Linq;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 条件预警选项: 用户的预警商品 (PredictVigilanceData.xml), 预警的开启, 按实时行情报警
    /// </summary>
    public static class QuoteScoutOption
    {
        /// <summary>
        /// Shared with VigilanceSetForm, which clears and refills it on OK; the tick handler locks
        /// it while checking.
        /// </summary>
        private static readonly Collection<PredictVigilance> m_PredictVigilanceList = new Collection<PredictVigilance>();
        private static bool m_IsStartAlarm = false;
        /// <summary>
        /// Init can run more than once. This flag keeps the tick handler from being hooked twice,
        /// so a later run only reloads the list.
        /// </summary>
        private static bool m_Registered = false;

        /// <summary>
        /// 报警
        /// </summary>
        public static event EventHandler<AlarmArg> AlarmEvent;

        /// <summary>
        /// 预警开启或停止
        /// </summary>
        public static event EventHandler PlayNotify;

        /// <summary>
        /// 预警商品
        /// </summary>
        public static Collection<PredictVigilance> PredictVigilanceList
        {
            get { return m_PredictVigilanceList; }
        }

        /// <summary>
        /// 预警是否开启. 开启时请求预警商品的行情; 改变时通知 PlayNotify
        /// </summary>
        public static bool IsStartAlarm
        {
            get { return m_IsStartAlarm; }
            set
            {
                if (m_IsStartAlarm == value)
                {
                    return;
                }
                m_IsStartAlarm = value;
                if (value)
                {
                    // Only turning alarms on sends requests. Turning them off sends nothing, and
                    // later ticks are ignored by the flag test in the tick handler.
                    RequestVigilanceQuote();
                }
                if (PlayNotify != null)
                {
                    PlayNotify(null, EventArgs.Empty);
                }
            }
        }

        private static string FileName
        {
            get { return Path.Combine(UserManager.UserConfigDirectory, ConfigFiles.PredictVigilance); }
        }

        /// <summary>
        /// 读取当前用户的预警商品, 开始接收实时行情
        /// </summary>
        public static void Init()
        {
            // Cleared first, so a missing file leaves no conditions from before.
            m_PredictVigilanceList.Clear();
            if (File.Exists(FileName))
            {
                foreach (XElement element in XDocument.Load(FileName).Root.Elements("Goods"))
                {
                    PredictVigilance vigilance = new PredictVigilance();
                    vigilance.ExchangeCode = (string)element.Attribute("Exchange");
                    vigilance.GoodsCode = (string)element.Attribute("Code");
                    vigilance.GoodsName = (string)element.Attribute("Name");
                    // A missing attribute reads as 0, which means that line is unused. Invariant
                    // culture matches Save, so 12.5 is written and read back as 12.5 whatever the
                    // machine's culture. LastPrice is not loaded and starts at 0.
                    vigilance.UpPrice = decimal.Parse((string)element.Attribute("UpPrice") ?? "0", CultureInfo.InvariantCulture);
                    vigilance.DownPrice = decimal.Parse((string)element.Attribute("DownPrice") ?? "0", CultureInfo.InvariantCulture);
                    m_PredictVigilanceList.Add(vigilance);
                }
            }
            if (!m_Registered)
            {
                LinkerManager.TikQuoteResponse += new EventHandler<ResponseTikQuoteEventArgs>(LinkerManager_TikQuoteResponse);
                m_Registered = true;
            }
        }

        /// <summary>
        /// 保存预警商品; 预警开启时请求新商品的行情
        /// </summary>
        public static void Save()
        {
            XElement root = new XElement("PredictVigilanceData");
            foreach (PredictVigilance vigilance in m_PredictVigilanceList)
            {
                root.Add(new XElement("Goods",
                    new XAttribute("Exchange", vigilance.ExchangeCode),
                    new XAttribute("Code", vigilance.GoodsCode),
                    new XAttribute("Name", vigilance.GoodsName ?? string.Empty),
                    new XAttribute("UpPrice", vigilance.UpPrice.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("DownPrice", vigilance.DownPrice.ToString(CultureInfo.InvariantCulture))));
            }
            // Creates the user directory if it doesn't exist yet; the file is then replaced whole.
            Directory.CreateDirectory(UserManager.UserConfigDirectory);
            new XDocument(root).Save(FileName);
            if (m_IsStartAlarm)
            {
                // Requests again so that newly added goods get quotes too.
                RequestVigilanceQuote();
            }
        }

        /// <summary>
        /// 报警声
        /// </summary>
        public static void PlayMusic()
        {
            SystemSounds.Exclamation.Play();
        }

        /// <summary>
        /// 请求预警商品的实时行情
        /// </summary>
        private static void RequestVigilanceQuote()
        {
            List<QuoteGoods> goodsList = new List<QuoteGoods>();
            foreach (PredictVigilance vigilance in m_PredictVigilanceList)
            {
                // Conditions whose goods can't be found get no request here. A tick for them that
                // arrives from any other request is still checked.
                QuoteGoods goods = QuoteCategoryManager.FindGoods(vigilance.ExchangeCode, vigilance.GoodsCode);
                if (goods != null)
                {
                    goodsList.Add(goods);
                }
            }
            // Nothing is sent when no goods resolved or the link isn't enabled.
            if (goodsList.Count > 0 && LinkerManager.IsEnabled())
            {
                LinkerManager.RequestTikQuote(goodsList, QuoteHistoryRequestType.MarketSnapshot);
            }
        }

        /// <summary>
        /// 实时行情: 最新价穿过预警商品的上破价或下破价时报警
        /// </summary>
        private static void LinkerManager_TikQuoteResponse(object sender, ResponseTikQuoteEventArgs e)
        {
            object value;
            // Ticks are skipped while alarms are off or when they carry no last price.
            if (!m_IsStartAlarm || !e.TikQuote.TikValue.TryGetValue(QuotePartical.Last, out value))
            {
                return;
            }
            decimal price = (decimal)value;
            Goods goods = e.TikQuote.Goods;
            List<AlarmArg> alarms = new List<AlarmArg>();
            // Alarms are collected under the lock and raised after it is released, so handlers run
            // without holding it.
            lock (m_PredictVigilanceList)
            {
                foreach (PredictVigilance vigilance in m_PredictVigilanceList)
                {
                    if (vigilance.ExchangeCode != goods.ExchangeCode || vigilance.GoodsCode != goods.GoodsCode)
                    {
                        continue;
                    }
                    // LastPrice is updated on every matching tick, whether it crosses or not. With
                    // UpPrice 10: last 9.8 and price 10.1 alarm; a next price of 10.2 with last
                    // 10.1 doesn't; after a drop to 9.9, a price of 10.0 alarms again. With last
                    // 0, a first price of 10.5 alarms at once.
                    decimal last = vigilance.LastPrice;
                    vigilance.LastPrice = price;
                    // The first price counts as a crossing when it is already past the line.
                    if (vigilance.UpPrice > 0 && price >= vigilance.UpPrice && (last == 0 || last < vigilance.UpPrice))
                    {
                        // The text uses the condition's ToString, so it shows the name, or else
                        // the exchange and code.
                        alarms.Add(new AlarmArg(vigilance, price, e.TikQuote.Time, vigilance + " 价格 " + price + " 上破 " + vigilance.UpPrice));
                    }
                    // Mirror of the up test: with DownPrice 8, last 8.3 and price 7.9 alarm, and a
                    // price exactly at 8 also counts as a break.
                    if (vigilance.DownPrice > 0 && price <= vigilance.DownPrice && (last == 0 || last > vigilance.DownPrice))
                    {
                        alarms.Add(new AlarmArg(vigilance, price, e.TikQuote.Time, vigilance + " 价格 " + price + " 下破 " + vigilance.DownPrice));
                    }
                }
            }
            foreach (AlarmArg alarm in alarms)
            {
                if (AlarmEvent != null)
                {
                    // Each alarm is raised in order, with null as sender, on the thread that
                    // delivered the tick.
                    AlarmEvent(null, alarm);
                }
            }
        }
    }
}
