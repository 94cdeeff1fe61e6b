/*
 * Describes one column of a flow list view: header text, width, alignment, color, font and the
 * data-source field it binds to. Designer attributes supply descriptions and default values. Width
 * stays positive at all times, and ToString prefers Name for display.
 */
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

namespace Zalrilia.Apis.CommonControl
{
    [DebuggerDisplay("[{Text}:Width={Width}]")]
    public class FlowListViewColumn
    {
        private Color m_ForeColor;
        private Font m_Font;
        /// <summary>
        /// Starts at 60 to match the DefaultValue on Width.
        /// </summary>
        private int m_Width = 60;

        public FlowListViewColumn()
        {
        }

        /// <summary>
        /// 获取或设置标题的名称
        /// </summary>
        [Description("获取或设置列头的文本")]
        public string Text { get; set; }

        [Description("获取或设置对象所携带的数据")]
        [DefaultValue(null)]
        public object Tag { get; set; }

        [Description("获取或设置列的宽度")]
        [DefaultValue(60)]
        public int Width
        {
            get { return m_Width; }
            set 
            {
                // Zero or negative widths are ignored without error, so setting -5 keeps the
                // previous width.
                if (value > 0)
                {
                    m_Width = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置文本的对齐方向
        /// </summary>
        [Description("获取或设置文本的对齐方向")]
        [DefaultValue(StringAlignment.Near)]
        public StringAlignment TextAlign { get; set; }

        /// <summary>
        /// 获取或设置列的颜色
        /// </summary>
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }
        
        /// <summary>
        /// 获取或设置一个Font
        /// </summary>
        [AmbientValue(null)]
        [DefaultValue(null)]
        [Description("获取或设置此列的字体")]
        public Font Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }

        [Browsable(false)]
        public string Name {get;set;}

        [Description("获取或设置列关联的数据源字段")]
        [DefaultValue(null)]
        public string FieldName { get; set; }

        public override string ToString()
        {
            // With no Name set, this falls back to the object default, which is the full type
            // name.
            if (!string.IsNullOrEmpty(this.Name))
                return this.Name;

            return base.ToString();
        }
    }
}
