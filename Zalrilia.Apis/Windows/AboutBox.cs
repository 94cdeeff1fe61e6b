/*
 * A small fixed dialog showing the product name and version. It has two labels and one OK button.
 * That button is both the Accept and the Cancel button, so Enter and Esc both close the dialog
 * with OK. The texts are filled in on Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 关于产品: 产品名称(NominalInfo 的主窗体标题)与版本(版本文件的版本, 没有时为程序集版本)
    /// </summary>
    public class AboutBox : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Button btnOK;

        public AboutBox()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblProduct.SetBounds(12, 16, 296, 20);
            // A bold copy of the form's font, used for the product line.
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.lblVersion.SetBounds(12, 44, 296, 20);
            this.btnOK.SetBounds(233, 78, 75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(320, 113);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // Centres on the owner when the dialog is shown with one.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutBox";
            this.Text = "关于";
            this.Load += new EventHandler(this.AboutBox_Load);
            this.ResumeLayout(false);
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            // Not Owner.Text: with a maximized MDI child that holds the child's title too.
            string product = ApplicationParamater.NominalInfo != null ? ApplicationParamater.NominalInfo.MainFormText : Application.ProductName;
            this.Text = "关于 " + product;
            this.lblProduct.Text = product;
            // The update info's version is used only when both the info and its Version are set;
            // otherwise the version of this assembly is shown.
            Version version = UpdateManager.UpdateInfo != null && UpdateManager.UpdateInfo.Version != null
                ? UpdateManager.UpdateInfo.Version
                : typeof(AboutBox).Assembly.GetName().Version;
            this.lblVersion.Text = "版本 " + version;
        }
    }
}
