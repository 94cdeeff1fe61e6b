using Zalrilia.Apis.CommonControl.Quote;
namespace Zalrilia.Apis.CommonControl
{
    partial class PricePanel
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
            if (disposing && (components != null))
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
            this.priceDetailTableControl1 = new Zalrilia.Apis.CommonControl.Quote.PriceDetailTabControl();
            this.priceCard1 = new Zalrilia.Apis.CommonControl.PriceCard();
            this.SuspendLayout();
            // 
            // priceDetailTableControl1
            // 
            this.priceDetailTableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceDetailTableControl1.History = false;
            this.priceDetailTableControl1.Location = new System.Drawing.Point(0, 121);
            this.priceDetailTableControl1.Name = "priceDetailTableControl1";
            this.priceDetailTableControl1.Size = new System.Drawing.Size(250, 289);
            this.priceDetailTableControl1.TabIndex = 1;
            this.priceDetailTableControl1.TradeDetailOpen += new System.EventHandler<Zalrilia.Apis.CommonControl.TradeDetailEventArgs>(this.priceDetailTableControl1_TradeDetailOpen);
            // 
            // priceCard1
            // 
            this.priceCard1.Dock = System.Windows.Forms.DockStyle.Top;
            this.priceCard1.Location = new System.Drawing.Point(0, 0);
            this.priceCard1.Margin = new System.Windows.Forms.Padding(0);
            this.priceCard1.Name = "priceCard1";
            this.priceCard1.RowAutoHeight = true;
            this.priceCard1.Size = new System.Drawing.Size(250, 121);
            this.priceCard1.TabIndex = 0;
            // 
            // PricePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.priceDetailTableControl1);
            this.Controls.Add(this.priceCard1);
            this.MaximumSize = new System.Drawing.Size(500, 999999);
            this.MinimumSize = new System.Drawing.Size(100, 0);
            this.Name = "PricePanel";
            this.Size = new System.Drawing.Size(250, 410);
            this.ResumeLayout(false);

        }

        #endregion

        private PriceCard priceCard1;
        
        private PriceDetailTabControl priceDetailTableControl1;


    }
}
