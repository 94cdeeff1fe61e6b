namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 键盘精灵
    /// </summary>
    public static class KeysWizard
    {
        private static readonly object syncObj = new object();

        /// <summary>
        /// 键盘精灵表的同步对象
        /// </summary>
        public static object SyncObj
        {
            get { return syncObj; }
        }
    }
}
