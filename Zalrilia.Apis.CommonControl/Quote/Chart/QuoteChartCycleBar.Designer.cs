using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Zalrilia.Apis.CommonControl.Quote.Chart
{
    partial class QuoteChartCycleBar
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage17 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage18 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage14 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage15 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage16 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage9 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage10 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage11 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage12 = new DevExpress.XtraTab.XtraTabPage();
            xtraTabPage13 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).BeginInit();
            xtraTabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Appearance.BackColor = System.Drawing.Color.Black;
            xtraTabControl1.Appearance.Font = new System.Drawing.Font("宋体", 9.75F);
            xtraTabControl1.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            xtraTabControl1.Appearance.Options.UseBackColor = true;
            xtraTabControl1.Appearance.Options.UseFont = true;
            xtraTabControl1.Appearance.Options.UseForeColor = true;
            xtraTabControl1.AppearancePage.Header.BackColor = System.Drawing.Color.Black;
            xtraTabControl1.AppearancePage.Header.BorderColor = System.Drawing.Color.Red;
            xtraTabControl1.AppearancePage.Header.Font = new System.Drawing.Font("宋体", 9.75F);
            xtraTabControl1.AppearancePage.Header.ForeColor = System.Drawing.Color.WhiteSmoke;
            xtraTabControl1.AppearancePage.Header.Options.UseBackColor = true;
            xtraTabControl1.AppearancePage.Header.Options.UseBorderColor = true;
            xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            xtraTabControl1.AppearancePage.Header.Options.UseForeColor = true;
            xtraTabControl1.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Black;
            xtraTabControl1.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.Red;
            xtraTabControl1.AppearancePage.HeaderActive.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            xtraTabControl1.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(2, 226, 244);
            xtraTabControl1.AppearancePage.HeaderActive.Options.UseBackColor = true;
            xtraTabControl1.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            xtraTabControl1.AppearancePage.HeaderActive.Options.UseFont = true;
            xtraTabControl1.AppearancePage.HeaderActive.Options.UseForeColor = true;
            xtraTabControl1.AppearancePage.HeaderDisabled.BackColor = System.Drawing.Color.Black;
            xtraTabControl1.AppearancePage.HeaderDisabled.BorderColor = System.Drawing.Color.Red;
            xtraTabControl1.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("宋体", 9.75F);
            xtraTabControl1.AppearancePage.HeaderDisabled.ForeColor = System.Drawing.Color.WhiteSmoke;
            xtraTabControl1.AppearancePage.HeaderDisabled.Options.UseBackColor = true;
            xtraTabControl1.AppearancePage.HeaderDisabled.Options.UseBorderColor = true;
            xtraTabControl1.AppearancePage.HeaderDisabled.Options.UseFont = true;
            xtraTabControl1.AppearancePage.HeaderDisabled.Options.UseForeColor = true;
            xtraTabControl1.AppearancePage.PageClient.BackColor = System.Drawing.Color.Black;
            xtraTabControl1.AppearancePage.PageClient.Font = new System.Drawing.Font("宋体", 9.75F);
            xtraTabControl1.AppearancePage.PageClient.ForeColor = System.Drawing.Color.WhiteSmoke;
            xtraTabControl1.AppearancePage.PageClient.Options.UseBackColor = true;
            xtraTabControl1.AppearancePage.PageClient.Options.UseFont = true;
            xtraTabControl1.AppearancePage.PageClient.Options.UseForeColor = true;
            xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            xtraTabControl1.Dock = DockStyle.Bottom;
            xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            xtraTabControl1.Location = new Point(0, 0);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.PaintStyleName = "PropertyView";
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            xtraTabControl1.Size = new Size(500, 21);
            xtraTabControl1.TabIndex = 0;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage17, xtraTabPage18, xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage14, xtraTabPage4, xtraTabPage5, xtraTabPage6, xtraTabPage15, xtraTabPage7, xtraTabPage16, xtraTabPage8, xtraTabPage9, xtraTabPage10, xtraTabPage11, xtraTabPage12, xtraTabPage13 });
            xtraTabControl1.SelectedPageChanged += xtraTabControl1_SelectedPageChanged;
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new Size(500, 1);
            xtraTabPage1.Tag = "1";
            xtraTabPage1.Text = "1";
            // 
            // xtraTabPage17
            // 
            xtraTabPage17.Name = "xtraTabPage17";
            xtraTabPage17.Size = new Size(500, 0);
            xtraTabPage17.Tag = "0";
            xtraTabPage17.Text = "即时";
            // 
            // xtraTabPage18
            // 
            xtraTabPage18.Name = "xtraTabPage18";
            xtraTabPage18.Size = new Size(500, 0);
            xtraTabPage18.Tag = "2";
            xtraTabPage18.Text = "分时";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new Size(500, 0);
            xtraTabPage2.Tag = "3";
            xtraTabPage2.Text = "3";
            // 
            // xtraTabPage3
            // 
            xtraTabPage3.Name = "xtraTabPage3";
            xtraTabPage3.Size = new Size(500, 0);
            xtraTabPage3.Tag = "5";
            xtraTabPage3.Text = "5";
            // 
            // xtraTabPage14
            // 
            xtraTabPage14.Name = "xtraTabPage14";
            xtraTabPage14.Size = new Size(500, 0);
            xtraTabPage14.Tag = "10";
            xtraTabPage14.Text = "10";
            // 
            // xtraTabPage4
            // 
            xtraTabPage4.Name = "xtraTabPage4";
            xtraTabPage4.Size = new Size(500, 0);
            xtraTabPage4.Tag = "15";
            xtraTabPage4.Text = "15";
            // 
            // xtraTabPage5
            // 
            xtraTabPage5.Name = "xtraTabPage5";
            xtraTabPage5.Size = new Size(500, 0);
            xtraTabPage5.Tag = "30";
            xtraTabPage5.Text = "30";
            // 
            // xtraTabPage6
            // 
            xtraTabPage6.Name = "xtraTabPage6";
            xtraTabPage6.Size = new Size(500, 0);
            xtraTabPage6.Tag = "60";
            xtraTabPage6.Text = "60";
            // 
            // xtraTabPage15
            // 
            xtraTabPage15.Name = "xtraTabPage15";
            xtraTabPage15.Size = new Size(500, 0);
            xtraTabPage15.Tag = "90";
            xtraTabPage15.Text = "90";
            // 
            // xtraTabPage7
            // 
            xtraTabPage7.Name = "xtraTabPage7";
            xtraTabPage7.Size = new Size(500, 0);
            xtraTabPage7.Tag = "120";
            xtraTabPage7.Text = "120";
            // 
            // xtraTabPage16
            // 
            xtraTabPage16.Name = "xtraTabPage16";
            xtraTabPage16.Size = new Size(500, 0);
            xtraTabPage16.Tag = "180";
            xtraTabPage16.Text = "180";
            // 
            // xtraTabPage8
            // 
            xtraTabPage8.Name = "xtraTabPage8";
            xtraTabPage8.Size = new Size(500, 0);
            xtraTabPage8.Tag = "240";
            xtraTabPage8.Text = "240";
            // 
            // xtraTabPage9
            // 
            xtraTabPage9.Name = "xtraTabPage9";
            xtraTabPage9.Size = new Size(500, 0);
            xtraTabPage9.Tag = "1120";
            xtraTabPage9.Text = "日";
            // 
            // xtraTabPage10
            // 
            xtraTabPage10.Name = "xtraTabPage10";
            xtraTabPage10.Size = new Size(500, 0);
            xtraTabPage10.Tag = "1140";
            xtraTabPage10.Text = "周";
            // 
            // xtraTabPage11
            // 
            xtraTabPage11.Name = "xtraTabPage11";
            xtraTabPage11.Size = new Size(500, 0);
            xtraTabPage11.Tag = "1150";
            xtraTabPage11.Text = "月";
            // 
            // xtraTabPage12
            // 
            xtraTabPage12.Name = "xtraTabPage12";
            xtraTabPage12.Size = new Size(500, 0);
            xtraTabPage12.Tag = "1160";
            xtraTabPage12.Text = "季";
            // 
            // xtraTabPage13
            // 
            xtraTabPage13.Name = "xtraTabPage13";
            xtraTabPage13.Size = new Size(500, 0);
            xtraTabPage13.Tag = "1170";
            xtraTabPage13.Text = "年";
            // 
            // QuoteChartCycleBar
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Black;
            Controls.Add(xtraTabControl1);
            ForeColor = System.Drawing.Color.WhiteSmoke;
            MaximumSize = new Size(2000, 21);
            MinimumSize = new Size(0, 21);
            Name = "QuoteChartCycleBar";
            Size = new Size(500, 21);
            ((System.ComponentModel.ISupportInitialize)xtraTabControl1).EndInit();
            xtraTabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage10;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage11;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage12;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage13;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage14;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage15;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage16;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage17;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage18;

    }
}
