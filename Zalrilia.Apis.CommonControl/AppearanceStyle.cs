/*
 * Holds the settings used to draw text: back and fore colors, font, trimming, hotkey prefix,
 * horizontal and vertical alignment, and word wrap. The ExpandableObjectConverter lets a property
 * grid show it as a nested object. One shared default instance is built on first read. Clone
 * copies all eight settings into a new instance. Equals compares the same eight settings, and
 * GetHashCode builds a sum from them, so equal styles hash alike.
 */
using System;
using System.Drawing;
using System.Security;
using System.ComponentModel;
using System.Drawing.Text;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 外观显示样式
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceStyle : ICloneable, IEquatable<AppearanceStyle>
    {
        //单例模式
        private static AppearanceStyle defaultStyle;

        /// <summary>
        /// Each read returns the same mutable instance, so setting a property on it changes the
        /// default for every caller.
        /// </summary>
        public static AppearanceStyle DefaultAppearance
        {
            get
            {
                return GetDefault();
            }
        }

        private static AppearanceStyle GetDefault()
        {
            // Created on the first read and kept for the life of the process.
            if (defaultStyle == null)
            {
                defaultStyle = new AppearanceStyle();
            }
            return defaultStyle;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppearanceStyle() { }
    
        #region 样式属性
        
        /// <summary>
        /// Starts as the default Color value (Color.Empty) until set.
        /// </summary>
        private Color m_BackColor;

        /// <summary>
        /// 获取或设置背景色
        /// </summary>
        [Category("Appearance"), Description("获取或设置背景色"), DefaultValue(typeof(Color), "")]
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        private Color m_ForeColor;

        /// <summary>
        /// 获取或设置前景色
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置前景色")]
        [DefaultValue(typeof(Color), "")]
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        /// <summary>
        /// Null until set; a null font adds 0 to the hash.
        /// </summary>
        private Font m_Font;

        /// <summary>
        /// 获取或设置字体
        /// </summary>
        [Localizable(true)]
        [Category("Appearance")]
        [Bindable(true)]
        [Description("获取或设置字体")]
        [AmbientValue("")]
        [DefaultValue(typeof(Font), "")]
        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        /// <summary>
        /// Starts at EllipsisCharacter to match its DefaultValue attribute, so a designer writes it
        /// out only when changed.
        /// </summary>
        private StringTrimming m_Trimming = StringTrimming.EllipsisCharacter;

        /// <summary>
        /// 获取或设置文本省略方式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置文本省略方式")]
        [DefaultValue(StringTrimming.EllipsisCharacter)]
        public StringTrimming Trimming
        {
            get { return m_Trimming; }
            set { m_Trimming = value; }
        }

        /// <summary>
        /// HotkeyPrefix.None and StringAlignment.Near are the zero enum values, so these fields
        /// already match their DefaultValue attributes without initializers.
        /// </summary>
        private HotkeyPrefix m_HotkeyPrefix;

        /// <summary>
        /// 获取或设置热键前缀显示方式
        /// </summary>
        [Category("Appearance"), Description("获取或设置热键前缀显示方式"), DefaultValue(HotkeyPrefix.None)]
        public HotkeyPrefix HotkeyPrefix
        {
            get { return m_HotkeyPrefix; }
            set { m_HotkeyPrefix = value; }
        }

        private StringAlignment m_HAlignment;

        /// <summary>
        /// 获取或设置横向对齐方式
        /// </summary>
        [Category("Appearance")]
        [Description("获取或设置横向对齐方式")]
        [DefaultValue(StringAlignment.Near)]
        public StringAlignment HAlignment
        {
            get { return m_HAlignment; }
            set { m_HAlignment = value; }
        }

        private StringAlignment m_VAlignment;

        /// <summary>
        /// 获取或设置纵向对齐方式
        /// </summary>
        [Category("Appearance"), Description("获取或设置纵向对齐方式"), DefaultValue(StringAlignment.Near)]
        public StringAlignment VAlignment
        {
            get { return m_VAlignment; }
            set { m_VAlignment = value; }
        }

        private bool m_WordWrap;

        /// <summary>
        /// 获取或设置文字是否转行
        /// </summary>
        [Category("Appearance")]    
        [Description("获取或设置文字是否转行")]
        [DefaultValue(false)]
        public bool WordWrap
        {
            get { return m_WordWrap; }
            set { m_WordWrap = value; }
        }
        #endregion

        #region IClonable 成员

        /// <summary>
        /// Copies go through the setters into a fresh instance, overwriting its initial Trimming.
        /// The Font reference is shared rather than copied, so disposing it through one style
        /// affects the clone.
        /// </summary>
        public object Clone()
        {
            AppearanceStyle style = new AppearanceStyle();

            style.BackColor = this.m_BackColor;

            style.Font = this.m_Font;

            style.ForeColor = this.m_ForeColor;

            style.HAlignment = m_HAlignment;

            style.HotkeyPrefix = m_HotkeyPrefix;

            style.Trimming = m_Trimming;

            style.VAlignment = m_VAlignment;

            style.WordWrap = m_WordWrap;

            return style;
        }

        #endregion

        #region IEquatable<AppearanceStyle> 成员

        public override bool Equals(object obj)
        {
            // Null, or an object of any other type, gives false; otherwise the typed overload
            // decides.
            if (obj != null)
            {
                AppearanceStyle other = obj as AppearanceStyle;
                if (other != null)
                    return Equals(other);
            }
            return false;
        }

        public bool Equals(AppearanceStyle other)
        {
            if (other != null)
            {
                // Every field is checked, even after a mismatch, and any single difference makes
                // the result false.
                bool isEqual = true;
                // Color.Equals also compares name and known-color state, so Color.Red and
                // Color.FromArgb(255, 0, 0) are unequal here, though their ToArgb values, and so
                // their hashes, match.
                if (!this.m_BackColor.Equals(other.BackColor))
                    isEqual = false;
                // A null font matches only a null font, as GetHashCode counts the font.
                if (!object.Equals(this.m_Font, other.Font))
                    isEqual = false;
                if (!this.m_ForeColor.Equals(other.ForeColor))
                    isEqual = false;
                if (!this.m_HAlignment.Equals(other.HAlignment))
                    isEqual = false;
                if (!this.m_HotkeyPrefix.Equals(other.HotkeyPrefix))
                    isEqual = false;
                if (!this.m_Trimming.Equals(other.Trimming))
                    isEqual = false;
                if (!this.m_VAlignment.Equals(other.VAlignment))
                    isEqual = false;
                if (!this.m_WordWrap.Equals(other.WordWrap))
                    isEqual = false;
                return isEqual;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int hashFont = 0;
            if (m_Font != null)
            {
                hashFont = m_Font.GetHashCode();
            }
            // Sums the ARGB values, the enum and bool hashes, and the font hash. In the default
            // unchecked context the sum wraps on overflow; white's ToArgb is -1, for example.
            // Equal styles give equal sums.
            return m_BackColor.ToArgb() + m_ForeColor.ToArgb() + m_WordWrap.GetHashCode()
                 + m_HAlignment.GetHashCode()
                  + m_Trimming.GetHashCode()
                   + m_VAlignment.GetHashCode()
                    + m_HotkeyPrefix.GetHashCode()
                    + hashFont;
        }

        public override string ToString()
        {
             // Leaves out the font, trimming and hotkey prefix, so two unequal styles can print
             // the same text.
             return "{B=" + m_BackColor + ",F=" + m_ForeColor + ",H=" + m_HAlignment + ",V=" + m_VAlignment + ",W=" + m_WordWrap + "}";
        }
        #endregion
    }
}
