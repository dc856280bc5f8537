
/*
 * Defines one uint trigger ID constant, read statically by class name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2434 : TRIGGER_BASE
    {
        /// <summary>[SM2434] ナットの開く音</summary>
        public const uint
            SND_MOT_SM2434_SE_NUT_OPEN = 2819536343;
    }
}
