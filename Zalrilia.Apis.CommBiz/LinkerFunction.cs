/*
 * Converts positional string values into a single-record GarviRel RecordSet whose item names and
 * types come from a dictionary.
 */
using System.Collections.Generic;
using GarviRel;
namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// 连接器函数
    /// </summary>
    internal static partial class LinkerFunction
    {
        /// <summary>
        /// 将参数转化未EPM的批量发送参数
        /// </summary>
        /// <param name="packtype"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static GarviRel.RecordSet BuildRecordSet(Dictionary<string, EnumDataItemType> packtype,
            params string[] values)
        {
            GarviRel.RecordSet items = new GarviRel.RecordSetClass();
            GarviRel.Items packItem = new GarviRel.ItemsClass();
            int i = 0;
            int j = values.Length;
            // Values pair with packtype entries in the dictionary's enumeration order and stop at
            // whichever runs out first; for example, three types and two values add two items.
            foreach (KeyValuePair<string, EnumDataItemType> type in packtype)
            {
                if (i >= j)
                {
                    break;
                }
                // This writes into the values array itself, which is the caller's own array when
                // one is passed explicitly.
                if (values[i] == null)
                {
                    values[i] = "";
                }
                packItem.AddItem(type.Key, values[i], type.Value);
                i++;
            }
            items.SetItems(packItem);
            return items;
        }
    }
}
