/*
 * Lists alarms raised by QuoteScoutOption, newest first, with buttons to edit the conditions or
 * stop alerting. When the user closes the window it is only hidden, so it keeps receiving alarms.
 * It is disposed through QuoteScontManager.ClearConditionVigilance, and disposal unhooks the alarm
 * event and sets the manager's flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.QuoteScout.DataModel;

namespace Zalrilia.Apis.QuoteScout
{
    ///<summary>
    ///条件预警窗体: 列出报警; 关闭时隐藏, 预警继续; 停止预警时关闭
    ///</summary>
    public class ConditionVigilanceForm : Form
    {
        private Container components;
        private ListView lvAlarm;
        private ColumnHeader colTime;
        private ColumnHeader colGoods;
        private ColumnHeader colPrice;
        private ColumnHeader colMessage;
        private Button btnSet;
        private Button btnStop;

        public ConditionVigilanceForm()
        {
            InitializeComponent();
            QuoteScoutOption.AlarmEvent += new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);
        }

        private void QuoteScoutOption_AlarmEvent(object sender, AlarmArg e)
        {
            // Alarms are raised on the thread that delivered the quote. When the handle exists,
            // the handler reposts itself to the UI thread without waiting.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent), sender, e);
                return;
            }
            ListViewItem item = new ListViewItem(e.Time.ToString("HH:mm:ss"));
            item.SubItems.Add(e.Vigilance.ToString());
            item.SubItems.Add(e.Price.ToString());
            item.SubItems.Add(e.Message);
            // Index 0 puts the newest alarm on top.
            lvAlarm.Items.Insert(0, item);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            QuoteScontManager.OpenVigilanceSet().ShowDialog(this);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // This switches alarms off and also disposes this very form.
            QuoteScontManager.ClearConditionVigilance();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Closed by the user, the window is only hidden; alarms bring it back.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form and its AlarmEvent handler alive. Other close reasons,
                // such as application exit, go ahead.
                e.Cancel = true;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Without this, the static event would still call into the disposed form.
            QuoteScoutOption.AlarmEvent -= new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);
            QuoteScontManager.IsDisposedConditionVigilance = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lvAlarm = new ListView();
            this.colTime = new ColumnHeader();
            this.colGoods = new ColumnHeader();
            this.colPrice = new ColumnHeader();
            this.colMessage = new ColumnHeader();
            this.btnSet = new Button();
            this.btnStop = new Button();
            this.SuspendLayout();
            this.colTime.Text = "时间";
            this.colTime.Width = 70;
            this.colGoods.Text = "商品";
            this.colGoods.Width = 90;
            this.colPrice.Text = "价格";
            this.colPrice.Width = 70;
            this.colMessage.Text = "预警";
            this.colMessage.Width = 220;
            this.lvAlarm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvAlarm.Columns.AddRange(new ColumnHeader[] { this.colTime, this.colGoods, this.colPrice, this.colMessage });
            this.lvAlarm.FullRowSelect = true;
            this.lvAlarm.Location = new Point(8, 8);
            this.lvAlarm.Name = "lvAlarm";
            this.lvAlarm.Size = new Size(464, 210);
            this.lvAlarm.View = View.Details;
            this.btnSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSet.Location = new Point(316, 226);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(75, 23);
            this.btnSet.Text = "预警设置";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnStop.Location = new Point(397, 226);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.Text = "停止预警";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 257);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.lvAlarm);
            this.Name = "ConditionVigilanceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "条件预警";
            this.ResumeLayout(false);
        }
    }
}
