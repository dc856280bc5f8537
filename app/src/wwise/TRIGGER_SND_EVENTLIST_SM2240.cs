/*
 * Holds six uint Wwise trigger IDs: an EFF_START and EFF_STOP pair sharing one suffix, and four
 * SND_PHY IDs.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2240 : TRIGGER_BASE
    {
        public const uint EFF_START_78B655887B834ED6AFCA4B58D58C7868 = 1490749692U;
        public const uint EFF_STOP_78B655887B834ED6AFCA4B58D58C7868 = 1719561439U;

        /// <summary>
        /// Three of these values match same-named constants in SM2209; COLLIDE_FALLDOWN appears
        /// only here.
        /// </summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
        public const uint SND_PHY_SM_SE_COLLIDE_FALLDOWN = 2271086135U;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794U;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640U;
    }
}
