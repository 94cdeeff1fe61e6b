// Stand-in for the native trade API (GarviRel COM library), played in-process: an ordered item map.
using System.Collections.Generic;

namespace GarviRel
{
    /// <summary>
    /// Items in insertion order, looked up by key (ordinal). Add copies the item, so one Item can
    /// be filled and added again and again.
    /// </summary>
    public class Items
    {
        private readonly List<Item> list = new List<Item>();

        public int Count
        {
            get { return list.Count; }
        }

        public bool Add(Item pArg)
        {
            if (pArg == null)
                return false;
            return AddItem(pArg.Key, pArg.Value, pArg.Type);
        }

        public bool AddItem(string bstrKey, string bstrValue, EnumDataItemType enType)
        {
            if (bstrKey == null)
                return false;
            Item item = Find(bstrKey);
            if (item == null)
            {
                item = new ItemClass();
                item.Key = bstrKey;
                list.Add(item);
            }
            item.Value = bstrValue;
            item.Type = enType;
            return true;
        }

        public bool GetItemByIndex(int index, out Item pVal)
        {
            pVal = index >= 0 && index < list.Count ? list[index] : null;
            return pVal != null;
        }

        public bool GetItemByKey(string bstrKey, out Item ppItem)
        {
            ppItem = Find(bstrKey);
            return ppItem != null;
        }

        private Item Find(string key)
        {
            foreach (Item item in list)
            {
                if (string.Equals(item.Key, key, System.StringComparison.Ordinal))
                    return item;
            }
            return null;
        }
    }

    public class ItemsClass : Items
    {
    }
}
