/*
 * Declares the dialog enums for button sets, error codes, results and status. Error uses 0 for
 * Nothing and negative codes for failures, while Result and Status count up from 0 in declaration
 * order.
 */
namespace via.dialog
{
    [via.attribute.NativeType]
    public enum ButtonType
    {
        Ok,
        YesNo,
        None,
        OkCancel,

        Wait,
        WaitCancel,
    }

    [via.attribute.NativeType]
    public enum Error
    {
        Nothing = 0,
        NotSupported = -1,
        InvalidParam = -2,
        InvalidState = -3,
        NotRunning = -4,
        UnexpectedFatal = -255,
    }

    [via.attribute.NativeType]
    public enum Result
    {
        Ok,
        UserCanceled,
        Running,
        InvalidState,
        NotRunning,
        UnexpectedFatal,
        NotSupported,
    }

    [via.attribute.NativeType]
    public enum Status
    {
        None,
        Initialized,
        Running,
        Finished,
    }

}
