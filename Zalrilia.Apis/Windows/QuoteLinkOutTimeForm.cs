using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;

namespace Zalrilia.Apis.Windows
{
    ///<summary>
    ///连接超时的行情服务器列表
    ///</summary>
    public class QuoteLinkOutTimeForm : Form
    {
        private Container components;
        private Label label1;
        private ListBox lstLinker;
        private Timer timer1;

        public QuoteLinkOutTimeForm()
        {
            InitializeComponent();
            LoadOutTimeLinker();
        }

        /// <summary>
        /// 读取超时的行情连接; 全部恢复后关闭
        /// </summary>
        private void LoadOutTimeLinker()
        {
            lstLinker.BeginUpdate();
            lstLinker.Items.Clear();
            // Held for the whole enumeration so that code locking the same object cannot change
            // the collection mid-loop.
            lock (LinkerManager.OutTimeQuoteLinker)
            {
                foreach (KeyValuePair<int, string> pair in LinkerManager.OutTimeQuoteLinker)
                {
                    lstLinker.Items.Add(pair.Value);
                }
            }
            lstLinker.EndUpdate();
            // Only a shown form closes itself. The constructor also calls this, so an empty list
            // there leaves the form open, and the 1-second timer closes it once it is visible.
            if (lstLinker.Items.Count == 0 && Visible)
            {
                Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            LoadOutTimeLinker();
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
            this.lstLinker = new ListBox();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "以下行情服务器连接超时:";
            this.lstLinker.Location = new Point(8, 28);
            this.lstLinker.Name = "lstLinker";
            this.lstLinker.Size = new Size(204, 76);
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(220, 112);
            this.Controls.Add(this.lstLinker);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "QuoteLinkOutTimeForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Text = "行情连接";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
