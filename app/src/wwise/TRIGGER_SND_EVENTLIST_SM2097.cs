/*
 * Gives one uint trigger ID, for the SM2097 pendulum swing.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2097 : TRIGGER_BASE
    {
        //; インタラクト：振り子
        public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340u;
    }
}
