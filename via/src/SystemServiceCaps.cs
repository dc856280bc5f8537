/*
 * Bit flags for SystemService.Caps. None is 0 and the other twenty members are distinct powers of
 * two from 1 to 524288, so sets combine with | and are tested with &; a value of 12 is TimeFormat
 * 4 plus TimeZoneOffset 8.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     システムサービスの機能フラグ
    /// </summary>
    [via.attribute.NativeType]
    public enum SystemServiceCaps : int
    {
        None = 0,
        Language = 1,
        DateFormat = 2,
        TimeFormat = 4,
        TimeZoneOffset = 8,
        SummerTime = 16,
        SystemUiOverlay = 32,
        BackgroundExecution = 64,
        ApplicationSuspend = 128,
        ApplicationResume = 256,
        GetDisplaySafeAreaRatio = 512,
        SplashScreenControl = 1024,
        ScreenSaverControl = 2048,
        ApplicationParameter = 4096,
        SkuFlag = 8192,
        ResetVrPosition = 16384,
        OpenShareMenu = 32768,
        VideoRecorder = 65536,
        ApplicationActivate = 131072,
        ApplicationDeactivate = 262144,
        Country = 524288,
    }
} // namespace via
