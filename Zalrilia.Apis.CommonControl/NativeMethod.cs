using System;
using System.Runtime.InteropServices;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 其他程序的窗口: 按类名或标题查找, 显示或隐藏. Off Windows there are no such windows: nothing
    /// is found and nothing is shown.
    /// </summary>
    public static class NativeMethod
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        private static extern IntPtr NativeFindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

        internal static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// 查找窗口, 没有时为 IntPtr.Zero
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            if (!IsWindows)
            {
                return IntPtr.Zero;
            }
            return NativeFindWindow(className, windowName);
        }

        /// <summary>
        /// 显示窗口, 命令 0 隐藏, 1 正常显示
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, uint command)
        {
            if (!IsWindows)
            {
                return false;
            }
            return NativeShowWindow(hWnd, (int)command);
        }
    }
}
