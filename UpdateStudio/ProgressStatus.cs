/*
 * Pairs start and finish markers for download, decompress and copy; None is zero.
 */
namespace UpdateStudio
{
    public enum ProgressStatus
    {
        None,
        DownloadStart,
        DownloadFinish,
        DecompressStart,
        DecompressFinish,
        CopyStart,
        CopyFinish
    }
}
