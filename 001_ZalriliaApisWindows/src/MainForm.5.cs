using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.QuoteRelevance;

namespace Zalrilia.Apis.Windows
{
    partial class MainForm
    {
        #region 工具栏

        #region 行情工具栏
        /// <summary>
        /// 根据资金预知周期类型进行界面可视化
        /// </summary>
        /// <param name="cyc"></param>
        private void VisuCycTool(CycleType cyc)
        {
            // Each known cycle hides one view button and shows the rest. The drawing toggle is
            // hidden only for 盘口.
            switch (cyc)
            {
                case CycleType.分时:
                    this.btnMinuteTikView.Visibility = BarItemVisibility.Never;
                    this.btnOnLineView.Visibility = BarItemVisibility.Always;
                    this.btnKLineView.Visibility = BarItemVisibility.Always;
                    this.bckLine.Visibility = BarItemVisibility.Always;
                    this.barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                case CycleType.盘口:
                    this.btnOnLineView.Visibility = BarItemVisibility.Never;
                    this.btnKLineView.Visibility = BarItemVisibility.Always;
                    this.btnMinuteTikView.Visibility = BarItemVisibility.Always;
                    this.bckLine.Visibility = BarItemVisibility.Never;
                    this.barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                case CycleType.ArtSystem:
                    this.btnKLineView.Visibility = BarItemVisibility.Never;
                    this.btnMinuteTikView.Visibility = BarItemVisibility.Always;
                    this.btnOnLineView.Visibility = BarItemVisibility.Always;
                    this.bckLine.Visibility = BarItemVisibility.Always;
                    this.barMutliStock.Visibility = BarItemVisibility.Always;
                    break;
                // Other cycles touch only bckLine, so the view buttons keep whatever the last
                // known cycle set.
                default:
                    this.bckLine.Visibility = BarItemVisibility.Always;
                    break;
            }
        }
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bckLine_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // 判断button是否弹起|false=弹起,是否关闭绘图
            if (this.bckLine.Checked)
            {
                //是否显示绘图工具
                this.barDrawLine.Visible = true;
                //窗口位置进行移动
                this.barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
                // Only a floating bar needs a screen position, so docked styles leave
                // FloatLocation as it was.
                if (ApplicationOptions.Default.QuoteView.DrawLineDockStyle == DevExpress.XtraBars.BarDockStyle.None)
                {
                    DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation child = barQuoteView;
                    Point point = child.OwnerControl.Location;
                    // Offset adds to the point's current values, so the owner location is counted
                    // twice. Example: owner at (10, 40) and form at (100, 200) give (10 + 10 + 100
                    // + 30, 40 + 200 + 40 + 130) = (150, 410).
                    point.Offset(point.X + this.Location.X + 30, this.Location.Y + point.Y + 130);
                    this.barDrawLine.FloatLocation = point;
                }
                // The as-cast gives null when there is no active child or it is not a quote view,
                // and then the drawing state is not synced.
                IQuoteViewOperate p = ActiveMdiChild as IQuoteViewOperate;
                if (p != null)
                {
                    //鼠标在生成长期线的时候，如果this.barDrawLine.Visible    = false;则修改绘图状态为不绘图
                    if (p.IsDisplayDraw)
                    {
                        // A view that already displays drawings gets barDrawOnOff unchecked when
                        // the bar opens.
                        this.barDrawOnOff.Checked = false;
                    }
                    else
                    {
                        if (p.IsDisplayDraw)
                        {
                            this.barDrawOnOff.Checked = true;
                        }

                    }
                }

            }
            else
            {
                //绘图关闭
                this.barDrawLine.Visible = false;
            }

        }
        /// <summary>
        /// 显示隐藏时关联具体参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barDrawLine_VisibleChanged(object sender, EventArgs e)
        {
            //关闭或是显示绘图时是否匹配按钮的状态
            if (ActiveMdiChild != null && ActiveMdiChild is IQuoteViewOperate)
            {
                //绘图，用button状态给他设置
                this.bckLine.Checked = this.barDrawLine.Visible;

                // Position and drawing state are refreshed only when the bar becomes visible.
                // Hiding it only updates the button.
                if (this.barDrawLine.Visible)
                {
                    IQuoteViewOperate p = ActiveMdiChild as IQuoteViewOperate;
                    if (p != null)
                    {
                        //鼠标在生成长期线的时候，如果this.barDrawLine.Visible	= false;则修改绘图状态为不绘图
                        if (p.IsDisplayDraw)
                        {
                            this.barDrawOnOff.Checked = false;
                        }
                        else
                        {
                            if (p.IsDisplayDraw)
                            {
                                this.barDrawOnOff.Checked = true;
                            }

                        }
                    }
                    //窗口位置进行移动
                    this.barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
                    DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation bar = barQuoteView;
                    // The owner control can be null before the toolbar is placed on the form, so
                    // the float position is then left as it was.
                    if (bar != null && bar.OwnerControl != null)
                    {
                        Point point = bar.OwnerControl.Location;
                        // Zeroing the point first makes the float position depend only on the
                        // form's location. A form at (100, 200) always places the bar at (130,
                        // 330), wherever barQuoteView's owner sits.
                        point.X = 0;
                        point.Y = 0;
                        point.Offset(point.X + this.Location.X + 30, this.Location.Y + point.Y + 130);
                        this.barDrawLine.FloatLocation = point;
                    }
                }
            }

        }

