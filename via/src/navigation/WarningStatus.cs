/*
 * Warning states: Enable 0, EnableContinuous 1, Disable 2.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum WarningStatus : int
    {
        Enable = 0,
        EnableContinuous,
        Disable,
    }
}
