/*
 * Argument to ShareService.stopVideoRecording(option). SaveFile is 0, so
 * default(VideoRecordingStopOption) means SaveFile.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     動画記録の終了方法
    /// </summary>
    [via.attribute.NativeType]
    public enum VideoRecordingStopOption : int
    {
        SaveFile = 0,
        SaveFileAndExportLibrary = 1,
        Discard = 2,
    }
} // namespace via
