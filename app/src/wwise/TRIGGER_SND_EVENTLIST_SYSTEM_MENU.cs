/*
 * Holds global sound-control trigger IDs as uint constants with no logic: play and pause,
 * dynamic-range presets, timed fades, stop-all, a dialog mute and unmute pair, and blackout fades.
 * The System import serves the two Obsolete fields at the end.
 */
using System;
namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_MENU : TRIGGER_BASE
	{
        /// <summary>PlayGame</summary>
        public const uint SYS_PLAYGAME = 3415457250u;

        /// <summary>PauseGame</summary>
        public const uint SYS_PAUSEGAME = 1863152854u;

        /// <summary>SndSE遠 DRC_Large</summary>
        public const uint DYNAMICS_RANGE_CONTROL_LARGE = 1702806543u;

        /// <summary>SndSE遠 DRC_Small</summary>
        public const uint DYNAMICS_RANGE_CONTROL_SMALL = 123729297u;

        /// <summary>Hi-Fi FadeIn Interval:400ms</summary>
        public const uint SND_AUTO_SYS_FADE_IN = 241059418u;

        /// <summary>Hi-Fi FadeOut Interval:2000ms</summary>
        public const uint SND_AUTO_SYS_FADE_OUT = 3653820288u;

        /// <summary>Hi-Fi FadeOut Interval:0ms</summary>
        public const uint SND_AUTO_SYS_FADE_OUT_0MSEC = 880846713u;

        /// <summary>全体音声STOP</summary>
        public const uint SND_DF_SYS_STOP_ALL = 2875699980u;

        /// <summary>【デバッグ】ボイスストップ 制御用</summary>
        public const uint SND_DF_DEBUG_STOP_VOICE = 2572379578u;

        /// <summary>DF_MUTE_DIALOG_WITHOUT_EFFORT</summary>
        public const uint DF_MUTE_DIALOG_WITHOUT_EFFORT = 1861773014u;

        /// <summary>DF_UNMUTE_DIALOG_WITHOUT_EFFORT</summary>
        public const uint DF_UNMUTE_DIALOG_WITHOUT_EFFORT = 1347775896u;

        /// <summary>黒画面フェードイン</summary>
        public const uint SND_DF_SYS_BLACKOUT_IN = 2255098653u;

        /// <summary>黒画面フェードアウト</summary>
        public const uint SND_DF_SYS_BLACKOUT_OUT = 1812873523u;

        /// <summary>
        /// Deprecated copy. 897642217 equals SND_DF_SYSTEM_ID_FF_START_COLOR_BAR in the FF class,
        /// so pointing callers there keeps the same number.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SYSTEM_ID_FF_START_COLOR_BAR = 897642217u;

        /// <summary>
        /// Likewise equal to the FF class's START_COLOR_BAR_END, 2171333926.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SYSTEM_ID_FF_START_COLOR_BAR_END = 2171333926u;
    }

}
