/*
 * Drives the quote-view menus and toolbars of the main MDI form, and each handler first casts
 * ActiveMdiChild to IQuoteViewOperate or IQuoteDetailOperate and does nothing when the cast fails.
 * Switching the chart cycle calls ChangeCycView and then VisuCycTool, which hides the button for
 * the view now shown; info_OnChangeMenuStatus reapplies the same rules when the view reports a
 * change. The drawing toolbar barDrawLine is tied to the bckLine check item in both directions.
 * Its dock position is read from and written back to
 * ApplicationOptions.Default.QuoteView.DrawLineDockStyle. The web-page commands pick a security
 * from the ZiXuan cache and choose between a stock page and a page for exchange code 81.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Animation;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.QuoteRelevance;
using BarCanDockStyle = DevExpress.XtraBars.BarCanDockStyle;
using BarDockStyle = DevExpress.XtraBars.BarDockStyle;

namespace Zalrilia.Apis.Windows
{
	/// <summary>
	/// 主窗体类
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Reapplies menu visibility for the active quote view after it reports a status change.
		/// </summary>
		private void info_OnChangeMenuStatus(object sender, EventArgs e)
		{
			IQuoteViewOperate act_frm = ActiveMdiChild as IQuoteViewOperate;
			if (act_frm != null)
			{
				// The barSubItem4 menu, which holds the four rehanotation check items, is shown
				// only outside the two minute views.
				if (act_frm.CurrCycleType != CycleType.MinuteLine && act_frm.CurrCycleType != CycleType.MinuteTick)
				{
					barSubItem4.Visibility = BarItemVisibility.Always;
				}
				else
				{
					barSubItem4.Visibility = BarItemVisibility.Never;
				}
				VisuCycTool(act_frm.CurrCycleType);
				// This runs after VisuCycTool, so its bckLine setting wins. For a cycle type
				// outside the three that VisuCycTool handles, that method shows bckLine and this
				// branch hides it again. The drawing bar is shown only when bckLine is already
				// checked.
				if (act_frm.CurrCycleType == CycleType.KLine || act_frm.CurrCycleType == CycleType.MinuteTick)
				{
					bckLine.Visibility = BarItemVisibility.Always;
					if (bckLine.Checked)
					{
						barDrawLine.Visible = true;
					}
					else
					{
						barDrawLine.Visible = false;
					}
				}
				else
				{
					barDrawLine.Visible = false;
					bckLine.Visibility = BarItemVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Shows its own button, asks the view to switch, and then lets InitCycMenu set every cycle
		/// button from the CurrCycleType the view reports after ChangeCycView.
		/// </summary>
		private void btnMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
		{
			IQuoteViewOperate act_frm = ActiveMdiChild as IQuoteViewOperate;
			if (act_frm != null)
			{
				btnMinuteTikView.Visibility = BarItemVisibility.Always;
				act_frm.ChangeCycView(MenuItemMessage.menuMainCycleTick);
				InitCycMenu(act_frm);
			}
		}

		/// <summary>
		/// Same sequence as the tick handler, for the K-line view.
		/// </summary>
		private void btnKLineView_ItemClick(object sender, ItemClickEventArgs e)
		{
			IQuoteViewOperate act_frm = ActiveMdiChild as IQuoteViewOperate;
			if (act_frm != null)
			{
				btnKLineView.Visibility = BarItemVisibility.Always;
				act_frm.ChangeCycView(MenuItemMessage.menuMainCycleKLine);
				InitCycMenu(act_frm);
			}
		}

		/// <summary>
		/// Same sequence as the tick handler, for the minute-line view.
		/// </summary>
		private void btnOnLineView_ItemClick(object sender, ItemClickEventArgs e)
		{
			IQuoteViewOperate act_frm = ActiveMdiChild as IQuoteViewOperate;
			if (act_frm != null)
			{
				btnOnLineView.Visibility = BarItemVisibility.Always;
				act_frm.ChangeCycView(MenuItemMessage.menuMainCycleMinute);
				InitCycMenu(act_frm);
			}
		}

		/// <summary>
		/// Hides the button that would switch to the view already shown: MinuteTick hides
		/// btnMinuteTikView, MinuteLine hides btnOnLineView and KLine hides btnKLineView. bckLine
		/// is hidden only for MinuteLine.
		/// </summary>
		private void VisuCycTool(CycleType cyc)
		{
			switch (cyc)
			{
				case CycleType.MinuteTick:
					btnMinuteTikView.Visibility = BarItemVisibility.Never;
					btnOnLineView.Visibility = BarItemVisibility.Always;
					btnKLineView.Visibility = BarItemVisibility.Always;
					bckLine.Visibility = BarItemVisibility.Always;
					barMutliStock.Visibility = BarItemVisibility.Always;
					break;
				case CycleType.MinuteLine:
					btnOnLineView.Visibility = BarItemVisibility.Never;
					btnKLineView.Visibility = BarItemVisibility.Always;
					btnMinuteTikView.Visibility = BarItemVisibility.Always;
					bckLine.Visibility = BarItemVisibility.Never;
					barMutliStock.Visibility = BarItemVisibility.Always;
					break;
				case CycleType.KLine:
					btnKLineView.Visibility = BarItemVisibility.Never;
					btnMinuteTikView.Visibility = BarItemVisibility.Always;
					btnOnLineView.Visibility = BarItemVisibility.Always;
					bckLine.Visibility = BarItemVisibility.Always;
					barMutliStock.Visibility = BarItemVisibility.Always;
					break;
				// Any other cycle type leaves the three cycle buttons and barMutliStock as they
				// were.
				default:
					bckLine.Visibility = BarItemVisibility.Always;
					break;
			}
		}

		/// <summary>
		/// Shows or hides the drawing toolbar as bckLine is toggled, and docks it at the saved
		/// position.
		/// </summary>
		private void bckLine_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (bckLine.Checked)
			{
				barDrawLine.Visible = true;
				barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
				// A saved style of None means the bar floats, so it needs an explicit screen
				// position.
				if (ApplicationOptions.Default.QuoteView.DrawLineDockStyle == BarDockStyle.None)
				{
					ISupportXtraAnimation anim = barQuoteView;
					Point p = anim.OwnerControl.Location;
					// Worked example: with the owner control at (10,20) and the form at (100,50),
					// Offset adds (100+30, 50+130) = (130,180), so the float location becomes
					// (140,200). The owner's own position is counted once.
					p.Offset(Location.X + 30, Location.Y + 130);
					barDrawLine.FloatLocation = p;
				}
				// When the active view reports IsDisplayDraw, barDrawOnOff is unchecked.
				IQuoteViewOperate act = ActiveMdiChild  as IQuoteViewOperate;
				if (act != null)
				{
					if (act.IsDisplayDraw)
					{
						barDrawOnOff.Checked = false;
					}
					else
					{
						if (act.IsDisplayDraw)
						{
							barDrawOnOff.Checked = true;
						}
					}
				}
			}
			else
			{
				barDrawLine.Visible = false;
			}
		}

		/// <summary>
		/// Runs in the other direction from bckLine_CheckedChanged, so the check mark follows the
		/// bar when it is shown or hidden some other way. It acts only while a quote view is
		/// active.
		/// </summary>
		private void barDrawLine_VisibleChanged(object sender, EventArgs e)
		{
			if (ActiveMdiChild != null)
			{
				if (ActiveMdiChild is IQuoteViewOperate)
				{
					bckLine.Checked = barDrawLine.Visible;
					if (barDrawLine.Visible)
					{
						IQuoteViewOperate act_frm = ActiveMdiChild as IQuoteViewOperate;
						if (act_frm != null)
						{
							if (act_frm.IsDisplayDraw)
							{
								barDrawOnOff.Checked = false;
							}
							else
							{
								if (act_frm.IsDisplayDraw)
								{
									barDrawOnOff.Checked = true;
								}
							}
						}
						// The saved dock style is reapplied each time the bar becomes visible.
						barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
						ISupportXtraAnimation anim = barQuoteView;
						if (anim != null && anim.OwnerControl != null)
						{
							// The owner location is zeroed before Offset, so the float location is
							// the form location plus (30,130). For example, a form at (100,50)
							// gives (130,180), whatever the owner control's own position.
							Point p = anim.OwnerControl.Location;
							p.X = 0;
							p.Y = 0;
							p.Offset(p.X + Location.X + 30, Location.Y + p.Y + 130);
							barDrawLine.FloatLocation = p;
						}
					}
				}
			}
		}

		/// <summary>
		/// Syncs the five position check items with the bar's current dock style when the submenu
		/// opens, and makes the bar visible.
		/// </summary>
		private void barSubItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
			// A dock style other than these five leaves the check items and the bar untouched.
			switch (barDrawLine.DockStyle)
			{
				case BarDockStyle.Top: //上
					miSetDrawTop.Checked = true;
					miSetDrawLeft.Checked = false;
					MiSetDrawRight.Checked = false;
					miSetDrawInit.Checked = false;
					miSetDrawBottom.Checked = false;
					barDrawLine.Visible = true;
					break;
				case BarDockStyle.Left:
					miSetDrawLeft.Checked = true;
					MiSetDrawRight.Checked = false;
					miSetDrawTop.Checked = false;
					miSetDrawInit.Checked = false;
					miSetDrawBottom.Checked = false;
					barDrawLine.Visible = true;
					break;
				case BarDockStyle.None:
					MiSetDrawRight.Checked = false;
					miSetDrawLeft.Checked = false;
					miSetDrawTop.Checked = false;
					miSetDrawBottom.Checked = false;
					miSetDrawInit.Checked = true;
					barDrawLine.Visible = true;
					break;
				case BarDockStyle.Right:
					miSetDrawInit.Checked = false;
					miSetDrawLeft.Checked = false;
					miSetDrawTop.Checked = false;
					miSetDrawInit.Checked = false;
					MiSetDrawRight.Checked = true;
					miSetDrawBottom.Checked = false;
					barDrawLine.Visible = true;
					break;
				case BarDockStyle.Bottom:
					miSetDrawBottom.Checked = true;
					MiSetDrawRight.Checked = false;
					miSetDrawLeft.Checked = false;
					miSetDrawTop.Checked = false;
					miSetDrawInit.Checked = false;
					barDrawLine.Visible = true;
					break;
			}
		}

		/// <summary>
		/// e.Item.Tag must hold a boxed int, or the cast throws. 1 is left, 2 top, 3 right, 4
		/// floating and 5 bottom, and any other value is ignored.
		/// </summary>
		private void miSetDrawPosition_ItemClick(object sender, ItemClickEventArgs e)
		{
			int position = (int)e.Item.Tag;
			switch (position)
			{
				case 1:
					// Each case acts only when its own item is checked, so a click that leaves the
					// item unchecked changes nothing.
					if (miSetDrawLeft.Checked)
					{
						MiSetDrawRight.Checked = false;
						miSetDrawTop.Checked = false;
						miSetDrawInit.Checked = false;
						miSetDrawBottom.Checked = false;
						barDrawLine.Visible = true;
						// Only the left position also sets DockCol. The other docked positions set
						// DockRow alone.
						barDrawLine.CanDockStyle = BarCanDockStyle.Left;
						barDrawLine.DockCol = 2;
						barDrawLine.DockRow = 2;
                        barDrawLine.DockStyle = BarDockStyle.Left;
						// Persisting the style lets bckLine_CheckedChanged and
						// barDrawLine_VisibleChanged restore it later.
						ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
					}
					break;
				case 2:
					if (miSetDrawTop.Checked)
					{
						miSetDrawLeft.Checked = false;
						MiSetDrawRight.Checked = false;
						miSetDrawInit.Checked = false;
						miSetDrawBottom.Checked = false;
						barDrawLine.Visible = true;
						barDrawLine.CanDockStyle = BarCanDockStyle.Top;
						barDrawLine.DockStyle = BarDockStyle.Top;
						barDrawLine.DockRow = 2;
						ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
					}
					break;
				case 3:
					if (MiSetDrawRight.Checked)
					{
						MiSetDrawRight.Checked = true;
						miSetDrawLeft.Checked = false;
						miSetDrawTop.Checked = false;
						miSetDrawInit.Checked = false;
						miSetDrawBottom.Checked = false;
						barDrawLine.Visible = true;
						barDrawLine.CanDockStyle = BarCanDockStyle.Right;
						barDrawLine.DockStyle = BarDockStyle.Right;
						barDrawLine.DockRow = 2;
						ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
					}
					break;
				case 4:
					if (miSetDrawInit.Checked)
					{
						miSetDrawInit.Checked = true;
						MiSetDrawRight.Checked = false;
						miSetDrawLeft.Checked = false;
						miSetDrawTop.Checked = false;
						miSetDrawBottom.Checked = false;
						barDrawLine.Visible = true;
						barDrawLine.CanDockStyle = BarCanDockStyle.Floating;
						barDrawLine.DockStyle = BarDockStyle.None;
						// Places the floating bar just right of the owner control. For an owner at
						// (0,0) that is 800 wide, the float location is (803,120).
						ISupportXtraAnimation anim = barQuoteView;
						Point p = anim.OwnerControl.Location;
						p.Offset(anim.OwnerControl.Width + 3, 120);
						barDrawLine.FloatLocation = p;
						ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
					}
					break;
				case 5:
					if (miSetDrawBottom.Checked)
					{
						MiSetDrawRight.Checked = false;
						miSetDrawLeft.Checked = false;
						miSetDrawTop.Checked = false;
						miSetDrawInit.Checked = false;
						barDrawLine.Visible = true;
						barDrawLine.CanDockStyle = BarCanDockStyle.Bottom;
						barDrawLine.DockStyle = BarDockStyle.Bottom;
						barDrawLine.DockRow = 2;
						ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
					}
					break;
				default:
					break;
			}
		}

		private void miMoveChart_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				act_frm.MoveChart();
			}
		}

		/// <summary>
		/// The formula window receives the form handle narrowed to Int32.
		/// </summary>
		private void barButtonItem59_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteChartManager.ShowFormula(Handle.ToInt32());
		}

		/// <summary>
		/// Uses the application-wide MainGoods, not the active view's.
		/// </summary>
		private void barButtonItem60_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods qg = QuoteGoodsManager.MainGoods;
			if (qg != null)
				OpenGoodF10(qg);
		}

		private void barButtonItem61_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods qg = QuoteGoodsManager.MainGoods;
			if (qg != null)
				OpenGoodF11(qg);
		}

		/// <summary>
		/// Steps the active quote view to the previous security.
		/// </summary>
		private void barButtonItem57_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				act_frm.OpenPrevGoods();
			}
		}

		/// <summary>
		/// Steps the active quote view to the next security.
		/// </summary>
		private void barButtonItem58_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				act_frm.OpenNextGoods();
			}
		}

		private void barButtonItem56_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				act_frm.ExportDataToExcel();
			}
		}

		/// <summary>
		/// Marks the check item that matches the view's current mode when the menu is pressed. Note
		/// the mapping: Both goes to barCheckItem4 and Non goes to barCheckItem3, matching the
		/// handlers below.
		/// </summary>
		private void barSubItem4_ItemPress(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				switch (act_frm.CurrRehanotation)
				{
					case Rehanotation.menuToolBarRehanotationBefore:
						barCheckItem1.Checked = true;
						barCheckItem2.Checked = false;
						barCheckItem3.Checked = false;
						barCheckItem4.Checked = false;
						break;
					case Rehanotation.menuToolBarRehanotationAfter:
						barCheckItem1.Checked = false;
						barCheckItem2.Checked = true;
						barCheckItem3.Checked = false;
						barCheckItem4.Checked = false;
						break;
					case Rehanotation.menuToolBarRehanotationBoth:
						barCheckItem3.Checked = false;
						barCheckItem1.Checked = false;
						barCheckItem2.Checked = false;
						barCheckItem4.Checked = true;
						break;
					case Rehanotation.menuToolBarRehanotationNon:
						barCheckItem4.Checked = false;
						barCheckItem1.Checked = false;
						barCheckItem2.Checked = false;
						barCheckItem3.Checked = true;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Each of the four check handlers sends its mode only when its item becomes checked, so
		/// unchecking sends nothing.
		/// </summary>
		private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				if (barCheckItem1.Checked)
				{
					act_frm.ViewRehabilitation(Rehanotation.menuToolBarRehanotationBefore);
				}
			}
		}

		private void barCheckItem2_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				if (barCheckItem2.Checked)
				{
					act_frm.ViewRehabilitation(Rehanotation.menuToolBarRehanotationAfter);
				}
			}
		}

		private void barCheckItem3_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				if (barCheckItem3.Checked)
				{
					act_frm.ViewRehabilitation(Rehanotation.menuToolBarRehanotationNon);
				}
			}
		}

		private void barCheckItem4_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate act_frm = (IQuoteViewOperate)ActiveMdiChild;
				if (barCheckItem4.Checked)
				{
					act_frm.ViewRehabilitation(Rehanotation.menuToolBarRehanotationBoth);
				}
			}
		}

		/// <summary>
		/// Kept as a separate step so the cycle buttons are refreshed from the view's state after a
		/// switch.
		/// </summary>
		private void InitCycMenu(IQuoteViewOperate qvw)
		{
			VisuCycTool(qvw.CurrCycleType);
		}

		/// <summary>
		/// With no cached security the stock F10 page opens. A stock opens the stock page and
		/// exchange code "81" opens the information page. Any other security gets a message instead
		/// of a page.
		/// </summary>
		private void barNewF10_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods qg = GetQuoteGoodsByCaches();
			if (qg != null)
			{
				if (qg.Sort == GoodsType.Stock)
				{
					OpenWebSit(WebSiteType.StockF10);
				}
				else
				{
					if (qg.ExchangeCode == "81")
					{
						OpenWebSit(WebSiteType.InfomationF10);
					}
					else
					{
						MessageDialog.Show(this, "没有F10资料！");
					}
				}
			}
			else
			{
				OpenWebSit(WebSiteType.StockF10);
			}
		}

		/// <summary>
		/// Looks up the first ZiXuan cache row, ordered by seccode, with Sort=1. Only when there is
		/// none does it fall back to the first row with Exchange=81.
		/// </summary>
		private QuoteGoods GetQuoteGoodsByCaches()
		{
			QuoteGoods qg = null;
			DataRow[] rows = Caches.Select(MemoryCacheType.ZiXuan, "Sort=1", "seccode asc");
			// A null result and an empty result both lead to the Exchange=81 query.
			if (rows != null)
			{
				if (rows.Length > 0)
				{
					// Columns 0 and 1 of the row are passed as strings to FindGoods. The result is
					// null when neither query finds a row or FindGoods finds nothing.
					qg = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
				}
				else
				{
					rows = Caches.Select(MemoryCacheType.ZiXuan, "Exchange=81", "seccode asc");
					if (rows != null && rows.Length > 0)
					{
						qg = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
					}
				}
			}
			else
			{
				rows = Caches.Select(MemoryCacheType.ZiXuan, "Exchange=81", "seccode asc");
				if (rows != null && rows.Length > 0)
				{
					qg = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
				}
			}
			return qg;
		}

		/// <summary>
		/// Returns at most 40 ZiXuan rows in a fixed 40-slot array. For example, 3 rows fill slots
		/// 0 to 2 and leave slots 3 to 39 null, while 55 rows give only the first 40. An empty
		/// cache returns null rather than an array.
		/// </summary>
		private DataRow[] GetQuoteGoodsDataRowByCaches()
		{
			DataRow[] dr = new DataRow[40];
			DataRow[] rows = Caches.Select(MemoryCacheType.ZiXuan, "");
			if (rows.Length != 0)
			{
				for (int j = 0; j < rows.Length && j < 40; j++)
				{
					dr[j] = rows[j];
				}
			}
			else
			{
				dr = null;
			}
			return dr;
		}

		/// <summary>
		/// Same selection rules as barNewF10_ItemClick, for the data-center pages.
		/// </summary>
		private void barNewDataCenter_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods qg = GetQuoteGoodsByCaches();
			if (qg != null)
			{
				if (qg.Sort == GoodsType.Stock)
				{
					OpenWebSit(WebSiteType.StockDataCenter);
				}
				else
				{
					if (qg.ExchangeCode == "81")
					{
						OpenWebSit(WebSiteType.InfomationDataCenter);
					}
					else
					{
						MessageDialog.Show(this, "没有数据中心！");
					}
				}
			}
			else
			{
				OpenWebSit(WebSiteType.StockDataCenter);
			}
		}

		/// <summary>
		/// Same selection rules as barNewF10_ItemClick, for the forecast-rating pages.
		/// </summary>
		private void barNewAppraise_ItemClick(object sender, ItemClickEventArgs e)
		{
			QuoteGoods qg = GetQuoteGoodsByCaches();
			if (qg != null)
			{
				if (qg.Sort == GoodsType.Stock)
				{
					OpenWebSit(WebSiteType.StockPreApprase);
				}
				else
				{
					if (qg.ExchangeCode == "81")
					{
						OpenWebSit(WebSiteType.InfomationPreApprase);
					}
					else
					{
						MessageDialog.Show(this, "没有预测评级！");
					}
				}
			}
			else
			{
				OpenWebSit(WebSiteType.StockPreApprase);
			}
		}

		/// <summary>
		/// Opens the relevance window for the application-wide MainGoods.
		/// miQuoteRelevance_ItemClick uses the active view's goods instead.
		/// </summary>
		private void mi_QuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (QuoteGoodsManager.MainGoods != null)
			{
				ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
			}
		}

		/// <summary>
		/// The quote list opens only while a quote view is the active child.
		/// </summary>
		private void miAddoptional_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				ShowMdi(QuoteListManager.OpenQuoteList());
			}
		}

		private void miQuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteViewOperate != null)
			{
				IQuoteViewOperate qov = ActiveMdiChild as IQuoteViewOperate;
				QuoteGoods qg = qov.MainGoods;
				if (qg != null)
				{
					ShowMdi(RelevanceManager.Open(qg));
				}
			}
		}

		/// <summary>
		/// Starts the system calculator. Any failure to start it shows the "not installed" message.
		/// </summary>
		private void mCounter_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				Process process = new Process();
				process.EnableRaisingEvents = false;
				process.StartInfo.FileName = "calc.exe";
				process.Start();
				// Disposing the Process object releases only the component, and the started
				// calculator keeps running.
				process.Dispose();
			}
			catch
			{
				MessageDialog.Show("您的操作系统附件中没有安装计算器程序,请您安装后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Paging applies to detail windows that implement IQuoteDetailOperate, not to chart views.
		/// </summary>
		private void miQuoteDetailPrevPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteDetailOperate != null)
			{
				IQuoteDetailOperate detail = ActiveMdiChild as IQuoteDetailOperate;
				detail.MovePrevPage();
			}
		}

		private void miQuoteDetailNextPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteDetailOperate != null)
			{
				IQuoteDetailOperate detail = ActiveMdiChild as IQuoteDetailOperate;
				detail.MoveNextPage();
			}
		}

		private void miToolRelevance_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteDetailOperate != null)
			{
				IQuoteDetailOperate detail = ActiveMdiChild as IQuoteDetailOperate;
				QuoteGoods qg = detail.MainGoods;
				ShowMdi(RelevanceManager.Open(qg));
			}
		}

		/// <summary>
		/// Exports the active detail window's data for the trade-detail and price-volume types
		/// only. Other detail types do nothing.
		/// </summary>
		private void btnExportFJ_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (ActiveMdiChild as IQuoteDetailOperate != null)
			{
				IQuoteDetailOperate detail = ActiveMdiChild as IQuoteDetailOperate;
				QuoteGoods qg = detail.MainGoods;
				if (detail.DetailType == TradeDetailType.GoodsChangeDetail)
				{   //成交明细
					// DataSource must hold the list type that matches DetailType, or the cast
					// throws. A null source returns without opening the export form.
					List<GoodsChangeDetail> lgcd = (List<GoodsChangeDetail>)detail.DataSource;
					if (lgcd == null)
						return;
					ExportQuoteFrom exportForm = ExportQuoteManager.OpenGoodsChangeDetail(lgcd, qg);
					// ShowDialog blocks until the export form is dismissed, and Dispose runs only
					// after that.
					exportForm.ShowDialog(this);
					exportForm.Dispose();
				}
				else if (detail.DetailType == TradeDetailType.PriceVolumeRate)
				{   //分价表
					PriceVolumeRate pv = (PriceVolumeRate)detail.DataSource;
					if (pv == null)
						return;
					ExportQuoteFrom exportForm = ExportQuoteManager.OpenPriceVolum(pv, qg);
					exportForm.ShowDialog(this);
					exportForm.Dispose();
				}
			}
		}
	}
}
