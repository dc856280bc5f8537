/*
 * Bit flags for ShareService.Caps and isCapsEnable. Every member except None is a power of two, so
 * a set is tested with &; for example, a Caps value of 96 holds VideoRecording 32 and
 * VideoRecordingControl 64.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     共有サービスの機能フラグ
    /// </summary>
    [via.attribute.NativeType]
    public enum ShareServiceCaps : int
    {
        None = 0,
        ScreenShot = 1,
        ScreenShotControl = 2,
        ScreenShotRequest = 4,
        ScreenShotOverlayImage = 16,
        ScreenShotChangeOverlayImage = 16,
        VideoRecording = 32,
        VideoRecordingControl = 64,
        VideoRecordingRequest = 128,
        VideoRecordingOverlayImage = 256,
        VideoRecordingChangeOverlayImage = 512,
        GameLiveStreaming = 1024,
        GameLiveStreamingControl = 2048,
        GameLiveStreamingRequest = 4096,
        GameLiveStreamingStatusWatching = 8192,
        SharePlay = 16384,
        SharePlayControl = 32768,
        SharePlayStatusWatching = 65536,
    }
} // namespace via
