/*
 * Lets the signed-in user change their password on the trading server, then repeats the change on
 * a temporary backup link when UserManager.PasswordServer is set. SendModifPassWord checks the
 * three fields, saves the user name and both passwords in fields, sends the request and starts a
 * 20 s timer. LinkerManager events arrive on the link's thread and are marshalled to the form's
 * thread. A trading-server reply either closes the form or opens the temporary link: its Connected
 * event runs Login, its TempResponse event sends the backup change, and the backup reply closes
 * the form. A 30 s timer abandons the backup sync, and Dispose removes the form's LinkerManager
 * handlers and closes the temporary link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    ///<summary>
    ///修改密码框
    ///</summary>
    public class PasswordEditForm : Form
    {
        /// <summary>
        /// Owns the two timers, so disposing it in Dispose frees them with the form.
        /// </summary>
        private Container components;

        private Label label1;
        private Label label2;
        private Label label3;
        private Button btnModify;
        private Button btnCancel;

        private PasswordEdit txtOldPassWord;
        private PasswordEdit txtNewPassWord;
        private PasswordEdit txtCheckPassWord;

        /// <summary>
        /// timer1 bounds the wait for the trading server's reply, timer2 the wait for the backup
        /// sync; progressBar1 and label4 stay hidden until the backup sync starts.
        /// </summary>
        private Timer timer1;
        private Timer timer2;
        private ProgressBar progressBar1;
        private Label label4;

        /// <summary>
        /// 描述: 暂存原始 Access Server密码
        /// </summary>
        private string OldPassWord = "";
        /// <summary>
        /// Set together with OldPassWord and NewPassword only when a request is actually sent, then
        /// read by Login and ModiMainServerPassword during the backup sync.
        /// </summary>
        private string UseName = "";

        /// <summary>
        /// 描述: 暂存用户输入的新 Access Server密码
        /// </summary>
        private string NewPassword = "";
        /// <summary>
        /// Constructs the password edit form.
        /// </summary>
        public PasswordEditForm()
        {
            InitializeComponent();
            // Listens for replies from the start; the backup-link handlers are added later, only
            // when a sync begins.
            RegistEvent();
            txtOldPassWord.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Asks for focus again now that the form is loading, since a request made in the
            // constructor, before the window is visible, may not take effect.
            txtOldPassWord.Focus();
            
        }

        /// <summary>
        /// 描述: 注册主备连接事件
        /// </summary>
        private void RegistEvent()
        {
            //注册上站连接事件

            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
        }
        /// <summary>
        /// 描述: 反注册主备连接事件
        /// </summary>
        private void UnRegistEvent()
        {
            //反注册上站连接事件

            LinkerManager.Response -= new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            // Also removes the backup-link handlers, so the form's LinkerManager handlers can all
            // be dropped here.
            LinkerManager.NetEvents -= new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
            LinkerManager.TempResponse -= new EventHandler(LinkerManager_TempResponse);
        }


        /// <summary>
        /// 描述: 回应改密码请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            // Only the password-change reply, function code 38, matters here. It can come from the
            // trading server (Transaction) or from the backup link (AccessServer), and both go to
            // ResponseModify, which branches on the server type. The reply is raised on the link's
            // thread, so ResponseModify runs on the form's, where its timers and dialogs belong.
            if (e.ServerType == ServerType.Transaction || e.ServerType == ServerType.AccessServer)
            {
                if (e.FunCode == (int)AppFunction.ModifyPassword)
                {
                    if (e.ServerType == ServerType.Transaction)
                    {
                        this.BeginInvoke(new Action<ModifyPasswordState, ServerType>(ResponseModify), (ModifyPasswordState)e.Data, e.ServerType);
                        return;
                    }
                    if (e.ServerType == ServerType.AccessServer)
                    {
                        this.BeginInvoke(new Action<ModifyPasswordState, ServerType>(ResponseModify), (ModifyPasswordState)e.Data, e.ServerType);
                    }
                }
            }            
        }


        #region 主备连接
        /// <summary>
        /// 描述: 主备连接事件
        /// </summary>
        private void RegisterEvent()
        {
            LinkerManager.NetEvents += new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
            LinkerManager.TempResponse += new EventHandler(LinkerManager_TempResponse);           
        }

        /// <summary>
        /// 描述: 反注册主备连接事件
        /// </summary>
        private void UnRegisterEvent()
        {
            LinkerManager.NetEvents -= new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
            LinkerManager.TempResponse -= new EventHandler(LinkerManager_TempResponse);
        }

        /// <summary>
        /// 描述: 创建主备连接
        /// </summary>
        private void CreateTmepLink()
        {            
            timer2.Enabled = true;
            progressBar1.Visible = true;
            label4.Visible = true;
            // A retry of the sync comes here again, so its handlers are added once.
            UnRegisterEvent();
            RegisterEvent();
            // The result comes back as events: Connected on NetEvents runs Login, then
            // TempResponse sends the backup change, and the Response for AccessServer ends in
            // ResponseModify.
            LinkerManager.CreateTempAppLink(UserManager.PasswordServer);
        }

        /// <summary>
        /// 描述: 处理创建上站成功消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkerManager_TempResponse(object sender, EventArgs e)
        {
            // Invoke blocks the link's thread until the backup change request has been sent from
            // the form's thread.
            this.Invoke(new MethodInvoker(ModiMainServerPassword));
        }

        /// <summary>
        /// 描述: 改变主服务器的密码
        /// </summary>
        private void ModiMainServerPassword()
        {
            LinkerManager.ModifyTempServerPassWord(UseName, OldPassWord, NewPassword);
        }

        /// <summary>
        /// 描述: 网络连接事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkerManager_NetEvents(object sender, ClientNetEventArgs e)
        {
            // Only the temporary link matters; a failed or dropped connection does nothing here,
            // so timer2 ends the wait after 30 s.
            if (e.ServerInfo.ServerType == ServerType.AccessServer)
            {
                switch (e.ClientNetState)
                {
                    case ClientNetState.Connected:
                       
                        this.Invoke(new MethodInvoker(Login));
                        break;
                    case ClientNetState.ConnectFault:
                    case ClientNetState.ConnDisconnected:
                        break;
                    default:
                        break;
                }
            }           
        }

        /// <summary>
        /// 描述: 登录主备连接
        /// </summary>
        private void Login()
        {
            
            // Logs in with the old password saved by SendModifPassWord; the new one is sent only
            // after TempResponse. Concatenating with an empty string turns the version into text.
            LinkerManager.LoginTempApplink(UseName, OldPassWord, string.Empty + UpdateManager.UpdateInfo.Version);
        }

        /// <summary>
        /// 描述: 回应修改密码结果出来
        /// </summary>
        /// <param name="state"></param>
        /// <param name="serverType"></param>
        private void ResponseModify(ModifyPasswordState state, ServerType serverType)
        {
            // A reply of any kind cancels the 20 s timeout of the main request and the 30 s one of
            // the backup sync; a retry of the sync starts it again.
            timer1.Enabled = false;
            timer1.Stop();
            timer2.Stop();
            switch (state)
            {
                case ModifyPasswordState.ModifySuccedd:
                    // A backup success closes quietly, because the success message was already
                    // shown when the trading server replied.
                    if (serverType == ServerType.AccessServer)
                    {
                        this.Invoke(new MethodInvoker(StopTimerAndClose));
                        return;
                    }
                    // The user is told of success before the backup sync begins, so a later sync
                    // timeout reports success too.
                    MessageDialog.Show("密码修改成功，请在下次登录时使用新的密码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // With no password server configured there is nothing to sync and the form
                    // closes at once.
                    if (UserManager.PasswordServer != null)
                    {
                        this.Invoke(new MethodInvoker(CreateTmepLink));
                    }
                    else
                    {
                        //直接关闭
                        this.Invoke(new MethodInvoker(Close));
                    }
                    break;                
                // A multi-user account cannot change its password, so the form closes without
                // offering a retry.
                case ModifyPasswordState.ModifyNoUserPrivided:
                    MessageDialog.Show(this, "当前帐户为多用户类型，不允许修改密码.", "提示");
                    this.Invoke(new MethodInvoker(Close));
                    return;
                case ModifyPasswordState.ModifyFailure:
                    if (DialogResult.Yes == MessageDialog.Show(this, "修改密码失败, 请重试", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // A retry re-reads and re-checks all three fields, so edits the user made
                        // in the meantime are used. A failed backup sync is retried on the backup
                        // alone: the trading server already holds the new password.
                        this.Invoke(serverType == ServerType.AccessServer ? new MethodInvoker(CreateTmepLink) : new MethodInvoker(SendModifPassWord));
                        return;
                    }
                    this.Invoke(serverType == ServerType.AccessServer ? new MethodInvoker(StopTimerAndClose) : new MethodInvoker(Close));
                    return;
                // Any other state leaves the form open with both timers stopped and no message.
                default:
                    break;
            }
        }
        /// <summary>
        /// 描述: 停止定时器并且关闭窗体
        /// </summary>
        private void StopTimerAndClose()
        {
            // Closes the temporary link before the form, so each way out of a sync releases it.
            LinkerManager.CloseTempLinke();
            timer2.Enabled = false;
            timer2.Stop();
            progressBar1.Visible = false;
            this.Close();
        }
        #endregion


        private void btnModify_Click(object sender, EventArgs e)
        {
            SendModifPassWord();
        }

        /// <summary>
        /// 描述: 发送修改密码请求信息
        /// </summary>
        private void SendModifPassWord()
        {
            //检查输入的密码
            //原密码

            string strUserName = UserManager.Users.Selected.UserName;
            // All three fields are read before any check, so every attempt, including retries,
            // uses what the fields hold now.
            SensitiveString oldSecure = this.txtOldPassWord.GetPassword();

            SensitiveString newSecure = this.txtNewPassWord.GetPassword();
            SensitiveString checkSecure = this.txtCheckPassWord.GetPassword();

            //释放出来
            string psw = SensitiveString.ReleaseString(oldSecure,true);
            string newpsw = SensitiveString.ReleaseString(newSecure,true);
            string checkpsw = SensitiveString.ReleaseString(checkSecure, true);

            if (string.IsNullOrEmpty(psw))
            {
                MessageDialog.Show(this, "请输入原密码", "提示");
                this.txtOldPassWord.Focus();
                return;
            }
            // The old password is checked through LinkerManager before anything is sent, so a
            // wrong one never reaches the server.
            if (!LinkerManager.IsPassWord(psw))
            {
                MessageDialog.Show(this, "原密码错误，请重新输入！", "提示");
                this.txtOldPassWord.Focus();
                return;
            }
            //新密码
            if (string.IsNullOrEmpty(newpsw))
            {
                MessageDialog.Show(this, "请输入新密码", "提示");
                this.txtNewPassWord.Focus();
                return;
            }
            //检查密码
            if (string.IsNullOrEmpty(checkpsw))
            {
                MessageDialog.Show(this, "请输入确认密码", "提示");
                this.txtCheckPassWord.Focus();
                return;
            }
            // Checks run in order and stop at the first failure: old "abc", new "abc", confirm
            // "xyz" reports that new and old match, not that the confirmation differs.
            if (string.Equals(newpsw, psw))
            {
                MessageDialog.Show(this, "新旧密码一致，不能修改！", "提示");
                this.txtNewPassWord.Focus();
                return;
            }
            if (!string.Equals(newpsw, checkpsw))
            {
                MessageDialog.Show(this, "新密码与确认密码不一致", "提示");
                this.txtCheckPassWord.Focus();
                return;
            }

            //发送修改密码
            if (LinkerManager.IsEnabled())
            {
                // Saved only once every check has passed and the link is up, so the backup sync
                // repeats exactly the change that was sent.
                OldPassWord = psw;
                UseName = strUserName;
                NewPassword = newpsw;

                LinkerManager.ModifyPassword(strUserName, psw, newpsw);

                // If no reply arrives within 20 s, timer1_Tick offers a retry.
                timer1.Enabled = true;

            }
            else
            {
                MessageDialog.Show(this, "服务器已经断开，不能修改密码！", "提示");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing while a reply is pending is allowed; Dispose then removes the handlers, so a
            // late reply no longer reaches this form.
            Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            //一旦超过，不响应只提示
            timer1.Enabled = false;
            // A retry goes through SendModifPassWord again, so the fields are re-read and
            // re-checked, and a failed check sends nothing.
            if (DialogResult.Yes == MessageDialog.Show(this, "修改密码超时, 请重试", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                SendModifPassWord();
            }
        }

        /// <summary>
        /// 描述: 超时的定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled before the modal message, because a Windows Forms timer keeps ticking while
            // a dialog is open and would raise a second timeout.
            timer2.Enabled = false;
            LinkerManager.CloseTempLinke();
            MessageDialog.Show(this, "密码修改成功，请在下次登录时使用新的密码; 同步备份服务超时！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // LinkerManager keeps these handlers registered until they are removed here, so the
            // disposed form stops receiving its events. Removing a handler that was never added
            // has no effect, so both unregister calls are made whatever path the form took. A
            // backup sync cut short by closing the form leaves its temporary link, closed here.
            UnRegistEvent();
            UnRegisterEvent();
            LinkerManager.CloseTempLinke();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the three password fields, the two buttons and the hidden sync progress bar and
        /// label, and creates both timers inside components with their 20 s and 30 s intervals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.btnModify = new Button();
            this.btnCancel = new Button();
            this.txtOldPassWord = new PasswordEdit();
            this.txtNewPassWord = new PasswordEdit();
            this.txtCheckPassWord = new PasswordEdit();                      
            this.timer2 = new Timer(this.components);
            this.progressBar1 = new ProgressBar();
            this.label4 = new Label();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "旧密码:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "新密码:";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "确认密码:";
            this.btnModify.Location = new Point(76, 161);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(59, 23);
            this.btnModify.TabIndex = 4;
            this.btnModify.Text = "修改";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new EventHandler(this.btnModify_Click);
            this.btnCancel.Location = new Point(148, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtOldPassWord.BackColor = Color.Transparent;
            this.txtOldPassWord.Location = new System.Drawing.Point(77, 24);
            this.txtOldPassWord.MaxLength = 0;
            this.txtOldPassWord.Name = "txtOldPassWord";
            this.txtOldPassWord.Size = new System.Drawing.Size(131, 21);
            this.txtOldPassWord.TabIndex = 0;
            this.txtNewPassWord.BackColor = Color.Transparent;
            this.txtNewPassWord.Location = new System.Drawing.Point(78, 59);
            this.txtNewPassWord.MaxLength = 0;
            this.txtNewPassWord.Name = "txtNewPassWord";
            this.txtNewPassWord.Size = new System.Drawing.Size(130, 21);
            this.txtNewPassWord.TabIndex = 1;
            this.txtCheckPassWord.BackColor = Color.Transparent;
            this.txtCheckPassWord.Location = new System.Drawing.Point(77, 99);
            this.txtCheckPassWord.MaxLength = 0;
            this.txtCheckPassWord.Name = "txtCheckPassWord";
            this.txtCheckPassWord.Size = new System.Drawing.Size(130, 21);
            this.txtCheckPassWord.TabIndex = 2;
            this.timer2.Interval = 30000;
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            this.progressBar1.Location = new System.Drawing.Point(76, 126);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(164, 11);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 6;
            this.progressBar1.Value = 30;
            this.progressBar1.Visible = false;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(74, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(161, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "正在与备份服务同步数据....";
            this.label4.Visible = false;
            this.timer1.Interval = 20000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(252, 196);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.txtCheckPassWord);
            this.Controls.Add(this.txtNewPassWord);
            this.Controls.Add(this.txtOldPassWord);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户密码修改";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        
    }
}
