namespace Zalrilia.Apis.CommBiz
{
    public static partial class LinkerManager
    {
        /// <summary>
        /// 重新登录(行情连接超时后): 登录应答带回服务器列表, 重建超时的行情连接
        /// </summary>
        public static void ReLogin()
        {
            if (AppLink != null)
            {
                AppLink.Netlinker.ReLogin();
            }
        }
    }
}
