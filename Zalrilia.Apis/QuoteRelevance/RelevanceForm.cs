/*
 * Shows a goods with its related goods and their news, and keeps the visible quotes live. Setting
 * Goods fills the main panel, shows the bottom panel only when the goods has a relevance code,
 * subscribes quotes for the visible rows plus the main goods, and requests two kinds of news. Tick
 * updates from QuoteGoodsManager and news replies from LinkerManager reach the form through static
 * events. These are hooked in the constructor and unhooked on close, and news replies are kept
 * only when they belong to the current goods.
 */
using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.QuoteRelevance
{
    /// <summary>
    /// 联动: 品种的关联品种行情与新闻. The related goods and news are in a QuoteNewsRelevance; a goods
    /// with a relevance code (such as an H share listed as an A share too) also shows the
    /// HKRelevance of its other listing below.
    /// </summary>
    public class RelevanceForm : Form
    {
        /// <summary>
        /// 每类新闻请求的条数
        /// </summary>
        private const int NewsLength = 20;

        private QuoteNewsRelevance quoteNewsRelevance1;
        private HKRelevance hkRelevance1;
        private Splitter splitter1;

        public RelevanceForm()
        {
            this.quoteNewsRelevance1 = new QuoteNewsRelevance();
            this.hkRelevance1 = new HKRelevance();
            this.splitter1 = new Splitter();
            this.SuspendLayout();
            this.quoteNewsRelevance1.Dock = DockStyle.Fill;
            this.quoteNewsRelevance1.VisibleGoodsChanged += new EventHandler(this.Relevance_VisibleGoodsChanged);
            this.quoteNewsRelevance1.FocusedRowOpen += new EventHandler(this.quoteNewsRelevance1_FocusedRowOpen);
            this.hkRelevance1.Dock = DockStyle.Bottom;
            // Hidden until a goods with a relevance code is set; the splitter shares its
            // visibility.
            this.hkRelevance1.Height = 200;
            this.hkRelevance1.Visible = false;
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Visible = false;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(784, 562);
            // Docked controls are laid out from the last added backward. The bottom panel takes
            // the bottom edge first, the splitter sits above it, and the Fill panel takes the
            // rest, so changing this order changes the layout.
            this.Controls.Add(this.quoteNewsRelevance1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.hkRelevance1);
            this.ShowIcon = false;
            this.Name = "RelevanceForm";
            this.Text = "联动";
            this.ResumeLayout(false);

            // These static events keep a reference to this form until OnFormClosed removes the
            // handlers.
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(this.LinkerManager_Response);
        }

        /// <summary>
        /// 品种: 关联品种按其关联方式列出, 并请求其新闻
        /// </summary>
        public QuoteGoods Goods
        {
            get { return this.quoteNewsRelevance1.Goods; }
            set
            {
                // value must not be null, since its Name is read before anything else.
                this.Text = "联动[" + value.Name + "]";
                // Old news is cleared before the new goods is set, so news of the previous goods
                // doesn't stay mixed in.
                this.quoteNewsRelevance1.NewsClear();
                this.quoteNewsRelevance1.Goods = value;
                bool hasRelevance = !string.IsNullOrEmpty(value.RelevanceCode);
                this.hkRelevance1.Visible = hasRelevance;
                this.splitter1.Visible = hasRelevance;
                this.hkRelevance1.NewsClear();
                // The bottom panel gets null when there is no relevance code, and
                // LinkerManager_Response checks for that before forwarding news to it.
                this.hkRelevance1.Goods = hasRelevance ? value : null;
                this.SubscribeGoods();
                // Twenty items of each kind are requested after subscribing; the replies are
                // matched to this goods by Id in LinkerManager_Response.
                LinkerManager.RequestGoodsNews(value, NewsLength, NewsKind.Company);
                LinkerManager.RequestGoodsNews(value, NewsLength, NewsKind.Finance);
            }
        }

        /// <summary>
        /// The goods shown (their visible rows) get the quotes; the form's goods stays the main goods.
        /// </summary>
        private void SubscribeGoods()
        {
            GoodsKeyedCollection goods = new GoodsKeyedCollection();
            if (this.quoteNewsRelevance1.VisibleGoods != null)
            {
                foreach (QuoteGoods item in this.quoteNewsRelevance1.VisibleGoods)
                {
                    goods.Add(item);
                }
            }
            QuoteGoods main = this.quoteNewsRelevance1.Goods;
            // Checked by Id so the main goods isn't added a second time when it is also one of the
            // visible rows.
            if (main != null && !goods.Contains(main.Id))
            {
                goods.Add(main);
            }
            // The whole set is registered under this form, and QuoteGoodsManager.Remove(this)
            // drops it on close.
            QuoteGoodsManager.AddGoods(this, goods, main);
        }

        private void Relevance_VisibleGoodsChanged(object sender, EventArgs e)
        {
            // Until Goods is first set there is no main goods and nothing to subscribe.
            if (this.quoteNewsRelevance1.Goods != null)
            {
                this.SubscribeGoods();
            }
        }

        private void quoteNewsRelevance1_FocusedRowOpen(object sender, EventArgs e)
        {
            QuoteGoods goods = this.quoteNewsRelevance1.FocusedGoods;
            if (goods != null)
            {
                QuoteGoodsManager.Open(goods);
            }
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            this.quoteNewsRelevance1.UpdateTik(e);
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            this.quoteNewsRelevance1.UpdateLastTik(e);
        }

        /// <summary>
        /// News of the form's goods arrive on a link thread; both panels marshal them to their own.
        /// </summary>
        private void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            QuoteNews news = e.Data as QuoteNews;
            QuoteGoods goods = this.quoteNewsRelevance1.Goods;
            // Replies for any other goods are dropped, including late ones for a goods that was
            // shown before.
            if (news == null || goods == null || news.Goods == null || news.Goods.Id != goods.Id)
            {
                return;
            }
            this.quoteNewsRelevance1.ResponseNews(news);
            // Set only when the goods has a relevance code.
            if (this.hkRelevance1.Goods != null)
            {
                this.hkRelevance1.ResponseNews(news);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Removing a new delegate with the same target and method removes the one added in the
            // constructor.
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(this.QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(this.QuoteGoodsManager_TikQuoteUpdate);
            LinkerManager.Response -= new EventHandler<ResponseEventArgs>(this.LinkerManager_Response);
            QuoteGoodsManager.Remove(this);
            base.OnFormClosed(e);
        }
    }
}
