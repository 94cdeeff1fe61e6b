/*
 * Every value is explicit, so member order does not matter. Welcome is 0 and other steps run 1 to
 * 9. Negatives from -1 to -7 mark failures, proxy setup, restarts and file-in-use tips.
 */
namespace UpdateStudio
{
    public enum UpdatePart
    {
        DownloadFile = 3,
        DownloadUpdate = 2,
        Fail = -7,
        FileUsedTip = -5,
        Finished = 7,
        NotHasUpdate = 8,
        RestartComputerToCopyFile = -4,
        RestartSelf = -3,
        Search = 1,
        SearchFail = -1,
        SetupProxy = -2,
        UpdateFile = 6,
        UpdateFileFail = -6,
        UpdateList = 4,
        UpdateOver = 9,
        UpdateSelf = 5,
        Welcome = 0
    }
}
