/*
 * Holds one event list's trigger IDs as compile-time constants with no behaviour, mostly motion
 * sounds named by joint number and object. Some joints have several entries, such as JOINT03 with
 * DROP, HIT and PICKUP or JOINT09 with COLLIDE and SHAKE. Each entry has its own value, so callers
 * must pick the exact member for the action.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1651 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1651_SE_JOINT_ROOT_UTENSIL_SHAKE = 926860738u;
        public const uint SND_MOT_SM1651_SE_JOINT00_BATTLE_FALL_ROLL = 2806695186u;
        public const uint SND_MOT_SM1651_SE_JOINT00_BATTLE_HIT = 2248311085u;
        public const uint SND_MOT_SM1651_SE_JOINT00_BATTLE_ROLL = 3110499594u;
        public const uint SND_MOT_SM1651_SE_JOINT02_DISH_COLLIDE = 4168446478u;
        public const uint SND_MOT_SM1651_SE_JOINT03_DISH_DROP = 2712735034u;
        public const uint SND_MOT_SM1651_SE_JOINT03_DISH_HIT = 1215291895u;
        public const uint SND_MOT_SM1651_SE_JOINT03_DISH_PICKUP = 2718569767u;
        public const uint SND_MOT_SM1651_SE_JOINT06_DISH_SHAKE = 2148615449u;
        public const uint SND_MOT_SM1651_SE_JOINT09_DISH_COLLIDE = 1688533180u;
        public const uint SND_MOT_SM1651_SE_JOINT09_DISH_SHAKE = 62438200u;
        public const uint SND_MOT_SM1651_SE_JOINT11_DISH_SHAKE = 3349926464u;
        public const uint SND_MOT_SM1651_SE_JOINT12_SILVERWARE_SHAKE = 571617121u;
        public const uint SND_MOT_SM1651_SE_JOINT19_CUP_FALL = 2433609370u;
        public const uint SND_MOT_SM1651_SE_JOINT20_CUP_SHAKE = 740872181u;
        public const uint SND_MOT_SM1651_SE_JOINT23_POT_SHAKE = 1035377906u;
        public const uint SND_MOT_SM1651_SE_JOINT29_POT_SHAKE = 2157620512u;
        /// <summary>
        /// The EFF_START and EFF_STOP pair share one suffix but have distinct values, 3256526023
        /// and 3402955974. A stop therefore needs the STOP member; the start ID will not do.
        /// </summary>
        public const uint EFF_START_28DC34D6E35C4AC09E5D9AC4A850AD36 = 3256526023u;
        public const uint EFF_STOP_28DC34D6E35C4AC09E5D9AC4A850AD36 = 3402955974u;
        public const uint SND_MOT_SM1651_SE_JOINT16_DISH_DROP = 1839761845u;
    }
}
