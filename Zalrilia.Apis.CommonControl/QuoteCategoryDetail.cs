/*
 * Holds one quote-list column's settings: a field name fixed at construction, plus a width and
 * visibility that callers may change later.
 */
namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 行情列表抬头的一列: 字段名、宽度、是否显示
    /// </summary>
    public class QuoteCategoryDetail
    {
        private string m_FieldName;
        private int m_Width;
        private bool m_Visible;

        /// <summary>
        /// No checks are made here, so a null field name or a negative width is stored exactly as
        /// given.
        /// </summary>
        public QuoteCategoryDetail(string fieldName, int width, bool visible)
        {
            this.m_FieldName = fieldName;
            this.m_Width = width;
            this.m_Visible = visible;
        }

        /// <summary>
        /// 字段名(QuoteGoods 的属性名)
        /// </summary>
        public string FieldName
        {
            get { return this.m_FieldName; }
        }

        public int Width
        {
            get { return this.m_Width; }
            set { this.m_Width = value; }
        }

        public bool Visible
        {
            get { return this.m_Visible; }
            set { this.m_Visible = value; }
        }
    }
}
