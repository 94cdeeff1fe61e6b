using System.Collections.Generic;
using GarviRel;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// Item layout of the login packet the link builds itself (the password change takes
    /// CommBiz's). The dictionary's insertion order is the field order
    /// NetLinkerFunction.BuildRecordSet fills from its values.
    /// </summary>
    public static class RequestItemsType
    {
        private static Dictionary<string, EnumDataItemType> dicRequestLogOnItems = null;

        /// <summary>
        /// item1：FuncCode item2：UID item3：PWD item4：Version item5：RemoteIp item6：RemotePort item7：ReLogin
        /// </summary>
        public static Dictionary<string, EnumDataItemType> RequestLogOnItems
        {
            get
            {
                if (dicRequestLogOnItems == null)
                {
                    dicRequestLogOnItems = new Dictionary<string, EnumDataItemType>();
                    dicRequestLogOnItems.Add("FuncCode", EnumDataItemType.Type_INT);
                    dicRequestLogOnItems.Add("UID", EnumDataItemType.Type_STRING);
                    dicRequestLogOnItems.Add("PWD", EnumDataItemType.Type_STRING);
                    dicRequestLogOnItems.Add("Version", EnumDataItemType.Type_STRING);
                    dicRequestLogOnItems.Add("RemoteIp", EnumDataItemType.Type_STRING);
                    dicRequestLogOnItems.Add("RemotePort", EnumDataItemType.Type_STRING);
                    dicRequestLogOnItems.Add("ReLogin", EnumDataItemType.Type_INT);
                }
                return dicRequestLogOnItems;
            }
        }
    }
}
