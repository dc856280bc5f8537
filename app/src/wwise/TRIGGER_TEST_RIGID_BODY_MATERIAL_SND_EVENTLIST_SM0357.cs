/*
 * Holds eleven uint trigger IDs as internal constants, none obsolete, in _L and _S name pairs,
 * though the values show no such pairing.
 */
namespace app.wwise
{
    internal class TRIGGER_TEST_RIGID_BODY_MATERIAL_SND_EVENTLIST_SM0357 : TRIGGER_BASE
    {
        
        public const uint SND_DF_SM_SE_BREAK = 2588460047U;
        
        public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114U;
        
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
        
        /// <summary>
        /// SLIDE has only an _L entry, unlike COLLIDE, so there is no _S ID to fall back on.
        /// </summary>
        public const uint SND_PHY_SM_SE_SLIDE_L = 3511168102U;
        
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_L = 1220218162U;
        
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S = 1933421599U;
        
        /// <summary>
        /// PARTS_ROLL likewise has only _L.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_ROLL_L = 1127833893U;
        
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_L = 2288482253U;
        
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S = 1223882069U;
        
        public const uint SND_PHY_TEST_SM0357_SE_MANEQUIN_PARTS_COLLIDE_L = 932150487U;
        
        public const uint SND_PHY_TEST_SM0357_SE_MANEQUIN_COLLIDE_L = 2471080666U;
    }
}
