using System;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 热键的组合键, 与 RegisterHotKey 的修饰键取值相同
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }
}
