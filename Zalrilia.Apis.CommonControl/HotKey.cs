using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 系统热键: 注册后窗体收到 WM_HOTKEY(0x0312), WParam 为热键ID. Only Windows has system hot
    /// keys; elsewhere nothing is registered and false is returned.
    /// </summary>
    public static class HotKey
    {
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        private static extern bool NativeRegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
        private static extern bool NativeUnregisterHotKey(IntPtr hWnd, int id);

        /// <summary>
        /// 注册热键
        /// </summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers modifiers, Keys key)
        {
            if (!NativeMethod.IsWindows)
            {
                return false;
            }
            return NativeRegisterHotKey(hWnd, id, (uint)modifiers, (uint)(key & Keys.KeyCode));
        }

        /// <summary>
        /// 注销热键
        /// </summary>
        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            if (!NativeMethod.IsWindows)
            {
                return false;
            }
            return NativeUnregisterHotKey(hWnd, id);
        }
    }
}
