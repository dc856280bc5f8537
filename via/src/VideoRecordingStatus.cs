/*
 * Read from ShareService.VideoRecordingStatus. The two negative members sit below None, so status
 * < 0 picks out exactly Disable and NotSupported.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     動画記録の状態
    /// </summary>
    [via.attribute.NativeType]
    public enum VideoRecordingStatus : int
    {
        Disable = -1,
        NotSupported = -2,
        None = 0,
        Running = 1,
        Paused = 2,
        Ready = 3,
    }
} // namespace via
