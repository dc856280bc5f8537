
/*
 * Holds a single compile-time uint trigger ID for one sound event.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2429 : TRIGGER_BASE
    {
        /// <summary>[SM2429] 入口シャッター歪み</summary>
        public const uint
            SND_FSM_SM2429_SE_METAL_DOOR_DESTROYED = 2075928169;
    }
}
