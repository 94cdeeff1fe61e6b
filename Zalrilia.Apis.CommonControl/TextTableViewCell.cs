/*
 * Holds one table cell's text together with its own Border and AppearanceStyle objects. The
 * default constructor creates both objects, so the two read-only properties are never null after
 * construction. The text stays null unless it is passed to the second constructor. The designer
 * attributes let the property grid expand the cell and serialize the contents of its border and
 * appearance instead of replacing them.
 */
using System.ComponentModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 单元格
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextTableViewCell
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor and never reassigned, so callers change the border
        /// through the instance the getter returns.
        /// </summary>
        private Border m_Border;
        private string m_Text;
        private AppearanceStyle m_Appearance;

        #endregion

        #region Propperty

        /// <summary>
        /// 获取边框
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("获取边框")]
        public Border Border
        {
            get { return m_Border; }
        }

        /// <summary>
        /// 获取或设置文本
        /// </summary>
        [Description("获取或设置文本")]
        [Category("Appearance")]
        [DefaultValue(null)]
        [Bindable(true)]
        [Localizable(true)]
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// 获取单元格外观样式
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("获取单元格外观样式")]
        public AppearanceStyle Appearance
        {
            get { return m_Appearance; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors run this, so every cell owns a fresh Border and AppearanceStyle
        /// instead of sharing them with another cell.
        /// </summary>
        public TextTableViewCell()
        {
            m_Border = new Border();
            m_Appearance = new AppearanceStyle();
        }

        public TextTableViewCell(string text) : this()
        {
            m_Text = text;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wraps the text in braces, so text "A1" gives "{Text=A1}" and null text gives "{Text=}".
        /// </summary>
        public override string ToString()
        {
            return "{Text=" + m_Text + "}";
        }

        #endregion
    }
}