        /// <summary>
        /// Opening the position submenu syncs its check marks from the bar's current DockStyle and
        /// shows the bar. Any style outside the five cases leaves the marks and visibility
        /// unchanged.
        /// </summary>
        private void barSubItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            //关闭或是显示绘图时是否匹配按钮的状态	
            switch (this.barDrawLine.DockStyle)
            {
                case DevExpress.XtraBars.BarDockStyle.Top:
                    //停靠到上端
                    this.miSetDrawTop.Checked = true;
                    this.miSetDrawLeft.Checked = false;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case DevExpress.XtraBars.BarDockStyle.Left:
                    this.miSetDrawLeft.Checked = true;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case DevExpress.XtraBars.BarDockStyle.None:
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.miSetDrawInit.Checked = true;
                    this.barDrawLine.Visible = true;
                    break;
                case DevExpress.XtraBars.BarDockStyle.Right:
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.MiSetDrawRight.Checked = true;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case DevExpress.XtraBars.BarDockStyle.Bottom:
                    this.miSetDrawBottom.Checked = true;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The item's Tag must be a boxed Int32, or the unboxing throws. The mapping is 1 left, 2
        /// top, 3 right, 4 floating, 5 bottom. Each case acts only when its item is now checked, so
        /// unchecking the current position leaves the bar where it is.
        /// </summary>
        private void miSetDrawPosition_ItemClick(object sender, ItemClickEventArgs e)
        {
            int val = (Int32)e.Item.Tag;
            switch (val)
            {
                case 1:
                    //停靠到左侧
                    if (this.miSetDrawLeft.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;

                        // CanDockStyle limits the user to docking on this one side. DockCol and
                        // DockRow are set only for the left side; the other sides set only
                        // DockRow.
                        this.barDrawLine.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Left;
                        this.barDrawLine.DockCol = 2;
                        this.barDrawLine.DockRow = 2;
                        this.barDrawLine.DockStyle = BarDockStyle.Left;
                        //默认状态保存
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = this.barDrawLine.DockStyle;
                    }
                    break;
                case 2:
                    //停靠到上方
                    if (this.miSetDrawTop.Checked == true)
                    {
                        this.miSetDrawLeft.Checked = false;
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;

                        this.barDrawLine.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
                        this.barDrawLine.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
                        this.barDrawLine.DockRow = 2;
                        //默认状态保存
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = this.barDrawLine.DockStyle;
                    }
                    break;
                case 3:
                    //停靠到右侧
                    if (this.MiSetDrawRight.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = true;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;

                        this.barDrawLine.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Right;
                        this.barDrawLine.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
                        this.barDrawLine.DockRow = 2;
                        //默认状态保存
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = this.barDrawLine.DockStyle;                        

                    }
                    break;
                case 4:
                    //初始化位置
                    if (this.miSetDrawInit.Checked == true)
                    {
                        this.miSetDrawInit.Checked = true;
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;

                        // Floating uses DockStyle None, which is the value the show handlers check
                        // before giving the bar a FloatLocation.
                        this.barDrawLine.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Floating;
                        this.barDrawLine.DockStyle = DevExpress.XtraBars.BarDockStyle.None;
                        //窗口位置进行移动
                        DevExpress.Utils.Drawing.Animation.ISupportXtraAnimation bar = barQuoteView;
                        Point point = bar.OwnerControl.Location;
                        // This position has no form offset, unlike the placement used when the bar
                        // is shown. An owner at (10, 40) with width 200 gives (213, 160), just
                        // right of that control.
                        point.Offset(bar.OwnerControl.Width + 3, 120);
                        this.barDrawLine.FloatLocation = point;

                        //默认状态保存
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = this.barDrawLine.DockStyle;
                    }
                    break;
                case 5:
                    //停靠到底端
                    if (this.miSetDrawBottom.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.barDrawLine.Visible = true;

                        this.barDrawLine.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
                        this.barDrawLine.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
                        this.barDrawLine.DockRow = 2;
                        //默认状态保存
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = this.barDrawLine.DockStyle;
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region  全局
        /// <summary>
        /// 转长期线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miMoveChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These menu items act only when the active MDI child is a quote view. With no child
            // or another kind of child they do nothing.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                p.MoveChart();
            }
        }
        /// <summary>
        /// 公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem59_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteChartManager.ShowFormula(this.Handle.ToInt32());
        }

        /// <summary>
        /// 快速跳转券商F10
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem60_ItemClick(object sender, ItemClickEventArgs e)
        {

            // With no main goods selected, the click does nothing.
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                this.OpenGoodF10(goods);
            }
        }
        /// <summary>
        /// 快速跳转券商资讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem61_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods = QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                this.OpenGoodF11(goods);
            }
        }
        /// <summary>
        /// 行情上一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem57_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                p.OpenPrevGoods();
            }
        }
        /// <summary>
        /// 行情下一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem58_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                p.OpenNextGoods();
            }
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem56_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                p.ExportDataToExcel();
            }
        }

        #endregion

        #region 复权
        /// <summary>
        /// 复权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barSubItem4_ItemPress(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                // Syncs the four check marks to the view's current mode before the menu shows.
                // barCheckItem3 is 等比前复权 and barCheckItem4 is 后复权, the same pairing as the
                // CheckedChanged handlers. An unknown mode leaves the marks as they were.
                switch (p.CurrRehanotation)
                {
                    case Rehanotation.未复权:
                        this.barCheckItem1.Checked = true;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem4.Checked = false;
                        break;
                    case Rehanotation.前复权:
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = true;
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem4.Checked = false;
                        break;
                    case Rehanotation.后复权:
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem4.Checked = true;
                        break;
                    case Rehanotation.等比前复权:
                        this.barCheckItem4.Checked = false;
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem3.Checked = true;
                        break;
                    default:
                        break;
                }

            }
        }
        #endregion

        #region 复权工具条
        /// <summary>
        /// 当弹起一个复权按钮时按下其他有关复权的按钮
        /// </summary>
        private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                // Only a newly checked item switches the view, so clearing an item never changes
                // the mode by itself.
                if (this.barCheckItem1.Checked)
                {
                    p.ViewRehabilitation(Rehanotation.未复权);
                }
            }
        }

        private void barCheckItem2_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem2.Checked)
                {
                    p.ViewRehabilitation(Rehanotation.前复权);
                }

            }
        }

        private void barCheckItem3_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem3.Checked)
                {
                    p.ViewRehabilitation(Rehanotation.等比前复权);
                }
            }
        }

        private void barCheckItem4_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem4.Checked)
                {
                    p.ViewRehabilitation(Rehanotation.后复权);
                }
            }
        }
        #endregion

        #region 初始化生成弹出的周期工具条

        /// <summary>
        /// 使用从mdichild form中获取的视图的种类
        /// </summary>
        /// <param name="qvw"></param>
        private void InitCycMenu(IQuoteViewOperate qvw)
        {
            // qvw must not be null, because its cycle type is read directly.
            VisuCycTool(qvw.CurrCycleType);
        }
        #endregion

        #endregion

        #region 菜单
        private void barNewF10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null result still opens the stock page. Only a goods that is neither a stock nor
            // on exchange "81" gets the message instead.
            QuoteGoods goods = GetQuoteGoodsByCaches();
            if (goods != null)
            {
                if (goods.Sort == GoodsType.股票)
                {
                    OpenWebSit(WebSiteType.股票查询_新浪);
                }
                else
                {
                    // ExchangeCode is compared as text, matching the "Exchange=81" filter used to
                    // pick the goods.
                    if (goods.ExchangeCode == "81")
                    {
                        OpenWebSit(WebSiteType.综合指数);
                    }
                    else
                    {
                        MessageDialog.Show(this, "没有F10资料！");
                    }
                }
            }
            else
            {
                OpenWebSit(WebSiteType.股票查询_新浪);
            }

        }

        /// <summary>
        /// The result comes from the cache, not from the active view. It is the lowest seccode
        /// among rows with Sort=1, or failing that among rows with Exchange=81, or null. Columns 0
        /// and 1 of that row are the two keys passed to FindGoods.
        /// </summary>
        private QuoteGoods GetQuoteGoodsByCaches()
        {
            QuoteGoods goods = null;
            DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "Sort=1", "seccode asc");
            if (rows != null && rows.Length > 0)
            {
                goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
            }
            else
            {
                rows = Caches.Select(MemoryCacheType.Goods, "Exchange=81", "seccode asc");
                if (rows != null && rows.Length > 0)
                {
                    goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                }
            }

            return goods;
        }

        /// <summary>
        /// Returns null when the cache has no goods rows. Otherwise it returns a 40-slot array that
        /// is filled only when there are more than 40 rows. With 1 to 40 rows, every slot stays
        /// null.
        /// </summary>
        private DataRow[] GetQuoteGoodsDataRowByCaches()
        {
            DataRow[] result = new DataRow[40];
            // An empty filter selects every row in the goods cache.
            DataRow[] rows = Caches.Select(MemoryCacheType.Goods, "");
            if (rows.Length != 0)
            {
                if (rows.Length > 40)
                {
                    for (int i = 0; i < 40; i++)
                    {
                        result[i] = rows[i];
                    }
                }
            }
            else
            {
                result = null;
            }

            return result;
        }

        private void barNewDataCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods = GetQuoteGoodsByCaches();
            if (goods != null)
            {
                if (goods.Sort == GoodsType.股票)
                {
                    OpenWebSit(WebSiteType.股票查询_新浪DataCenter);
                }
                else
                {
                    if (goods.ExchangeCode == "81")
                    {
                        OpenWebSit(WebSiteType.指数行情综合指数);
                    }
                    else
                    {
                        MessageDialog.Show(this, "没有数据中心！");
                    }
                }
            }
            else
            {
                OpenWebSit(WebSiteType.股票查询_新浪DataCenter);
            }
        }

        private void barNewAppraise_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteGoods goods = GetQuoteGoodsByCaches();
            if (goods != null)
            {
                if (goods.Sort == GoodsType.股票)
                {
                    OpenWebSit(WebSiteType.券商合买);
                }
                else
                {
                    if (goods.ExchangeCode == "81")
                    {
                        OpenWebSit(WebSiteType.沪指退市预警行情);
                    }
                    else
                    {
                        MessageDialog.Show(this, "没有预测评级！");
                    }
                }
            }
            else
            {
                OpenWebSit(WebSiteType.券商合买);
            }
        }
        /// <summary>
        /// 品种联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mi_QuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This uses the global main goods, while miQuoteRelevance_ItemClick uses the goods of
            // the active quote view.
            if (QuoteGoodsManager.MainGoods != null)
            {
                ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
            }
        }
        /// <summary>
        /// 添加自选股
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miAddoptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A quote view must be active, but the list opens without regard to its goods.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                ShowMdi(QuoteListManager.OpenQuoteList());
            }
        }
        /// <summary>
        /// 物品联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miQuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate p = (IQuoteViewOperate)this.ActiveMdiChild;
                QuoteGoods m_QuoteGoods = p.MainGoods;
                if (m_QuoteGoods != null)
                {
                    ShowMdi(RelevanceManager.Open(m_QuoteGoods)); ;
                }
            }
        }
        /// <summary>
        /// 计算器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mCounter_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                Process p = new Process();
                // No Exited event is raised, so nothing waits for the calculator to close.
                p.EnableRaisingEvents = false;
                // With the default shell execute, calc.exe is found through the system search
                // path.
                p.StartInfo.FileName = "calc.exe";
                p.Start();
            }
            catch
            {
                MessageDialog.Show("您的操作系统附件中没有安装计算器程序,请您安装后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miQuoteDetailPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Paging applies only to detail windows. Other children ignore the click.
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate p = (IQuoteDetailOperate)this.ActiveMdiChild;
                p.MovePrevPage();
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miQuoteDetailNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate p = (IQuoteDetailOperate)this.ActiveMdiChild;
                p.MoveNextPage();
            }
        }
        /// <summary>
        /// 品种联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void miToolRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate p = (IQuoteDetailOperate)this.ActiveMdiChild;
                QuoteGoods m_QuoteGoods = p.MainGoods;
                ShowMdi(RelevanceManager.Open(QuoteGoodsManager.MainGoods));
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportFJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate qview = (IQuoteDetailOperate)this.ActiveMdiChild;
                QuoteGoods goods = qview.MainGoods;
                // Only these two detail types export. DataSource must hold the matching type, or
                // the cast throws before the null check.
                if (qview.DetailType == TradeDetailType.GoodsChangeDetail)
                {
                    List<GoodsChangeDetail> dataSource = (List<GoodsChangeDetail>)qview.DataSource;
                    if (dataSource == null)
                        return;

                    ExportQuoteFrom frm = ExportQuoteManager.OpenGoodsChangeDetail(dataSource, goods);
                    // ShowDialog blocks until the export dialog is dismissed, and Close then runs
                    // on the already hidden form.
                    frm.ShowDialog();
                    frm.Close();
                }
                else if (qview.DetailType == TradeDetailType.PriceVolumRate)
                {
                    PriceVolumeRate dataSource = (PriceVolumeRate)qview.DataSource;
                    if (dataSource == null)
                        return;

                    ExportQuoteFrom frm = ExportQuoteManager.OpenPriceVolum(dataSource, goods);
                    frm.ShowDialog();
                    frm.Close();
                }
            }
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mQuoteExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate qview = (IQuoteListOperate)this.ActiveMdiChild;
                GoodsKeyedCollection dataSource = qview.DataSource;
                // The child window's caption is passed on as the quote type label for the export.
                string quoteType = this.ActiveMdiChild.Text;
                // Export needs at least one row and one column. Otherwise the click does nothing.
                if (dataSource != null && dataSource.Count > 0)
                {
                    GridColumnCollection columns = qview.Columns;
                    if (columns.Count > 0)
                    {
                        ExportQuoteFrom frm = ExportQuoteManager.OpenQuoteListExport(dataSource, columns, quoteType);
                        frm.ShowDialog();
                        frm.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 自选股
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mQuoteOptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                ShowMdi(QuoteListManager.OpenQuoteList());
            }
        }
        /// <summary>
        /// 联动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrelatingPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate p = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods m_QuoteGoods = p.MainGoods;
                if (m_QuoteGoods != null)
                {
                    ShowMdi(RelevanceManager.Open(m_QuoteGoods));
                }
            }
        }
        /// <summary>
        /// 分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barArtAnalyse_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate p = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods m_QuoteGoods = p.MainGoods;
                if (m_QuoteGoods != null)
                {
                    // Opens the selected goods directly in the ArtSystem cycle. Nothing opens when
                    // the list has no current goods.
                    ShowMdi(QuoteViewManager.Open(m_QuoteGoods, CycleType.ArtSystem, null, -1));
                }
            }
        }
        /// <summary>
        /// 分时图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuoteMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate p = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods m_QuoteGoods = p.MainGoods;
                if (m_QuoteGoods != null)
                {
                    // Same as above but in the 分时 cycle.
                    ShowMdi(QuoteViewManager.Open(m_QuoteGoods, CycleType.分时, null, -1));
                }
            }
        }
        #endregion


    }
}
