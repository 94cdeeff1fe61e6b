namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// How UpdateManager starts the updater. Manual keeps the client running; Force and Auto end
    /// it, Auto letting the updater go on unattended.
    /// </summary>
    public enum UpdateMode
    {
        Manual = 0,
        Force = 1,
        Auto = 2
    }
}
