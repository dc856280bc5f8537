/*
 * Holds one chair-fall trigger ID plus TEST_TRIG, which is marked Obsolete so any use warns.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1648 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1648_SE_CHAIR_FALL_DOWN = 175901778u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
