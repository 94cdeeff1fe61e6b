namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// How UpdateManager starts the updater. Manual keeps the client running; Force and Auto end
    /// it, Auto letting the updater go on unattended. The other names are aliases of the same
    /// values.
    /// </summary>
    public enum UpdateMode
    {
        Manual = 0,
        Invoke = Manual,
        Force = 1,
        Confirm = Force,
        Auto = 2,
        Compulsion = Auto
    }
}
