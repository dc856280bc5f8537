/*
 * Holds four uint trigger IDs for the EM3500 shock wave: three SND_FSM IDs, one of them a STOP,
 * and one SND_EFX shell ID.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM3500_SE : TRIGGER_BASE
    {
        public const uint SND_FSM_EM3500_SE_SHOCK_WAVE = 1863550834u ; 
        public const uint SND_EFX_EM3500_SE_SHOCK_WAVE_SHELL = 1085423589u ; 
        public const uint SND_FSM_EM3500_SE_SHOCK_WAVE2 = 958214544u ; 
        public const uint SND_FSM_STOP_EM3500_SE_SHOCK_WAVE = 4021107007u ; 

    }

}
