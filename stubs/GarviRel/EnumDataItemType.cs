// Stand-in for the native trade API (GarviRel COM library), played in-process: the item type tag.
namespace GarviRel
{
    /// <summary>
    /// Type tag of an item. Values follow the native numbering; the names the project uses are
    /// aliases of the same values. Item values stay plain strings whatever the tag.
    /// </summary>
    public enum EnumDataItemType
    {
        Integer = 1,
        Type_INT = 1,
        String = 2,
        Type_STRING = 2,
        Char = 6,
        Type_CHAR = 6,
        Hex = 11
    }
}
