/*
 * Chooses no compression, GZip or Deflate, valued 0, 1 and 2.
 */
namespace UpdateStudio
{
    public enum CompressType
    {
        None,
        GZip,
        Deflate
    }
}
