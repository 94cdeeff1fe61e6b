using Zalrilia.Apis.CommonControl.Quote.Chart;

namespace Zalrilia.Apis.CommonControl.Quote
{
    partial class QuoteChart
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        protected System.Windows.Forms.ListView m_listView1;


        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_listView1 = new System.Windows.Forms.ListView();
            this.CtMIndex = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmZBYFZS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTZZBCS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmXGZBGS = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSCDQZBGS = new System.Windows.Forms.ToolStripMenuItem();
            this.DrawingLine = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.Drawproperty = new System.Windows.Forms.ToolStripMenuItem();
            this.quoteChartCycleBar1 = new Chart.QuoteChartCycleBar();
            this.CtMIndex.SuspendLayout();
            this.DrawingLine.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_listView1
            // 
            this.m_listView1.BackColor = System.Drawing.SystemColors.WindowText;
            this.m_listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.m_listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView1.LabelWrap = false;
            this.m_listView1.Location = new System.Drawing.Point(0, 0);
            this.m_listView1.Margin = new System.Windows.Forms.Padding(0);
            this.m_listView1.MultiSelect = false;
            this.m_listView1.Name = "m_listView1";
            this.m_listView1.OwnerDraw = true;
            this.m_listView1.Scrollable = false;
            this.m_listView1.ShowGroups = false;
            this.m_listView1.Size = new System.Drawing.Size(409, 324);
            this.m_listView1.TabIndex = 100;
            this.m_listView1.UseCompatibleStateImageBehavior = false;
            this.m_listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDoubleClick);
            this.m_listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseClick);
            this.m_listView1.MouseCaptureChanged += new System.EventHandler(this.Control_MouseCaptureChanged);
            this.m_listView1.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
            this.m_listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.m_listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.m_listView1.Click += new System.EventHandler(this.Control_Click);
            // 
            // CtMIndex
            // 
            this.CtMIndex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmZBYFZS,
            this.tsmTZZBCS,
            this.tsmXGZBGS,
            this.tsmSCDQZBGS});
            this.CtMIndex.Name = "CtMIndex";
            this.CtMIndex.Size = new System.Drawing.Size(167, 92);
            // 
            // tsmZBYFZS
            // 
            this.tsmZBYFZS.Name = "tsmZBYFZS";
            this.tsmZBYFZS.Size = new System.Drawing.Size(166, 22);
            this.tsmZBYFZS.Text = "指标用法注释";
            this.tsmZBYFZS.Click += new System.EventHandler(this.tsmZBYFZS_Click);
            // 
            // tsmTZZBCS
            // 
            this.tsmTZZBCS.Name = "tsmTZZBCS";
            this.tsmTZZBCS.Size = new System.Drawing.Size(166, 22);
            this.tsmTZZBCS.Text = "调整指标参数";
            this.tsmTZZBCS.Click += new System.EventHandler(this.tsmTZZBCS_Click);
            // 
            // tsmXGZBGS
            // 
            this.tsmXGZBGS.Name = "tsmXGZBGS";
            this.tsmXGZBGS.Size = new System.Drawing.Size(166, 22);
            this.tsmXGZBGS.Text = "修改指标公式";
            this.tsmXGZBGS.Click += new System.EventHandler(this.tsmXGZBGS_Click);
            // 
            // tsmSCDQZBGS
            // 
            this.tsmSCDQZBGS.Name = "tsmSCDQZBGS";
            this.tsmSCDQZBGS.Size = new System.Drawing.Size(166, 22);
            this.tsmSCDQZBGS.Text = "删除当前指标公式";
            this.tsmSCDQZBGS.Click += new System.EventHandler(this.tsmSCDQZBGS_Click);
            // 
            // DrawingLine
            // 
            this.DrawingLine.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteLine,
            this.Drawproperty});
            this.DrawingLine.Name = "DrawingLine";
            this.DrawingLine.Size = new System.Drawing.Size(119, 48);
            // 
            // DeleteLine
            // 
            this.DeleteLine.Name = "DeleteLine";
            this.DeleteLine.Size = new System.Drawing.Size(118, 22);
            this.DeleteLine.Text = "删除画线";
            this.DeleteLine.Click += new System.EventHandler(this.DeleteLine_Click);
            // 
            // Drawproperty
            // 
            this.Drawproperty.Name = "Drawproperty";
            this.Drawproperty.Size = new System.Drawing.Size(118, 22);
            this.Drawproperty.Text = "画线属性";
            this.Drawproperty.Click += new System.EventHandler(this.Drawproperty_Click);
            // 
            // quoteChartCycleBar1
            // 
            this.quoteChartCycleBar1.BackColor = System.Drawing.Color.Black;
            this.quoteChartCycleBar1.CurrentCycle = Zalrilia.Apis.Data.CycleType.M_Min;
            this.quoteChartCycleBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.quoteChartCycleBar1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.quoteChartCycleBar1.Location = new System.Drawing.Point(0, 324);
            this.quoteChartCycleBar1.MaximumSize = new System.Drawing.Size(2000, 21);
            this.quoteChartCycleBar1.MinimumSize = new System.Drawing.Size(0, 21);
            this.quoteChartCycleBar1.Name = "quoteChartCycleBar1";
            this.quoteChartCycleBar1.Size = new System.Drawing.Size(409, 21);
            this.quoteChartCycleBar1.TabIndex = 101;
            this.quoteChartCycleBar1.CurrentCycleChanged += new System.EventHandler(this.quoteChartCycleBar1_CurrentCycleChanged);
            // 
            // QuoteChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_listView1);
            this.Controls.Add(this.quoteChartCycleBar1);
            this.Name = "QuoteChart";
            this.Size = new System.Drawing.Size(409, 345);
            this.Load += new System.EventHandler(this.QuoteChart_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Control_MouseClick);
            this.CtMIndex.ResumeLayout(false);
            this.DrawingLine.ResumeLayout(false);
            this.ResumeLayout(false);

        }





        #endregion

        private QuoteChartCycleBar quoteChartCycleBar1;
        private System.Windows.Forms.ContextMenuStrip CtMIndex;
        private System.Windows.Forms.ToolStripMenuItem tsmZBYFZS;
        private System.Windows.Forms.ToolStripMenuItem tsmTZZBCS;
        private System.Windows.Forms.ToolStripMenuItem tsmXGZBGS;
        private System.Windows.Forms.ToolStripMenuItem tsmSCDQZBGS;
        private System.Windows.Forms.ContextMenuStrip DrawingLine;
        private System.Windows.Forms.ToolStripMenuItem DeleteLine;
        private System.Windows.Forms.ToolStripMenuItem Drawproperty;
    }
}
