/*
 * Handles the main window's toolbar and menu commands, the alarm and notice pop-ups, and a global
 * hotkey that hides and restores the application. Print preview saves an image of the active MDI
 * child to a temporary file and holds it in printImage, which document_PrintPage draws for each
 * page; the image is then released and the file deleted. Most other commands fetch a form from a
 * manager class and pass it to ShowMdi, or show it as a modal dialog and listen to its change
 * event only while the dialog is open. Activated registers hotkey ID 1000 and Leave removes it;
 * WndProc catches that ID and calls HidForm, which uses the isShown flag to hide or restore this
 * form, its owned forms and some outside windows. The condition-alarm window is kept in
 * ConditionVigilance and is tied to the static QuoteScoutOption events, which are detached in
 * Dispose through UnregistEvents.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.PlusView;
using Zalrilia.Apis.Printing;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.QuoteScout;
using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.QuoteView;
using Zalrilia.Apis.Users;
namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 打印预览
        /// </summary>
        private void miPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Preview needs an MDI child to capture, so the command does nothing when no child is
            // active.
            if (ActiveMdiChild != null)
            {
                string tempDirctory = Path.GetTempPath();
                // The binary form of the server time makes the name unique per call, so two
                // previews of the same child do not reuse one temporary file.
                string fileName = Path.Combine(tempDirctory, "~" + ActiveMdiChild.Text + ApplicationParamater.ServerTimeNow.ToBinary() + ".bmp");
                SaveActiveMdiChildImage(fileName);
                // Image.FromFile keeps the file locked until the image is disposed, so printImage
                // must be disposed before File.Delete at the end of this method.
                printImage = Image.FromFile(fileName);
                PrintDocument document = new PrintDocument();
                document.DocumentName = fileName;
                // PaperSize takes hundredths of an inch, so 827 by 1169 is 8.27 by 11.69 inches,
                // the A4 size; Landscape then turns it on its side.
                document.DefaultPageSettings.PaperSize = new PaperSize("LockA4", 827, 1169);
                document.DefaultPageSettings.Landscape = true;
                document.PrintPage += new PrintPageEventHandler(document_PrintPage);
                try
                {
                    // The preview runs while printImage is still loaded, because
                    // document_PrintPage reads that field each time a page is rendered.
                    PrintManager.Preview(document);
                }
                catch (Exception ex)
                {
                    // An error from the preview is only shown to the user, and the cleanup below
                    // still runs.
                    MessageDialog.Show(this, ex.Message);
                }
                barPrint.Visible = false;
                printImage.Dispose();
                printImage = null;
                File.Delete(fileName);
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // printImage is null outside a preview, so a page raised at any other time is left
            // blank.
            if (printImage != null)
            {
                // Mono reports no printable area: the page's bounds then, which are given as the
                // page lies, so they are not swapped.
                RectangleF printerRect = e.PageSettings.PrintableArea.IsEmpty ? e.PageBounds : e.PageSettings.PrintableArea;
                // A non-empty PrintableArea is given in portrait orientation, so in landscape its
                // width and height are swapped when the image is drawn.
                if (e.PageSettings.Landscape && !e.PageSettings.PrintableArea.IsEmpty)
                {
                    // Example: a printable area of 800 wide and 1100 high in landscape draws the
                    // image 1100 wide and 800 high.
                    e.Graphics.DrawImage(printImage, printerRect.X, printerRect.Y, printerRect.Height, printerRect.Width);
                }
                else
                {
                    e.Graphics.DrawImage(printImage, printerRect.X, printerRect.Y, printerRect.Width, printerRect.Height);
                }
            }
        }

        /// <summary>
        /// 港股数据蒸馏
        /// </summary>
        private void barHKStockDataDistll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form comes from DataOperateManager, and ShowMdi hosts it inside this window.
            QuoteDataDistillFrom form = DataOperateManager.OpenHKStockDataDistill();
            ShowMdi(form);
        }
        /// <summary>
        /// 内地数据蒸馏
        /// </summary>
        private void btnDomesticDistll_ItemClick(object sender, ItemClickEventArgs e)
        {
            QuoteDataDistillFrom form = DataOperateManager.OpenDomesticDataDistill();
            ShowMdi(form);
        }

        #region AH溢价 AH分时

        /// <summary>
        /// AH溢价
        /// </summary>
        private void barAHYJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            AHStockBalanceFrom form = PlusManager.OpenAHStockFrom();
            ShowMdi(form);
        }
        /// <summary>
        /// AH分时
        /// </summary>
        private void barAHFS_ItemClick(object sender, ItemClickEventArgs e)
        {
            AHQuoteViewFrom form = PlusManager.OpenQuoteView();
            ShowMdi(form);
        }
        #endregion

        #region 定时器


        /// <summary>
        /// On every tick this makes the quote status bar visible, whatever the method's name says.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            HideCacheBar();
        }

        private void HideCacheBar()
        {
            quoteStaticBar1.Visible = true;
        }

        #endregion

        #region AB溢价，AB分时

        /// <summary>
        /// AB溢价
        /// </summary>
        private void barABYJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            ABStockBalanceFrom form = PlusManager.OpenABStockFrom();
            ShowMdi(form);
        }

        /// <summary>
        /// AB分时
        /// </summary>
        private void barABFS_ItemClick(object sender, ItemClickEventArgs e)
        {
            AHQuoteViewFrom form = PlusManager.OpenABQuoteView();
            ShowMdi(form);
        }

        #endregion

        #region 按钮

        /// <summary>
        /// 绘图
        /// </summary>
        private void barDrawOnOff_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cast gives null when the active child does not implement IQuoteViewOperate or no
            // child is open; both branches then do nothing.
            IQuoteViewOperate clientForm = ActiveMdiChild as IQuoteViewOperate;

            // The state passed to the chart is the opposite of barDrawOnOff.Checked as read here:
            // true gives false, and false gives true.
            if (barDrawOnOff.Checked)
            {
                if (clientForm != null)
                {
                    clientForm.SetChartDisplayState(false);
                }
            }
            else
            {
                if (clientForm != null)
                {
                    clientForm.SetChartDisplayState(true);
                }
            }
        }
        /// <summary>
        /// 投资日志
        /// </summary>
        private void barInvestLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            InvestLogFrom form = InvestManages.OpenInvestLogForm();
            // The handler is attached just before the modal dialog opens and detached after
            // ShowDialog returns, so it only listens while the dialog is open. A new delegate with
            // the same target and method counts as equal, which lets the -= remove the one added
            // here.
            form.investChange += new EventHandler(form_investChange);
            form.Owner = this;
            form.ShowInTaskbar = false;
            form.ShowDialog(this);
            form.investChange -= new EventHandler(form_investChange);
        }

        /// <summary>
        /// Only the active MDI child reloads its investment log. form_AddGoodsChange, by contrast,
        /// notifies every child.
        /// </summary>
        void form_investChange(object sender, EventArgs e)
        {
            if (ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate quoteViewOperate = (IQuoteViewOperate)ActiveMdiChild;
                quoteViewOperate.RepeatLoadInvestLog();
            }
        }

        /// <summary>
        /// 主界面关注
        /// </summary>
        private void barMainWatch_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// 条件预警报警
        /// </summary>
        void QuoteScoutOption_AlarmEvent(object sender, AlarmArg e)
        {
            // The alarm sounds only when alarms are enabled and a condition-alarm window exists.
            // Invoke runs the work on the UI thread and blocks the thread that raised the event
            // until that work finishes.
            if (QuoteScoutOption.IsStartAlarm && ConditionVigilance != null)
            {
                this.Invoke(new MethodInvoker(QuoteScoutOption.PlayMusic));
              
                // The alarm window is brought up only when the main form is not minimized; the
                // sound plays in either case.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.Invoke(new MethodInvoker(ShowConditionVigilance));
                }
            }
        }

        /// <summary>
        /// A minimized alarm window is restored to Normal before it is made visible, so it appears
        /// at full size rather than staying in the taskbar.
        /// </summary>
        private void ShowConditionVigilance()
        {
            if (ConditionVigilance.WindowState != FormWindowState.Minimized)
            {
                ConditionVigilance.Visible = true;
            }
            else
            {
                ConditionVigilance.WindowState = FormWindowState.Normal;
                ConditionVigilance.Visible = true;
            }
        }

        /// <summary>
        /// 条件预警开启闪烁
        /// </summary>
        void QuoteScoutOption_PlayNotify(object sender, EventArgs e)
        {

            // Image index 3 marks running alarms and 2 marks stopped ones, the same index
            // barConditon_ItemClick sets when it opens the window.
            if (QuoteScoutOption.IsStartAlarm)
            {
                barConditon.ImageIndex = 3;
            }
            else
            {
                barConditon.ImageIndex = 2;
                // The main window is brought to the front only when alarms are stopped.
                this.Activate();
            }
        }

        /// <summary>
        /// 条件预警窗体
        /// </summary>
        private void barConditon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The manager's flag reports that the alarm window has been disposed, so the stale
            // reference is dropped and a new window is built below.
            if (QuoteScontManager.IsDisposedConditionVigilance)
            {
                ConditionVigilance = null;
            }
            if (ConditionVigilance != null)
            {
                ConditionVigilance.Show();
                ConditionVigilance.Activate();
            }
            else if (QuoteScoutOption.PredictVigilanceList.Count == 0)
            {
                if (MessageDialog.Show(this, "您还没有设置预警商品？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    QuoteScontManager.OpenVigilanceSet().ShowDialog(this);
                }
            }
            else
            {
                if (MessageDialog.Show(this, "您确定要打开条件预警吗？", "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The flag is cleared once a new window is built, so the next click reuses
                    // this window until the manager marks it disposed again.
                    ConditionVigilance = QuoteScontManager.OpenConditionVigilance();
                    QuoteScontManager.IsDisposedConditionVigilance = false;
                    if (ConditionVigilance != null)
                    {
                        // Removing each handler before adding it keeps exactly one subscription on
                        // the static events, however often the window is reopened.
                        QuoteScoutOption.AlarmEvent -= new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);
                        QuoteScoutOption.AlarmEvent += new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);

                        QuoteScoutOption.PlayNotify -= new EventHandler(QuoteScoutOption_PlayNotify);
                        QuoteScoutOption.PlayNotify += new EventHandler(QuoteScoutOption_PlayNotify);
                        ConditionVigilance.Show();
                        barConditon.ImageIndex = 3;
                    }
                }
            }
        }

        /// <summary>
        /// 扫雷
        /// </summary>
        private void barRadar_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void form_AddGoodsChange(object sender, EventArgs e)
        {
            // Every MDI child that implements IQuoteViewOperate is told that the goods list
            // changed; other children are skipped.
            foreach (System.Windows.Forms.Form form in this.MdiChildren)
            {
                if (form is IQuoteViewOperate)
                {
                    IQuoteViewOperate quoteViewOperate = (IQuoteViewOperate)form;
                    if (quoteViewOperate != null)
                    {
                        quoteViewOperate.AddgoodsChange();
                    }
                }
            }
        }

        /// <summary>
        /// 添加新的看盘界面
        /// </summary>
        private void btAddGoods_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddGoodsManageForm addGoodsForm = AddGoodsToViewManager.OpenAddGoodsManage();

            // Same pattern as the investment log: the handler is attached only while the modal
            // dialog is open.
            addGoodsForm.AddGoodsChange += new EventHandler(form_AddGoodsChange);
            addGoodsForm.ShowDialog(this);
            addGoodsForm.AddGoodsChange -= new EventHandler(form_AddGoodsChange);
        }
        /// <summary>
        /// 控制重重窗体的显示链接按钮右键文字后会调用
        /// </summary>
        private void barManager1_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {
            // This runs whenever the highlighted bar link changes, and it only acts when the link
            // is barButtonItem4. IsEnadble chooses the pop-up: false shows the re-login form, true
            // shows the list of timed-out quote links.
            if (IsEnadble == false)
            {
                if (e.Link != null && e.Link.Item.Name.Equals("barButtonItem4"))
                {
                    if (reLoginForm == null)
                    {
                        reLoginForm = new ReLoginFrom();
                        reLoginForm.StartPosition = FormStartPosition.Manual;
                        // The pop-up sits 230 pixels left of the link, with its bottom edge 70
                        // pixels above a point one form-height below the link's top. Example: a
                        // link at (500, 10), a form height of 800 and a pop-up height of 150 give
                        // (270, 590) before conversion to screen coordinates.
                        Point point = new Point(e.Link.Bounds.Location.X - 230, e.Link.Bounds.Location.Y + this.Height - 70 - reLoginForm.Height);
                        point = this.PointToScreen(point);
                        reLoginForm.Location = point;
                        reLoginForm.Visible = true;
                        reLoginForm.Show();
                    }
                    else
                    {
                        // Once the re-login form has sent its request, hovering again leaves it as
                        // it is.
                        if (reLoginForm.IsSendedRequest != true)
                        {
                            if (reLoginForm.IsDisposed == false)
                            {
                                reLoginForm.Visible = true;
                                reLoginForm.WindowState = FormWindowState.Normal;
                                reLoginForm.Activate();
                                reLoginForm.Show();
                            }
                            else
                            {
                                // A closed form cannot be shown again, so a disposed instance is
                                // replaced and placed the same way as in the first branch; keep
                                // the two placement blocks in step.
                                reLoginForm = new ReLoginFrom();
                                reLoginForm.StartPosition = FormStartPosition.Manual;
                                Point point = new Point(e.Link.Bounds.Location.X - 230, e.Link.Bounds.Location.Y + this.Height - 70 - reLoginForm.Height);
                                point = this.PointToScreen(point);
                                reLoginForm.Location = point;
                                reLoginForm.Visible = true;
                                reLoginForm.Show();
                            }
                        }
                    }


                }
            }
            else
            {
                if (e.Link != null && e.Link.Item.Name.Equals("barButtonItem4"))
                {
                    // The timed-out links pop-up opens only when at least one quote link has timed
                    // out.
                    if (LinkerManager.OutTimeQuoteLinker.Count > 0)
                    {
                        if (linkOutTimeForm == null)
                        {
                            linkOutTimeForm = new QuoteLinkOutTimeForm();
                            linkOutTimeForm.StartPosition = FormStartPosition.Manual;
                            // Same placement rule as the re-login form, but with offsets of 225
                            // and 60.
                            Point point = new Point(e.Link.Bounds.Location.X - 225, e.Link.Bounds.Location.Y + this.Height - 60 - linkOutTimeForm.Height);
                            point = this.PointToScreen(point);
                            linkOutTimeForm.Location = point;
                            linkOutTimeForm.WindowState = FormWindowState.Normal;
                            linkOutTimeForm.Visible = true;
                            linkOutTimeForm.Show();
                        }
                        else
                        {
                            if (linkOutTimeForm.IsDisposed == false)
                            {
                                linkOutTimeForm.WindowState = FormWindowState.Normal;
                                linkOutTimeForm.Visible = true;
                                linkOutTimeForm.Activate();
                                linkOutTimeForm.Show();
                            }
                            else
                            {
                                linkOutTimeForm = new QuoteLinkOutTimeForm();
                                linkOutTimeForm.StartPosition = FormStartPosition.Manual;
                                Point point = new Point(e.Link.Bounds.Location.X - 225, e.Link.Bounds.Location.Y + this.Height - 60 - linkOutTimeForm.Height);
                                point = this.PointToScreen(point);
                                linkOutTimeForm.Location = point;
                                linkOutTimeForm.Visible = true;
                                linkOutTimeForm.WindowState = FormWindowState.Normal;
                                linkOutTimeForm.Show();
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 咨讯门户
        /// </summary>
        private void barCkMyfromation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checking the item opens a new portal window each time; unchecking it closes the
            // window that was last stored in infromManager.
            if (barCkMyfromation.Checked)
            {
                string requestUrl = "";
                // A built-in fallback address is used when no portal root is configured.
                if (ApplicationParamater.MyInfromationRoot == null)
                {
                    requestUrl = "http://www.info-portal.example/";
                }
                else
                {
                    requestUrl = ApplicationParamater.MyInfromationRoot.ToString();
                }
                // A root whose string form is empty cannot be used, so the check mark is cleared
                // and nothing opens.
                if (string.IsNullOrEmpty(requestUrl))
                {
                    this.barCkMyfromation.Checked = false;
                    return;
                }

                // The path is appended straight after the root, so the root must end with a slash.
                // The query carries the user group code and the selected user's login name.
                string portalUrl = string.Format(requestUrl + "newsprop/Default.aspx?GroupID={0}&LoginName={1}", PremissionHelper.UserGroupCode.ToString(), UserManager.Users.Selected.UserName);

                string filePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Zalrilia.Apis.Properties.Settings.Default.DefaultPage);
                string errorPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Zalrilia.Apis.Properties.Settings.Default.ErrorPage);
                // The window is built with the local default page from the startup folder. It is
                // shown first and then given the portal address, with the local error page as the
                // second argument.
                infromManager = new Zalrilia.Apis.InformationNotify.InformManagerFrom(filePath);
                infromManager.Icon = ApplicationParamater.NominalInfo.ApplicationIcon;
                infromManager.ShowIcon = true;
                // The close handler is removed before it is added, so the window has one
                // subscription.
                infromManager.ClosedNotify -= new EventHandler(infromManager_ClosedNotify);
                infromManager.ClosedNotify += new EventHandler(infromManager_ClosedNotify);
                infromManager.BringToFront();
                infromManager.Owner = this;

                infromManager.Show();

                infromManager.SetUrl(portalUrl, errorPath);
            }
            else
            {
                if (infromManager != null)
                {
                    infromManager.Close();
                }
            }
        }
       
        #endregion

        #region 窗体显示与隐藏的注册与反注册

        /// <summary>
        /// 当程序启动后的监听消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            int messageCode = m.Msg;  //操作码
            if (messageCode == 0x0312)   //热键消息
            {
                // ID 1000 is the same ID that MainForm_Activated registers and MainForm_Leave
                // unregisters.
                int hotkeyID = m.WParam.ToInt32(); //这个参数就是热键的ID
                if (hotkeyID == 1000)
                {
                    // WndProc already runs on the UI thread, so Invoke here runs HidForm at once.
                    this.Invoke(new MethodInvoker(HidForm));
                }
            }
            // Every message, the hotkey included, still goes on to the base handler.
            base.WndProc(ref m);
        }

        private void HidForm()
        {
            //进入此方法说明按下了快捷键
            //当前程序处在显示状态影藏程序窗体
            this.Visible = !this.Visible;
            // isShown true means the program is shown. Windows owned by this form are hidden or
            // restored with it.
            if (isShown == true)
            {
                // Forms owned by this window are hidden along with it, and so are the outside
                // windows handled in HideOrShowWindows. isShown, not Visible, decides which way
                // the toggle goes.
                foreach (System.Windows.Forms.Form childForm in System.Windows.Forms.Application.OpenForms)
                {
                    if (childForm.Owner == this)
                    {
                        childForm.Hide();
                    }
                }
                HideOrShowWindows(0);
                this.Visible = false;
                isShown = false;
            }
            else
            {
                this.Visible = true;
                // On restore, each owned form is brought forward and un-minimized so that it comes
                // back at its normal size.
                foreach (System.Windows.Forms.Form childForm in System.Windows.Forms.Application.OpenForms)
                {
                    if (childForm.Owner == this)
                    {
                        childForm.BringToFront();
                        childForm.WindowState = FormWindowState.Normal;
                        childForm.Show();
                    }
                }
                // The values 0 and 1 go straight to the Win32 ShowWindow call, where 0 hides a
                // window and 1 shows it normally.
                HideOrShowWindows(1);
                isShown = true;
            }

        }

        /// <summary>
        /// 把计算器的窗体隐藏/显示
        /// </summary>
        /// <param name="showCommand"></param>
        private void HideOrShowWindows(int showCommand)
        {

            // FindWindow returns only the first top-level window that matches the class or exact
            // title, or IntPtr.Zero when none does. A window that is missing is simply skipped.
            IntPtr calculator = CommonControl.NativeMethod.FindWindow("SciCalc", null);
            if (calculator != IntPtr.Zero)
            {
                CommonControl.NativeMethod.ShowWindow(calculator, (uint)showCommand);
            }
            IntPtr formulaManager = CommonControl.NativeMethod.FindWindow(null, "公式管理器");
            if (formulaManager != IntPtr.Zero)
            {
                CommonControl.NativeMethod.ShowWindow(formulaManager, (uint)showCommand);
            }
            IntPtr formulaEditor = CommonControl.NativeMethod.FindWindow(null, "公式编辑平台");
            if (formulaEditor != IntPtr.Zero)
            {
                CommonControl.NativeMethod.ShowWindow(formulaEditor, (uint)showCommand);
            }
            IntPtr controlPanel = CommonControl.NativeMethod.FindWindow(null, "Control Panel");

            if (controlPanel != IntPtr.Zero)
            {
                CommonControl.NativeMethod.ShowWindow(controlPanel, (uint)showCommand);
            }
        }

        /// <summary>
        /// 注销快捷键
        /// </summary>
        private void MainForm_Leave(object sender, EventArgs e)
        {
            // The hotkey is released when the form loses focus, so the key combination stops
            // reaching this window until it is activated again.
            CommonControl.HotKey.UnregisterHotKey(this.Handle, 1000);
        }
        /// <summary>
        /// 注册快捷键
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // RegisterHotKey needs a window handle, so registration waits until the handle exists.
            if (this.IsHandleCreated)
            {
                KeyModifiers modifiers = (KeyModifiers)ApplicationOptions.Default.KeyModifiers;
                Keys key = (Keys)ApplicationOptions.Default.MainPress;
                // Unset options fall back to a default. Example: stored values of 0 for both
                // modifiers and key register Ctrl+F1.
                if (modifiers == KeyModifiers.None)
                {
                    modifiers = KeyModifiers.Control;
                }
                if (key == Keys.None)
                {
                    key = Keys.F1;
                }
                CommonControl.HotKey.RegisterHotKey(this.Handle, 1000, modifiers, key);
            }
        }

        #endregion

        #region 退出程序

        /// <summary>
        /// 当用户直接退出的时候取消预警事件的注册
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // UnregistEvents runs on every Dispose call, whether or not disposing is true, and
            // before base.Dispose tears down the form.
            UnregistEvents();
            base.Dispose(disposing);
        }
        #endregion

    }
}
