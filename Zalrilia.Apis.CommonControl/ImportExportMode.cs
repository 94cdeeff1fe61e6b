using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 导入导出内容
    /// </summary>
    [Flags]
    public enum ImportExportMode
    {
        None = 0,
        Environment = 1,
        QuoteChart = 2,
        UserData = 4
    }
}
