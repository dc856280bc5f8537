
namespace app.wwise
{
    /// <summary>
    /// OPEN_AUTOMATIC (1077089889) is the active automatic-door open sound. The older
    /// SM6033_DOOR_OPEN has a different ID (675693329), so switching to the new member changes
    /// which event fires, not just the name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM6033 : TRIGGER_BASE
    {
        /// <summary>
        /// [SM_SFX] ドアが開く音<br/> 自動ドアSEをFMS音で鳴らす対応に伴って追加
        /// </summary>
        public const uint
            SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889;

        /// <summary>
        /// [SM6033] ドアが開く音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_FSM_SM6033_DOOR_OPEN = 675693329;
    }
}
