/*
 * A window that shows one goods' trade detail or price volume table in a tab control and keeps it
 * live while open. OpenDetail subscribes the goods under this form, asks for the day's history and
 * selects the matching tab. History answers come in through LinkerManager.HisQuoteResponse.
 * ReadHistory parses them and hands them back on the UI thread, where they fill the tabs and the
 * fields behind DataSource. Live ticks for MainGoods go straight to the tab control. The
 * constructor hooks three static events, which Dispose unhooks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.TradeDetail
{
    /// <summary>
    /// 成交明细或分价表窗口：整窗的明细页签，按页翻看
    /// </summary>
    public class TradeDetailForm : Form, IQuoteDetailOperate
    {
        private PriceDetailTabControl priceDetailTabControl1;
        /// <summary>
        /// The type asked for in OpenDetail; TradeDetailManager matches open windows on it.
        /// </summary>
        private TradeDetailType m_DetailType;
        /// <summary>
        /// The last records received for MainGoods, as returned by DataSource.
        /// </summary>
        private object m_GoodsChange;
        private object m_PriceVolume;

        public TradeDetailForm()
        {
            InitializeComponent();
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            // These static events keep calling this form until Dispose unhooks them.
            LinkerManager.HisQuoteResponse += new EventHandler<ResponseEventArgs>(LinkerManager_HisQuoteResponse);
        }

        /// <summary>
        /// 显示品种的明细，选中该种明细的页签；分价表即分价页
        /// </summary>
        public void OpenDetail(QuoteGoods goods, TradeDetailType type)
        {
            m_DetailType = type;
            this.priceDetailTabControl1.Goods = goods;
            // The goods is subscribed under this window, so its ticks keep coming while it is open.
            GoodsKeyedCollection detailGoods = new GoodsKeyedCollection();
            detailGoods.Add(goods);
            QuoteGoodsManager.AddGoods(this, detailGoods, goods);
            // Goods is already set at this point, because the answer handler drops responses whose
            // goods differ from MainGoods.
            RequestDayHistory(goods);
            // OnlyPriceDetail has no page of its own, so it selects the price volume page.
            TradeDetailType pageType = type == TradeDetailType.OnlyPriceDetail ? TradeDetailType.PriceVolumeRate : type;
            // Pages are matched by the TradeDetailType in their Tag; if none matches, the
            // selection stays as it was.
            foreach (TabPage page in this.priceDetailTabControl1.TabPages)
            {
                if (page.Tag is TradeDetailType && (TradeDetailType)page.Tag == pageType)
                {
                    this.priceDetailTabControl1.SelectedTab = page;
                }
            }
            // Both price volume types are titled 分价表 and every other type 成交明细.
            this.Text = goods.Name + " " + goods.GoodsCode + (type == TradeDetailType.OnlyPriceDetail || type == TradeDetailType.PriceVolumeRate ? " 分价表" : " 成交明细");
        }

        public QuoteGoods MainGoods
        {
            get { return this.priceDetailTabControl1.Goods; }
        }

        /// <summary>
        /// 打开窗口时要的明细种类
        /// </summary>
        public TradeDetailType OpenedType
        {
            get { return m_DetailType; }
        }

        /// <summary>
        /// 正在看的页签的明细种类
        /// </summary>
        public TradeDetailType DetailType
        {
            get
            {
                TabPage page = this.priceDetailTabControl1.SelectedTab;
                if (page != null && page.Tag is TradeDetailType)
                {
                    return (TradeDetailType)page.Tag;
                }
                // Used when no page is selected or the selected page's Tag is not a
                // TradeDetailType.
                return m_DetailType;
            }
        }

        /// <summary>
        /// 明细页为收到的成交明细，分价页为收到的分价表，其他为 null
        /// </summary>
        public object DataSource
        {
            get
            {
                switch (DetailType)
                {
                    case TradeDetailType.GoodsChangeDetail:
                        return m_GoodsChange;
                    case TradeDetailType.PriceVolumeRate:
                        return m_PriceVolume;
                    default:
                        return null;
                }
            }
        }

        public void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            // Records are stored only for MainGoods, but every event is still passed to the tab
            // control.
            if (e.Goods.Equals(MainGoods))
            {
                m_GoodsChange = e.Details;
            }
            this.priceDetailTabControl1.SetGoodsChange(e);
        }

        public void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            if (e.Goods.Equals(MainGoods))
            {
                m_PriceVolume = e.Details;
            }
            this.priceDetailTabControl1.SetPriceVolume(e);
        }

        public void MovePrevPage()
        {
            MovePage(-1);
        }

        public void MoveNextPage()
        {
            MovePage(1);
        }

        /// <summary>
        /// 正在看的页签的列表上下翻一屏
        /// </summary>
        private void MovePage(int step)
        {
            TabPage page = this.priceDetailTabControl1.SelectedTab;
            if (page == null || page.Controls.Count == 0)
            {
                return;
            }
            ListBox list = page.Controls[0] as ListBox;
            if (list == null || list.Items.Count == 0)
            {
                return;
            }
            // The number of rows that fit: e.g. 300 px of height with 20 px items gives 15, so one
            // step scrolls 15 rows. It is at least 1 even when the list is shorter than one item.
            int rows = Math.Max(1, list.ClientSize.Height / list.ItemHeight);
            // Clamped to 0..Count-1: with TopIndex 5, paging back 15 rows stops at 0.
            int top = Math.Max(0, Math.Min(list.Items.Count - 1, list.TopIndex + step * rows));
            list.TopIndex = top;
        }

        /// <summary>
        /// The day's detail and price volume are asked for from the clear time on, all of them;
        /// the price volume request needs the goods' group config, which may have come after the
        /// goods was made.
        /// </summary>
        internal static void RequestDayHistory(QuoteGoods goods)
        {
            // FillConfig runs before Config is checked; a goods that still has no config gets no
            // request.
            GroupConfigManager.FillConfig(goods);
            if (goods.Config != null)
            {
                LinkerManager.RequestGoodsChange(goods, 0);
                LinkerManager.RequestPriceVolume(goods, 0);
            }
        }

        private void LinkerManager_HisQuoteResponse(object sender, ResponseEventArgs e)
        {
            // Each delegate runs after SetGoodsChange or SetPriceVolume, so the field ends up
            // holding the parsed records rather than e.Details.
            ReadHistory(this, e, MainGoods, delegate(GoodsChangeDetailEventArgs lines, List<GoodsChangeDetail> details)
            {
                SetGoodsChange(lines);
                m_GoodsChange = details;
            }, delegate(PriceVolumeRateEventArgs lines, PriceVolumeRate priceVolume)
            {
                SetPriceVolume(lines);
                m_PriceVolume = priceVolume;
            });
        }

        /// <summary>
        /// A history answer is the request's type, then "exchange,code" and a line per record:
        /// time, price and volume for the detail ('n'), price and volume for the price volume ('a').
        /// An answer for goods is handed, as the lines to show and the records, to showDetail or
        /// showPriceVolume on owner's thread.
        /// </summary>
        internal static void ReadHistory(Control owner, ResponseEventArgs e, QuoteGoods goods, Action<GoodsChangeDetailEventArgs, List<GoodsChangeDetail>> showDetail, Action<PriceVolumeRateEventArgs, PriceVolumeRate> showPriceVolume)
        {
            byte[] data = e.Data as byte[];
            // Needs the type byte plus at least one more byte. Only the 'n' and 'a' function codes
            // are read here.
            if (data == null || data.Length < 2 || goods == null || (e.FunCode != 'n' && e.FunCode != 'a'))
            {
                return;
            }
            // Byte 0 is skipped, and the rest is decoded as UTF-8 and split on '\n'.
            string[] lines = Encoding.UTF8.GetString(data, 1, data.Length - 1).Split('\n');
            // Answers for other goods are ignored: with ExchangeCode "X" and GoodsCode "1", the
            // first line must read exactly "X,1".
            if (lines[0] != goods.ExchangeCode + "," + goods.GoodsCode)
            {
                return;
            }
            List<string> texts = new List<string>();
            List<GoodsChangeDetail> details = new List<GoodsChangeDetail>();
            PriceVolumeRate priceVolume = new PriceVolumeRate();
            // A line with too few fields for its type is skipped, e.g. the empty line after a
            // trailing newline. A field that does not parse throws out of the handler.
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Split(',');
                if (e.FunCode == 'n' && values.Length >= 3)
                {
                    GoodsChangeDetail detail = new GoodsChangeDetail(DateTime.Parse(values[0], CultureInfo.InvariantCulture), decimal.Parse(values[1], CultureInfo.InvariantCulture), long.Parse(values[2], CultureInfo.InvariantCulture));
                    details.Add(detail);
                    texts.Add(detail.Time.ToString("HH:mm:ss") + "  " + detail.Price + "  " + detail.Volume);
                }
                else if (e.FunCode == 'a' && values.Length >= 2)
                {
                    decimal price = decimal.Parse(values[0], CultureInfo.InvariantCulture);
                    // A price given twice is set again by the later line.
                    priceVolume.Volumes[price] = long.Parse(values[1], CultureInfo.InvariantCulture);
                }
            }
            // For 'n', Volumes stays empty, so only price volume answers add these lines. The rate
            // is shown as a percent, e.g. 0.1234 shows 12.34%.
            foreach (KeyValuePair<decimal, long> pair in priceVolume.Volumes)
            {
                texts.Add(pair.Key + "  " + pair.Value + "  " + (priceVolume.GetRate(pair.Key) * 100).ToString("F2") + "%");
            }
            // Runs through BeginInvoke when called off owner's thread, and directly otherwise,
            // including before the handle exists.
            MethodInvoker show = delegate
            {
                if (e.FunCode == 'n')
                {
                    showDetail(new GoodsChangeDetailEventArgs(goods, texts), details);
                }
                else
                {
                    showPriceVolume(new PriceVolumeRateEventArgs(goods, texts), priceVolume);
                }
            };
            if (owner.IsHandleCreated && owner.InvokeRequired)
            {
                owner.BeginInvoke(show);
            }
            else
            {
                show();
            }
        }

        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // One batch may hold ticks for several goods; only the ticks for MainGoods are passed
            // on.
            foreach (LastTikQuote tick in e.QuoteTiks)
            {
                if (tick.Goods.Equals(MainGoods))
                {
                    this.priceDetailTabControl1.UpdateLastTik(tick);
                }
            }
        }

        private void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            if (e.Goods.Equals(MainGoods))
            {
                this.priceDetailTabControl1.UpdateTik(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // PageUp and PageDown page the detail as the main form's detail toolbar does.
            if (e.KeyCode == Keys.PageUp)
            {
                MovePrevPage();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.PageDown)
            {
                MoveNextPage();
                e.Handled = true;
            }
            // KeyPreview lets the form see the keys before the focused list does, and base still
            // raises KeyDown for any subscribers.
            base.OnKeyDown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Ends the subscription made in OpenDetail under this owner.
            QuoteGoodsManager.Remove(this);
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Without this, the static events would keep calling into the disposed form.
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_LastTikUpdate);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_TikQuoteUpdate);
            LinkerManager.HisQuoteResponse -= new EventHandler<ResponseEventArgs>(LinkerManager_HisQuoteResponse);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.priceDetailTabControl1 = new PriceDetailTabControl();
            this.SuspendLayout();
            // 
            // priceDetailTabControl1
            // 
            this.priceDetailTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceDetailTabControl1.History = false;
            this.priceDetailTabControl1.Location = new System.Drawing.Point(0, 0);
            this.priceDetailTabControl1.Name = "priceDetailTabControl1";
            this.priceDetailTabControl1.Size = new System.Drawing.Size(784, 517);
            this.priceDetailTabControl1.TabIndex = 0;
            // 
            // TradeDetailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(784, 517);
            this.Controls.Add(this.priceDetailTabControl1);
            this.KeyPreview = true;
            this.Name = "TradeDetailForm";
            this.ShowIcon = false;
            this.Text = "明细";
            this.ResumeLayout(false);

        }
    }
}
