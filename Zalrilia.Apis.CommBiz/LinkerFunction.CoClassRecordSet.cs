/*
 * Builds a GarviRel RecordSet from an item layout and positional string values. The n-th value is
 * paired with the n-th layout entry, and the resulting Items are attached to the record set.
 */
using System.Collections.Generic;
using GarviRel;

namespace Zalrilia.Apis.CommBiz
{
    static partial class LinkerFunction
    {
        /// <summary>
        /// 把数据转换成Recordset
        /// </summary>
        /// <param name="packtype"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static RecordSet BuildRecordSet(Dictionary<string, EnumDataItemType> packtype, params string[] values)
        {
            RecordSet rs = new RecordSet();
            Items items = new Items();
            int i = 0;
            int count = values.Length;
            foreach (KeyValuePair<string, EnumDataItemType> keyvalue in packtype)
            {
                // Stops when the values run out, so trailing layout items are left out of the
                // packet; surplus values are ignored.
                if (i >= count) break;
                // A null value becomes empty text and is written back into the caller's array.
                if (values[i] == null) values[i] = "";
                items.AddItem(keyvalue.Key, values[i], keyvalue.Value);
                i++;
            }
            rs.SetItems(items);
            return rs;
        }
    }
}
