// Stand-in for the native trade API (GarviRel COM library), played in-process: the item type tag.
namespace GarviRel
{
    /// <summary>
    /// Type tag of an item. Values follow the native numbering; the names the project uses are
    /// aliases of the same values. Item values stay plain strings whatever the tag.
    /// </summary>
    public enum EnumDataItemType
    {
        EDITUnknow = 0,
        EDITLong = 1,
        Integer = 1,
        Type_INT = 1,
        EDITString = 2,
        String = 2,
        Type_STRING = 2,
        itString = 2,
        EDITChar = 6,
        Char = 6,
        Type_CHAR = 6,
        itChar = 6,
        EDITASCIIString = 9,
        itStringA = 9,
        Hex = 11
    }
}
