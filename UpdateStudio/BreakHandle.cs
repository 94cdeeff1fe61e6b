namespace UpdateStudio
{
    /// <summary>
    /// Runs on the UI thread through Control.Invoke; true breaks off the download.
    /// </summary>
    internal delegate bool BreakHandle();
}
