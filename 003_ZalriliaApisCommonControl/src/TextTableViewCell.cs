using System.ComponentModel;
using System.Drawing.Design;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The expandable converter lets the property grid open the cell's members.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextTableViewCell
    {

        public TextTableViewCell()
        {
            // Border and Appearance are created here and have no setters, so they are never null;
            // Content serialization writes their members instead of replacing them.
            this.m_Border = new Border();
            this.m_Appearance = new AppearanceStyle();
        }

        public TextTableViewCell(string text)
            : this()
        {
            this.m_Text = text;
        }

        private Border m_Border;
        [Category("Appearance"), Description("获取边框")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Border Border
        {
            get { return m_Border; }
        }

        private string m_Text;
        [DefaultValue(null), Bindable(true), Localizable(true)]
        [Category("Appearance"), Description("获取或设置文本")]
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        private AppearanceStyle m_Appearance;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance"), Description("获取单元格外观样式")]
        public AppearanceStyle Appearance
        {
            get { return m_Appearance; }
        }

        public override string ToString()
        {
            // A null text gives "{Text=}".
            return "{Text=" + m_Text + "}";
        }
    }
}
