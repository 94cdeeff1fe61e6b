using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 文本表格的一行
    /// </summary>
    public class TextTableViewRow
    {
        private Collection<TextTableViewCell> m_Cells = new Collection<TextTableViewCell>();

        /// <summary>
        /// 获取单元格集合
        /// </summary>
        public Collection<TextTableViewCell> Cells
        {
            get { return m_Cells; }
        }
    }
}
