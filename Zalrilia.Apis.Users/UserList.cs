/*
 * Keeps user entries with one marked as selected, and the selection must be an entry already in
 * the list.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Users
{
    public class UserList : Collection<UserInfo>
    {
        private UserInfo m_Selected;

        public UserInfo Selected
        {
            get { return m_Selected; }
            set {
                // Contains compares by equality, so an entry that was never added throws
                // ArgumentException and leaves the old selection in place.
                if (this.Contains(value))
                {
                    this.m_Selected = value;
                }
                else
                {
                    throw new ArgumentException("集合中未能找到该用户信息[" + value + "]", "value");
                }
            }
        }
    }
}
