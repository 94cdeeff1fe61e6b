/*
 * Handles the main form's menu and toolbar clicks, the condition-alert alarm callbacks, a hover
 * popup on the "barButtonItem4" bar link, and disposal. Quote-view MDI children are reached
 * through IQuoteViewOperate: chart toggling and invest-log reloads go to the active child, while
 * goods changes go to every child. Modal dialogs get a change handler only while they are open, so
 * edits made in them reach the quote views straight away. The condition-alert window is kept in
 * ConditionVigilance. The alarm handlers are attached only after that window has been created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.PlusView;

using Zalrilia.Apis.QuoteScout;

using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.InvestLog;

using PlusManager = Zalrilia.Apis.PlusView.PlusManager;

namespace Zalrilia.Apis.Windows
{
   public partial class MainForm : Form
    {
       #region 菜单事件
       private void barABFS_ItemClick(object sender, ItemClickEventArgs e)
       {
                // PlusManager builds the AB quote view and ShowMdi places it inside this form as
                // an MDI child.
                AHQuoteViewFrom fr = PlusManager.OpenABQuoteView();
                ShowMdi(fr);
       }
       /// <summary>
       /// The chart is hidden when barDrawOnOff is checked and shown when it is unchecked. With no
       /// active quote view, nothing changes.
       /// </summary>
       private void barDrawOnOff_ItemClick(object sender, ItemClickEventArgs e)
       {
           IQuoteViewOperate cursform = this.ActiveMdiChild as IQuoteViewOperate;
           if (this.barDrawOnOff.Checked)
           {
             if (cursform != null)
               {
                   cursform.SetChartDisplayState(false);
               }
            }
            else
            {
                if (cursform != null)
                {
                    cursform.SetChartDisplayState(true);
                }
            }
       }
       private void barInvestLog_ItemClick(object sender, ItemClickEventArgs e)
       {
           if (this.ActiveMdiChild is IQuoteViewOperate)
           {
               IQuoteViewOperate cursform = (IQuoteViewOperate)this.ActiveMdiChild;
           }
           InvestLogFrom newinvestForm = InvestManages.OpenInvestLogForm();

           // The handler is attached just before the modal ShowDialog call and removed after it
           // returns, so investChange reloads the quote view only while the dialog is open.
           newinvestForm.investChange += new EventHandler(form_investChange);
           newinvestForm.ShowDialog();
           newinvestForm.investChange -= new EventHandler(form_investChange);
         
       }
       /// <summary>
       /// Only the active MDI child reloads its invest log, and only when it is a quote view. Other
       /// open quote views are left as they are.
       /// </summary>
       void form_investChange(object sender, EventArgs e)
       {
           if (this.ActiveMdiChild is IQuoteViewOperate)
           {
               IQuoteViewOperate cursform = (IQuoteViewOperate)this.ActiveMdiChild;
               cursform.RepeatLoadInvestLog(); 
           }
       }
       private void barMainWatch_ItemClick(object sender, ItemClickEventArgs e)
       {

       }
       //响铃事件
       void QuoteScoutOption_AlarmEvent(object sender, AlarmArg e)
       {
           if (QuoteScoutOption.IsStartAlarm)
           {
               if (ConditionVigilance == null) {return;}
               Invoke(new MethodInvoker(QuoteScoutOption.PlayMusic));


               if (WindowState != FormWindowState.Minimized)
               {
                   Invoke(new MethodInvoker(ShowConditionVigilance));
               }

           }

       }
       /// <summary>
       /// A minimized alert window is restored to Normal before it is made visible. Otherwise it is
       /// only made visible, keeping its current size and state.
       /// </summary>
       private void ShowConditionVigilance()
       {
           if (ConditionVigilance.WindowState == System.Windows.Forms.FormWindowState.Minimized)
           {
               ConditionVigilance.WindowState = System.Windows.Forms.FormWindowState.Normal;
               ConditionVigilance.Visible = true;
           }
           else
           {
               ConditionVigilance.Visible = true;
           }
       }
       //闪烁事件
       void QuoteScoutOption_PlayNotify(object sender, EventArgs e)
       {
           // The condition button shows image 3 while alarms are on. When they are off it shows
           // image 2, and the main form is activated as well.
           if (QuoteScoutOption.IsStartAlarm)
           {
               barConditon.ImageIndex = 3;
           }
           else
           {
               barConditon.ImageIndex = 2;
               Activate();
           }
       }
       private void barConditon_ItemClick(object sender, ItemClickEventArgs e)
       {
           // The manager's flag marks the alert window as disposed, so the stale reference is
           // dropped here. Without this, Show would be called on a disposed form, which WinForms
           // rejects with an ObjectDisposedException.
           if (QuoteScontManager.IsDisposedConditionVigilance)
           {
               ConditionVigilance = null;
           }
           if (ConditionVigilance != null)
           {
               ConditionVigilance.Show();
               ConditionVigilance.Activate();
               return;
           }
           // When no alert goods are set, the message asks the user to set them, and OK opens the
           // setup dialog instead of the alert window.
           if (QuoteScoutOption.PredictVigilanceList.Count == 0)
           {
               if (MessageDialog.Show(this, "您还没有设置预警商品？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
               {
                   QuoteScontManager.OpenVigilanceSet().ShowDialog();
               }
           }
           else
           {
               if (MessageDialog.Show(this, "您确定要打开条件预警吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
               {
                   ConditionVigilance = QuoteScontManager.OpenConditionVigilance();
                   // The flag is cleared so that the next click keeps the newly created window
                   // rather than discarding it.
                   QuoteScontManager.IsDisposedConditionVigilance = false;

                   if (ConditionVigilance != null)
                   {
                       // Each handler is removed before it is added. Removing a handler that is
                       // not attached does nothing, so after any number of reopenings each handler
                       // is attached exactly once.
                       QuoteScoutOption.AlarmEvent -= new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent); ;
                       QuoteScoutOption.AlarmEvent += new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);

                       QuoteScoutOption.PlayNotify -= new EventHandler(QuoteScoutOption_PlayNotify);
                       QuoteScoutOption.PlayNotify += new EventHandler(QuoteScoutOption_PlayNotify);

                       ConditionVigilance.Show();
                       barConditon.ImageIndex = 3;
                   }
               }
           }
       }

       private void barRadar_ItemClick(object sender, ItemClickEventArgs e)
       {
       }
       //添加商品事件
       void form_AddGoodsChange(object sender, EventArgs e)
       {
           // Every quote-view MDI child is told about the change, not just the active one.
           foreach (System.Windows.Forms.Form form in this.MdiChildren)
           {
               if (form is IQuoteViewOperate)
               {
                   IQuoteViewOperate quoteviewform = (IQuoteViewOperate)form;
                   if (quoteviewform != null)
                   {
                       quoteviewform.AddgoodsChange();
                   }
               }
           }
       }
       //添加商品
       private void btAddGoods_ItemClick(object sender, ItemClickEventArgs e)
       {
           AddGoodsManageForm newaddgoodsform = AddGoodsToViewManager.OpenAddGoodsManage();
           // Same pattern as the invest log: the handler lives only for the time the modal dialog
           // is open.
           newaddgoodsform.AddGoodsChange += new EventHandler(form_AddGoodsChange);
           newaddgoodsform.ShowDialog();
           newaddgoodsform.AddGoodsChange -= new EventHandler(form_AddGoodsChange);
       }
       #endregion
      
        #region 网络消亡时窗体
       /// <summary>
       /// Hovering the link named "barButtonItem4" opens one of two popups. When IsEnadble is false
       /// it shows the re-login form; otherwise it shows the timed-out quote links form. Each popup
       /// is created once, brought back while it is alive, and rebuilt once it has been disposed.
       /// </summary>
       private void barManager1_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {//显示网络消亡时窗体
            if (!IsEnadble)
            {
            if (e.Link != null)
            {
                if (e.Link.Item.Name.Equals("barButtonItem4"))
                {
                    if (
                       reLoginForm == null
                        )
                    {//一次打开
                        reLoginForm = new ReLoginFrom();
                        reLoginForm.StartPosition = FormStartPosition.Manual;

                        // Worked example: link at (600, 5), form height 700, popup height 150
                        // gives x = 600 - 230 = 370 and y = 5 + 700 - 70 - 150 = 485.
                        // PointToScreen then turns this point into screen coordinates.
                        int x = e.Link.Bounds.Location.X - 230;
                        int y = e.Link.Bounds.Location.Y + this.Height - 70 - reLoginForm.Height;
                        System.Drawing.Point p = new Point(x, y);
                        p = this.PointToScreen(p);
                        reLoginForm.Location = p;

                        reLoginForm.Visible = true;
                        reLoginForm.Show();
                    }
                    else
                    {
                        // While the re-login form has a request in flight, hovering leaves it
                        // untouched.
                        if (!reLoginForm.IsSendedRequest)
                        {//没在发送行情请求
                            if (!reLoginForm.IsDisposed)
                            {//窗体没有消亡
                                reLoginForm.Visible = true;
                                reLoginForm.WindowState = FormWindowState.Normal;
                                reLoginForm.Activate();
                                reLoginForm.Show();
                            }
                            else
                            {//窗体消亡
                                // A closed form is disposed and cannot be shown again, so a new
                                // one is built and placed using the same offsets.
                                reLoginForm = new ReLoginFrom();
                                reLoginForm.StartPosition = FormStartPosition.Manual;

                                int x = e.Link.Bounds.Location.X - 230;
                                int y = e.Link.Bounds.Location.Y + this.Height - 70 - reLoginForm.Height;
                                System.Drawing.Point p = new Point(x, y);
                                p = this.PointToScreen(p);
                                reLoginForm.Location = p;
                                reLoginForm.Visible = true;
                                reLoginForm.Show();
                            }
                        }
                    }
                }
            }
            }
            else
            {//1号显示消亡类型
            if (e.Link != null)
            {
                if (e.Link.Item.Name.Equals("barButtonItem4"))
                {
                    // The timeout popup appears only when there is at least one entry in
                    // OutTimeQuoteLinker.
                    if (CommBiz.LinkerManager.OutTimeQuoteLinker.Count <= 0)
                        return;

                    if (
                       linkOutTimeForm == null
                        )
                    {
                        linkOutTimeForm = new QuoteLinkOutTimeForm();
                        linkOutTimeForm.StartPosition = FormStartPosition.Manual;
                        #region 设置linkOutTimeForm的显示位置
                        // This popup uses offsets of 225 and 60, where the re-login popup uses 230
                        // and 70.
                        int x = e.Link.Bounds.Location.X - 225;
                        int y = e.Link.Bounds.Location.Y + this.Height - 60 - linkOutTimeForm.Height;
                        System.Drawing.Point p = new Point(x, y);
                        p = this.PointToScreen(p);
                        linkOutTimeForm.Location = p;
                        linkOutTimeForm.WindowState = FormWindowState.Normal;
                        linkOutTimeForm.Visible = true;
                        linkOutTimeForm.Show();
                        #endregion
                    }
                    else
                    {
                        //当不是first时
                        if (!linkOutTimeForm.IsDisposed)
                        {//窗体没有消亡
                            linkOutTimeForm.WindowState = FormWindowState.Normal;
                            linkOutTimeForm.Visible = true;
                            linkOutTimeForm.Activate();
                            linkOutTimeForm.Show();
                        }
                        else
                        {//窗体消亡
                            // A disposed timeout form is replaced in the same way as the re-login
                            // form.
                            linkOutTimeForm = new QuoteLinkOutTimeForm();
                            linkOutTimeForm.StartPosition = FormStartPosition.Manual;

                            int x = e.Link.Bounds.Location.X - 225;
                            int y = e.Link.Bounds.Location.Y + this.Height - 60 - linkOutTimeForm.Height;
                            System.Drawing.Point p = new Point(x, y);
                            p = this.PointToScreen(p);
                            linkOutTimeForm.Location = p;
                            linkOutTimeForm.Visible = true;
                            linkOutTimeForm.WindowState = FormWindowState.Normal;
                            linkOutTimeForm.Show();
                        }
                    }
                }
            }
            }
        }
        #endregion
       #region Dispose
       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           // UnregistEvents runs whether or not disposing is true, and before the base class
           // releases the form. The designer components are disposed only on the disposing path.
           UnregistEvents();
           base.Dispose(disposing);
       }
       #endregion
   }
}
