/*
 * A tabbed panel built from a related-goods view and three news lists (company, finance, latest).
 * Setting Goods passes it to the related-goods view and the company and finance lists, and starts
 * an empty per-kind news dictionary. ResponseNews stores each QuoteNews under its kind, and
 * OnNewsChanged then shows the matching tab and binds its list. Title or kind clicks in any list
 * build a Uri through NewsRelevanceExpress and raise UrlClick. Child focus-goods and visible-count
 * changes are re-raised as this control's events through its Events handler list. Goods must be
 * set before news arrives, because responses are dropped while the dictionary is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
	/// <summary>
	/// 港股关联信息
	/// </summary>
	public partial class HKRelevance : UserControl
	{
		#region fields
		/// <summary>
		/// Keys into the Events handler list. Add, remove and raise must use the same object
		/// instance, because the list matches by the key object itself.
		/// </summary>
		static object urlClick = new object();
        static object focusedRowOpen = new object();
        static object visibleGoodsChanged = new object();
		static object focusGoodsChanged = new object();
		static object visibleNewsCountChanged = new object();
		/// <summary>
		/// One QuoteNews per kind. It stays null until Goods is first set, and every Goods change
		/// replaces it with a new empty dictionary.
		/// </summary>
		Dictionary<NewsKind, QuoteNews> m_News;
		QuoteGoods m_goods;
		Pen pen;

		#endregion fields

		#region Event
		/// <summary>
		/// 焦点品种改变事件
		/// </summary>
		public event EventHandler FocusGoodsChanged
		{
			add { this.Events.AddHandler(focusGoodsChanged, value); }
			remove { this.Events.RemoveHandler(focusGoodsChanged, value); }
		}
		/// <summary>
		/// 得到焦点的品种
		/// </summary>
		public GoodsBase FocusGoods { get; set; }
		/// <summary>
		/// FocusGoods is copied from the child before any handler runs, so a handler that reads it
		/// sees the new goods. The event is raised with this control as sender and the child's own
		/// args.
		/// </summary>
		private void hkRelevanceGoods1_FocusGoodsChanged(object sender, EventArgs e)
		{
			FocusGoods = hkRelevanceGoods1.FocusGoods;
			if (Events[focusGoodsChanged] != null )
			{
				Events[focusGoodsChanged].DynamicInvoke(this, e);
			}
		}
		/// <summary>
		/// 新闻条目点击，用于打开Url
		/// </summary>
		public event EventHandler<UriEventArgs> UrlClick
		{
			add { this.Events.AddHandler(urlClick, value); }
			remove { this.Events.RemoveHandler(urlClick, value); }
		}
		/// <summary>
		/// 可视新闻条目改变时
		/// </summary>
		public event EventHandler VisibleNewsCountChanged
		{
			add { this.Events.AddHandler(visibleNewsCountChanged, value); }
			remove { this.Events.RemoveHandler(visibleNewsCountChanged, value); }
		}
		/// <summary>
		/// 可视关联品种的数量改变事件
		/// </summary>
		public event EventHandler VisibleGoodsChanged
		{
			add { this.Events.AddHandler(visibleGoodsChanged, value); }
			remove { this.Events.RemoveHandler(visibleGoodsChanged, value); }
		}

		/// <summary>
		/// 打开品种详细信息的事件
		/// </summary>
		public event EventHandler FocusedRowOpen
		{
			add { this.Events.AddHandler(focusedRowOpen, value); }
			remove { this.Events.RemoveHandler(focusedRowOpen, value); }
		}
		#endregion Event


		#region Property
		/// <summary>
		/// 关联信息对应的商品
		/// </summary>
		public QuoteGoods Goods 
		{
			set
			{
				// Assigning the goods already held does nothing, so the stored news and the bound
				// lists are kept.
				if (m_goods != value)
				{
					m_goods = value;
					OnGoodsChanged();
				}
			}
			get { return m_goods; }
		}
		#endregion Property

		/// <summary>
		/// ctor
		/// </summary>
		public HKRelevance()
		{
			InitializeComponent();
			if (!this.DesignMode)
			{
				pen = new Pen(Color.Red);

				// The tags tie each tab to a NewsKind so OnNewsChanged can match tabs to
				// dictionary keys. The goods tab gets KindCount, which no case of its switch binds
				// to a list.
				pageGoods.Tag = NewsKind.KindCount;
				pageNews.Tag = NewsKind.All;
				pageComNews.Tag = NewsKind.CompanyNews;
				pageFinanceNews.Tag = NewsKind.FinanceNews;
				
				// Focus on the tab control or on the company or finance list is reported as focus
				// on this control.
				tabRelevance.GotFocus += Control_GotFocus;
				comNewsList.GotFocus += Control_GotFocus;
				financeNewsList.GotFocus += Control_GotFocus;
			}
		}

		#region 内部的 Property
		/// <summary>
		/// 当前最新新闻信息
		/// </summary>
		public QuoteNewsLine SelectedNewsLine
		{
			// Cast of the list's selection; this is null when nothing is selected.
			get { return (QuoteNewsLine)latestNewsList.SelectedItem; }
		}
        /// <summary>
        /// 当前财经新闻信息
        /// </summary>
        public QuoteNewsLine SelectedFNewsLine
        {
            get { return (QuoteNewsLine)financeNewsList.SelectedItem; }
        }
		/// <summary>
		/// 当前公司新闻信息
		/// </summary>
		public QuoteNewsLine SelectedCNewsLine
		{
			get { return (QuoteNewsLine)comNewsList.SelectedItem; }
		}
		/// <summary>
		/// 能可视状态下的条目数
		/// </summary>
		public int VisibleNews
		{
			// Only the company list's count is returned, although all three lists raise
			// VisibleNewsCountChanged.
			get { return comNewsList.VisibleItemCount; }
		}
		#endregion 内部的 Property

		private void OnGoodsChanged()
		{
            hkRelevanceGoods1.Goods = m_goods;
			comNewsList.Goods = m_goods;
			financeNewsList.Goods = m_goods;
			// Earlier news is dropped, but tabs already shown and lists already bound stay as they
			// are until new news arrives or NewsClear runs.
			m_News = new Dictionary<NewsKind, QuoteNews>();
		}
		/// <summary>
		/// 清除所有新闻信息显示
		/// </summary>
		public void NewsClear()
		{
			// Marshals to the UI thread once a handle exists. Before that, Invoke cannot be used,
			// so the work runs on the calling thread.
			if (this.IsHandleCreated && this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(NewsRemoveAll));
				return;
			}
			NewsRemoveAll();
		}
		/// <summary>
		/// Hides the three news tabs and leaves the goods tab. The dictionary is emptied, not set
		/// to null, so later responses are still accepted.
		/// </summary>
		private void NewsRemoveAll()
		{
			comNewsList.Items = null;
			financeNewsList.Items = null;
			latestNewsList.Items = null;
			pageComNews.PageVisible = false;
			pageFinanceNews.PageVisible = false;
			pageNews.PageVisible = false;
			if (m_News != null)
			{
				m_News.Clear();
			}
		}
		/// <summary>
		/// 新闻信息返回
		/// </summary>
		/// <param name="news"></param>
		public void ResponseNews(QuoteNews news)
		{
			// The dictionary is read and replaced on the UI thread, so the news is marshalled there
			// before it is written. Invoke is used only once the window handle exists. Before that,
			// it runs on the calling thread.
			if (this.IsHandleCreated && this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate { ResponseNews(news); }));
				return;
			}
			// A repeated kind replaces the earlier entry. For example, two CompanyNews responses
			// leave only the second, and each response rebinds every stored kind.
			if (m_News != null)
			{
				if (m_News.ContainsKey(news.Kind))
				{
					m_News[news.Kind] = news;
				}
				else
				{
					m_News.Add(news.Kind, news);
				}
				OnNewsChanged();
			}
		}

		private void OnNewsChanged()
		{
			if (m_News == null)
			{
				comNewsList.Items = null;
				financeNewsList.Items = null;
                latestNewsList.Items = null;
				return;
			}

			// Tabs are only shown here, never hidden. After NewsClear, a single FinanceNews
			// response makes the finance tab visible again next to the goods tab.
			foreach (DevExpress.XtraTab.XtraTabPage page in tabRelevance.TabPages)
			{
				NewsKind kind = (NewsKind)page.Tag;
				if (m_News.ContainsKey(kind))
				{
					page.PageVisible = true;
					switch (kind)
					{
						case NewsKind.All:
							latestNewsList.Items = m_News[kind].List;
							break;
						case NewsKind.CompanyNews:
							comNewsList.Items = m_News[kind].List;
							break;
						case NewsKind.FinanceNews:
							financeNewsList.Items = m_News[kind].List;
							break;
					}
				}
			}
			// When no tab is selected, all three lists are emptied even if they were just bound.
			if (tabRelevance.SelectedTabPage == null)
			{
				comNewsList.Items = null;
				financeNewsList.Items = null;
				latestNewsList.Items = null;
			}
		}

		private void comNewsList_NewsTitleClick(object sender, EventArgs e)
		{
			// The link comes from the selected company line's category and id plus the current
			// Goods. A null Uri raises nothing.
			Uri Url = NewsRelevanceExpress.GetNewsUrlById(SelectedCNewsLine.Category, Goods, SelectedCNewsLine.Id)
				;
			if (Events[urlClick] != null && Url != null)
			{
				Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
			}
		}

		private void comNewsList_NewsKindClick(object sender, EventArgs e)
		{
			// A kind click builds its link from the line's category and code, not from its id or
			// the goods.
			Uri Url = NewsRelevanceExpress.GetKindNews(SelectedCNewsLine.Category, SelectedCNewsLine.Code);
			if (Events[urlClick] != null && Url != null)
			{
				Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
			}
		}

		/// <summary>
		/// These forwarders re-raise a child's input as the same event on this control.
		/// </summary>
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		private void Control_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}

		private void Control_GotFocus(object sender, EventArgs e)
		{
			this.OnGotFocus(e);
		}

		private void Control_MouseCaptureChanged(object sender, EventArgs e)
		{
			this.OnMouseCaptureChanged(e);
		}

		private void Control_MouseClick(object sender, MouseEventArgs e)
		{
			this.OnMouseClick(e);
		}

		private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.OnMouseDoubleClick(e);
		}

		private void Control_DoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

        private void financeNewsList_NewsKindClick(object sender, EventArgs e)
        {
            // Same as the company kind click, but reads the finance list's selection.
            Uri Url = NewsRelevanceExpress.GetKindNews(SelectedFNewsLine.Category, SelectedFNewsLine.Code);
            if (Events[urlClick] != null && Url != null)
            {
                Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
            }
        }

        private void financeNewsList_NewsTitleClick(object sender, EventArgs e)
        {
            // Same as the company title click, but reads the finance list's selection.
            Uri Url = NewsRelevanceExpress.GetNewsUrlById(SelectedFNewsLine.Category, Goods, SelectedFNewsLine.Id)
                ;
            if (Events[urlClick] != null && Url != null)
            {
                Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
            }
        }

        /// <summary>
        /// All three lists raise this one event, so a subscriber cannot tell which list changed.
        /// </summary>
        private void comNewsList_VisibleItemCountChanged(object sender, EventArgs e)
        {
            if (Events[visibleNewsCountChanged] != null)
            {
                Events[visibleNewsCountChanged].DynamicInvoke(this, e);
            }
        }

        private void financeNewsList_VisibleItemCountChanged(object sender, EventArgs e)
        {
            if (Events[visibleNewsCountChanged] != null)
            {
                Events[visibleNewsCountChanged].DynamicInvoke(this, e);
            }
        }

        private void latestNewsList_NewsTitleClick(object sender, EventArgs e)
        {
            // Link for the latest-news selection, built with the current Goods like the other
            // title clicks.
            Uri Url = NewsRelevanceExpress.GetNewsUrlById(SelectedNewsLine.Category, Goods, SelectedNewsLine.Id);
            if (Events[urlClick] != null && Url != null)
            {
                Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
            }
        }

        private void latestNewsList_NewsKindClick(object sender, EventArgs e)
        {
            // Kind link for the latest-news selection, built from its category and code.
            Uri Url = NewsRelevanceExpress.GetKindNews(SelectedNewsLine.Category, SelectedNewsLine.Code);
            if (Events[urlClick] != null && Url != null)
            {
                Events[urlClick].DynamicInvoke(this, new UriEventArgs(Url));
            }
        }

        private void latestNewsList_VisibleItemCountChanged(object sender, EventArgs e)
        {
            // Re-raises the latest list's count change with the child's args and this control as
            // sender.
            if (Events[visibleNewsCountChanged] != null)
            {
                Events[visibleNewsCountChanged].DynamicInvoke(this, e);
            }
        }
	}
}
