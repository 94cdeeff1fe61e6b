// Stand-in for the native trade API (GarviRel COM library), played in-process: one key/value item.
namespace GarviRel
{
    /// <summary>
    /// A key/value pair with a type tag; the value is kept as the text given.
    /// </summary>
    public class Item
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public EnumDataItemType Type { get; set; }
    }

    public class ItemClass : Item
    {
    }
}
