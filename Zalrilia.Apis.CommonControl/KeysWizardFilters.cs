using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵的查找范围; 值与键盘精灵表的 Type 列相同
    /// </summary>
    [Flags]
    public enum KeysWizardFilters
    {
        None = 0,

        /// <summary>
        /// 商品
        /// </summary>
        Goods = 1,

        /// <summary>
        /// 自定义板块
        /// </summary>
        QuotePannel = 2,
    }
}
