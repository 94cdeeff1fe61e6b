namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        public override string ToString()
        {
            return UserName;
        }
    }
}
