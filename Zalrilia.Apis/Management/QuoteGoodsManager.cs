using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.PlusView;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// 行情商品管理: 当前主品种, 打开品种, 各列表订阅的可显示品种及其实时行情
    /// </summary>
    public static class QuoteGoodsManager
    {
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// 各订阅者(以其键区分)的可显示品种
        /// </summary>
        private static readonly Dictionary<object, GoodsKeyedCollection> m_Subscribers = new Dictionary<object, GoodsKeyedCollection>();

        private static QuoteGoods m_MainGoods;

        /// <summary>
        /// The UI thread's context, taken by Init. Quotes arrive on the links' threads and the
        /// update events are posted here, so list windows redraw on their own thread.
        /// </summary>
        private static SynchronizationContext m_Context;

        /// <summary>
        /// 打开品种(行情图)
        /// </summary>
        public static event EventHandler<QuoteGoodsEventArgs> GoodsOpen;

        /// <summary>
        /// 打开A股与H股(或B股)的分时图
        /// </summary>
        public static event EventHandler<AHQuoteGoodsEventArgs> AHGoodsOpen;

        /// <summary>
        /// 品种需要重画
        /// </summary>
        public static event EventHandler<QuoteGoodsEventArgs> NeedRefreshQuote;

        /// <summary>
        /// 行情控制信号(开盘清盘, 启动完成, 结算价)
        /// </summary>
        public static event EventHandler<QuoteControlMessageEventArgs> QuoteControl;

        /// <summary>
        /// 收到快照
        /// </summary>
        public static event EventHandler<UpdateLastTikEventArgs> LastTikUpdate;

        /// <summary>
        /// 收到实时行情
        /// </summary>
        public static event EventHandler<UpdateTikQuoteEventArgs> TikQuoteUpdate;

        /// <summary>
        /// 主品种: 最后打开的品种, 或列表的焦点品种
        /// </summary>
        public static QuoteGoods MainGoods
        {
            get { return m_MainGoods; }
            set { m_MainGoods = value; }
        }

        /// <summary>
        /// 开始接收行情; 在界面线程调用
        /// </summary>
        public static void Init()
        {
            m_Context = SynchronizationContext.Current;
            LinkerManager.TikQuoteResponse -= new EventHandler<ResponseTikQuoteEventArgs>(LinkerManager_TikQuoteResponse);
            LinkerManager.QuoteControl -= new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            LinkerManager.QuoteSettlement -= new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            LinkerManager.TikQuoteResponse += new EventHandler<ResponseTikQuoteEventArgs>(LinkerManager_TikQuoteResponse);
            LinkerManager.QuoteControl += new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            LinkerManager.QuoteSettlement += new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
        }

        /// <summary>
        /// 停止接收行情, 清除全部订阅
        /// </summary>
        public static void StopQuote()
        {
            LinkerManager.TikQuoteResponse -= new EventHandler<ResponseTikQuoteEventArgs>(LinkerManager_TikQuoteResponse);
            LinkerManager.QuoteControl -= new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            LinkerManager.QuoteSettlement -= new EventHandler<QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            lock (SyncRoot)
            {
                m_Subscribers.Clear();
                UpdateVisibleGoods();
            }
        }

        /// <summary>
        /// 打开品种
        /// </summary>
        public static void Open(QuoteGoods goods)
        {
            Open(goods, null, -1);
        }

        /// <summary>
        /// 打开列表中的品种
        /// </summary>
        /// <param name="goods">品种</param>
        /// <param name="goodsList">列表的商品行</param>
        /// <param name="goodsIndex">品种在商品行中的序号</param>
        public static void Open(QuoteGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            if (goods == null)
            {
                return;
            }
            m_MainGoods = goods;
            if (GoodsOpen != null)
            {
                GoodsOpen(null, new QuoteGoodsEventArgs(goods, goodsList, goodsIndex));
            }
        }

        /// <summary>
        /// 打开列表中的A股与H股(或B股); A股成为主品种
        /// </summary>
        public static void Open(AHGoods goods, DataRow[] goodsList, int goodsIndex)
        {
            if (goods == null)
            {
                return;
            }
            m_MainGoods = goods.AGoods;
            if (AHGoodsOpen != null)
            {
                AHGoodsOpen(null, new AHQuoteGoodsEventArgs(goods, goodsList, goodsIndex));
            }
        }

        /// <summary>
        /// 订阅品种的实时行情; 同一键再次订阅时替换它原来的品种
        /// </summary>
        /// <param name="key">订阅者的键</param>
        /// <param name="goods">可显示品种</param>
        /// <param name="mainGoods">订阅者的焦点品种</param>
        public static void AddGoods(object key, GoodsKeyedCollection goods, QuoteGoods mainGoods)
        {
            lock (SyncRoot)
            {
                m_Subscribers[key] = goods;
                UpdateVisibleGoods();
            }
            if (mainGoods != null)
            {
                m_MainGoods = mainGoods;
            }
            // The quote servers answer a notify request with the goods' current quote and then
            // push every change of it.
            LinkerManager.RequestNotifyQuote(goods);
        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        public static void Remove(object key)
        {
            lock (SyncRoot)
            {
                if (m_Subscribers.Remove(key))
                {
                    UpdateVisibleGoods();
                }
            }
        }

        /// <summary>
        /// 请求可显示品种中权证的权证数据
        /// </summary>
        public static void RequestGoodsWarrant(GoodsKeyedCollection goods)
        {
            foreach (QuoteGoods item in goods)
            {
                switch (item.Category)
                {
                    case QuoteCategory.StockWarrants:
                    case QuoteCategory.HKDerivativeWarrants:
                    case QuoteCategory.DomesticWarrants:
                    case QuoteCategory.Warrants:
                    case QuoteCategory.HKCbbc:
                        LinkerManager.RequestWarrantData(item);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The goods the links update are the union of every subscriber's goods. A new collection
        /// is handed over each time, so a link thread reading the old one is not disturbed.
        /// </summary>
        private static void UpdateVisibleGoods()
        {
            GoodsKeyedCollection visible = new GoodsKeyedCollection();
            foreach (GoodsKeyedCollection goods in m_Subscribers.Values)
            {
                foreach (QuoteGoods item in goods)
                {
                    if (!visible.Contains(item.Id))
                    {
                        visible.Add(item);
                    }
                }
            }
            QuoteCategoryManager.VisibleGoods = visible;
        }

        /// <summary>
        /// LinkerManager has already applied the tick to the visible goods; the tick then refers
        /// to that goods.
        /// </summary>
        private static void LinkerManager_TikQuoteResponse(object sender, ResponseTikQuoteEventArgs e)
        {
            QuoteGoods goods = e.TikQuote.Goods as QuoteGoods;
            if (goods != null)
            {
                Post(delegate
                {
                    if (TikQuoteUpdate != null)
                    {
                        TikQuoteUpdate(null, new UpdateTikQuoteEventArgs(goods));
                    }
                });
            }
        }

        private static void LinkerManager_QuoteControl(object sender, QuoteControlMessageEventArgs e)
        {
            Post(delegate
            {
                if (QuoteControl != null)
                {
                    QuoteControl(null, e);
                }
            });
        }

        private static void Post(SendOrPostCallback callback)
        {
            if (m_Context != null)
            {
                m_Context.Post(callback, null);
            }
            else
            {
                callback(null);
            }
        }
    }
}
