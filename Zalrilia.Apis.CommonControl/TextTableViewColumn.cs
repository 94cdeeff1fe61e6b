/*
 * Describes one column of a TextTableView: a header cell, a style for the column's cells and a
 * width. The constructors chain, so every column first gets a header centered both ways and a
 * style centered vertically. The optional name and width are applied after that. Header and
 * Appearance are read-only references, so the designer serializes their contents in place rather
 * than replacing the objects.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 表示TextTableView的列
    /// </summary>
    public class TextTableViewColumn
    {
        private TextTableViewCell m_Header;
        private AppearanceStyle m_Appearance;
        /// <summary>
        /// Starts at -1 to match the DefaultValue on Width, so a column made without a width is not
        /// serialized as changed.
        /// </summary>
        private int m_Width = -1;

        /// <summary>
        /// 实例化TextTableViewColumn对象
        /// </summary>
        public TextTableViewColumn()
            : base()
        {
            m_Header = new TextTableViewCell();
            m_Header.Appearance.VAlignment = StringAlignment.Center;
            m_Header.Appearance.HAlignment = StringAlignment.Center;
            // Only vertical alignment is set on the cell style; its horizontal alignment keeps
            // whatever AppearanceStyle sets by default.
            m_Appearance = new AppearanceStyle();
            m_Appearance.VAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// 使用指定的列名称实例化TextTableViewColumn
        /// </summary>
        /// <param name="columnName">列名称</param>
        public TextTableViewColumn(string columnName):this()
        {
            // Runs after the parameterless constructor, so it replaces only the header text and
            // keeps the centered header alignment.
            m_Header.Text = columnName;
        }

        /// <summary>
        /// 使用指定的列名称和宽度实例化TextTableViewColumn
        /// </summary>
        /// <param name="columnName">列名称</param>
        /// <param name="width">列宽度</param>
        public TextTableViewColumn(string columnName, int width):this(columnName)
        {
            // Set last in the chain; for example, new TextTableViewColumn("Price", 80) gives
            // header text Price and width 80.
            this.m_Width = width;
        }

        /// <summary>
        /// 获取列的头部
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("获取列的头部")]
        public TextTableViewCell Header
        {
            get { return m_Header; }
        }

        /// <summary>
        /// 获取或设置列的宽度
        /// </summary>
        [DefaultValue(-1)]
        [Bindable(true)]
        [Localizable(true)]
        [Description("获取或设置列的宽度")]
        [Category("Appearance")]
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        /// <summary>
        /// 获取列的外观样式
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("获取列的外观样式")]
        public AppearanceStyle Appearance
        {
            get { return m_Appearance; }
        }

        /// <summary>
        /// 返回该对象的字符串表示形式
        /// </summary>
        /// <returns>该对象的字符串表示形式</returns>
        public override string ToString()
        {
            // Uses the header text as the column name; for example, a column named Price prints
            // {Name=Price}.
            return "{Name=" + m_Header.Text + "}";
        }
    }
}
