/*
 * Holds a cell border as two plain fields: which sides are drawn and in what color. The
 * ExpandableObjectConverter lets a property grid show Sides and Color as nested editable entries
 * under the border, with ToString giving the collapsed summary line.
 */
using System.Drawing;
using System.ComponentModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 表示单元格的边框
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Border
    {
        private BorderSides m_Sides;
        private Color m_Color;

        /// <summary>
        /// 获取或设置边线
        /// </summary>
        [DefaultValue(BorderSides.None)]
        [Category("Appearance")]
        [Description("获取或设置边线")]
        public BorderSides Sides
        {
            get { return m_Sides; }
            set { m_Sides = value; }
        }

        /// <summary>
        /// 获取或设置边框颜色
        /// </summary>
        [DefaultValueAttribute(typeof(Color), "")]
        [Category("Appearance")]
        [Description("获取或设置边框颜色")]
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// 返回该对象的字符串表示形式
        /// </summary>
        /// <returns>该对象的字符串表示形式</returns>
        public override string ToString()
        {
            // Enum and Color conversions supply the text; for example, a red border with no sides
            // prints {Sides=None,Color=Color [Red]}.
            return "{Sides=" + m_Sides + ",Color=" + m_Color + "}";
        }
    }
}
