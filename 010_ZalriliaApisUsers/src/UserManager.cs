using System;
using System.IO;
using System.Xml.Linq;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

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
        /// 从配置目录读取用户的自定义盘面到QuoteCategoryManager.CustomPlate. 文件格式:
        /// &lt;CustomPlate&gt;&lt;Plate Code="ZXG" Name="自选"&gt;&lt;Goods Exchange="81" Code="00700"/&gt;&lt;/Plate&gt;&lt;/CustomPlate&gt;
        /// </summary>
        /// <param name="directory">配置目录</param>
        public static void LoadUserCustomPlate(string directory)
        {
            string path = Path.Combine(directory, ConfigFiles.CustomPlate);
            if (!File.Exists(path))
            {
                return;
            }
            PlateCollection plates = new PlateCollection();
            foreach (XElement element in XDocument.Load(path).Root.Elements("Plate"))
            {
                Plate plate = new Plate((string)element.Attribute("Code"), (string)element.Attribute("Name"));
                foreach (XElement goods in element.Elements("Goods"))
                {
                    plate.Goods.Add(new GoodsBase((string)goods.Attribute("Exchange"), (string)goods.Attribute("Code")));
                }
                plates.Add(plate);
            }
            QuoteCategoryManager.CustomPlate = plates;
        }
    }
}
