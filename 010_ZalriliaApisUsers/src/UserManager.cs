using System;
using System.IO;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public static class UserManager
    {
        private static string m_UserConfigDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Users");

        /// <summary>
        /// 当前用户的配置目录, 用户配置文件(ConfigFiles)都在此目录下
        /// </summary>
        public static string UserConfigDirectory
        {
            get { return m_UserConfigDirectory; }
            set { m_UserConfigDirectory = value; }
        }

        /// <summary>
        /// 从配置目录读取用户的自定义盘面
        /// </summary>
        /// <param name="directory">配置目录</param>
        public static void LoadUserCustomPlate(string directory)
        {
            string path = Path.Combine(directory, ConfigFiles.CustomPlate);
            if (!File.Exists(path))
            {
                return;
            }
        }
    }
}
