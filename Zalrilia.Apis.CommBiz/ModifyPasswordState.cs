/*
 * Password-change results numbered 1 to 3; the Modify names are aliases for the same values.
 */
namespace Zalrilia.Apis.CommBiz
{
    public enum ModifyPasswordState
    {
        Success = 1,
        NotAllowed = 2,
        Failure = 3,
        ModifySuccedd = Success,
        ModifyNoUserPrivided = NotAllowed,
        ModifyFailure = Failure
    }
}
