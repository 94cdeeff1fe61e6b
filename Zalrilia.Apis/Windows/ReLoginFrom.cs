using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;

namespace Zalrilia.Apis.Windows
{
    ///<summary>
    ///行情连接超时后的重新登录倒计时
    ///</summary>
    public class ReLoginFrom : Form
    {
        /// <summary>
        /// 倒计时的秒数
        /// </summary>
        private const int CountSeconds = 30;

        private Container components;
        private Label label1;
        private Label lblCount;
        private Button btnReLogin;
        private Timer timer1;

        /// <summary>
        /// 剩余秒数
        /// </summary>
        private int m_Count = CountSeconds;

        /// <summary>
        /// Once set, it is never cleared here; ReSetTime leaves it unchanged, so the button stays
        /// disabled after a reset.
        /// </summary>
        private bool m_IsSendedRequest = false;

        /// <summary>
        /// 倒计时开始
        /// </summary>
        public ReLoginFrom()
        {
            InitializeComponent();
            ShowCount();
            timer1.Enabled = true;
        }

        /// <summary>
        /// 是否已经发出重新登录请求
        /// </summary>
        public bool IsSendedRequest
        {
            get { return m_IsSendedRequest; }
            set { m_IsSendedRequest = value; }
        }

        /// <summary>
        /// 倒计时是否已经结束
        /// </summary>
        public bool IsCountTimeOut()
        {
            // Also true after a manual click, because SendReLogin sets the count to 0.
            return m_Count <= 0;
        }

        /// <summary>
        /// 重新开始倒计时
        /// </summary>
        public void ReSetTime()
        {
            m_Count = CountSeconds;
            ShowCount();
            timer1.Enabled = true;
        }

        /// <summary>
        /// 连接已恢复: 停止倒计时并关闭
        /// </summary>
        public void CloseCountTime()
        {
            // The timer is stopped first so that no pending tick can call SendReLogin on a closing
            // form.
            timer1.Enabled = false;
            Close();
            // A popup that was never shown is not disposed by Close.
            Dispose();
        }

        private void ShowCount()
        {
            lblCount.Text = m_Count > 0 ? m_Count + " 秒后重新登录" : "已重新登录, 等待行情连接恢复";
            btnReLogin.Enabled = !m_IsSendedRequest;
        }

        /// <summary>
        /// 发出重新登录请求
        /// </summary>
        private void SendReLogin()
        {
            // Zeroing the count makes IsCountTimeOut true and switches the label to the waiting
            // text, for both a timeout and a click.
            m_Count = 0;
            timer1.Enabled = false;
            m_IsSendedRequest = true;
            LinkerManager.ReLogin();
            ShowCount();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // At one tick per second, starting from 30, the 30th tick reaches 0 and sends the
            // request, about 30 s after the countdown starts.
            m_Count--;
            if (m_Count <= 0)
            {
                SendReLogin();
                return;
            }
            ShowCount();
        }

        private void btnReLogin_Click(object sender, EventArgs e)
        {
            SendReLogin();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.lblCount = new Label();
            this.btnReLogin = new Button();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "行情连接超时!";
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(12, 40);
            this.lblCount.Name = "lblCount";
            this.btnReLogin.Location = new Point(140, 70);
            this.btnReLogin.Name = "btnReLogin";
            this.btnReLogin.Size = new Size(75, 23);
            this.btnReLogin.Text = "立即登录";
            this.btnReLogin.UseVisualStyleBackColor = true;
            this.btnReLogin.Click += new EventHandler(this.btnReLogin_Click);
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(227, 105);
            this.Controls.Add(this.btnReLogin);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReLoginFrom";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Text = "重新登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
