/*
 * Declares a callback that receives one string naming the caller.
 */
namespace Zalrilia.Apis.CommBiz
{
    public delegate void NotifyToService(string caller);
}
