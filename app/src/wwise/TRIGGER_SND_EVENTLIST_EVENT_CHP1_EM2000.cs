/*
 * Collects this group's trigger IDs as uint compile-time constants on a TRIGGER_BASE subclass,
 * with no methods or state. Callers read each value by name and the compiler copies the literal
 * into their code, so an edited value reaches only code rebuilt against this class. Entries are
 * either active or flagged Obsolete, which still compile but warn at each use. The two kinds are
 * interleaved rather than grouped.
 */
using System;

namespace app.wwise {
    /// <summary>
    /// No access modifier is given, so the class is internal and its constants are visible only
    /// within the same assembly; they are read through the type name.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM2000 : TRIGGER_BASE
    {
        /// <summary>
        /// Values carry no order relative to the names: 1ST_STAB is 2557744488 while the next,
        /// 1ST_WALL_HIT, is 746976625. Compare these IDs by equality, never by range or sequence.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_STAB = 2557744488u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_WALL_HIT = 746976625u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_STAB_DEATH = 1741702001u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_STAB_WALL = 2311382333u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_KNIFE_GUARD = 1096726996u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_GLASS = 675335671u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_HIT_PUNCH = 1721321617u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_KNEE_DOWN = 1543377740u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_DOOR_BREAK_2CH = 2529112764u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_PUSHED_HEAD = 2610505935u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_STAB_MELEE = 3684325498u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_3RD_CHAINESAW_ON = 2676916039u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_3RD_CUT_ARM = 932504354u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_WHOOSH = 3629127627u;
        /// <summary>
        /// This entry and the 4TH_ entries after it, through MOUNT_UP, are marked Obsolete.
        /// Referencing them raises compiler warning CS0618 but still compiles, because the
        /// attribute gets only a message and so IsError stays false.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_WOODDOOR_BREAK_01 = 1396463453u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_WOODFLOOR_BREAK = 2806153606u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_SHOTGUN_SHOT = 2291378274u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_WOODDOOR_BREAK_02 = 327412120u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_DAMAGE_01 = 2438243750u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_DAMAGE_02 = 1094002162u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_SAW_01 = 2462366850u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_SAW_02 = 2451254674u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_SAW_03 = 1195773296u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_UP = 2348411395u;
        /// <summary>
        /// MOUNT_DAMAGE_03 and the three entries after it are not Obsolete, unlike MOUNT_DAMAGE_01
        /// and _02 above. A search by prefix therefore finds both kinds.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_MOUNT_DAMAGE_03 = 2300360552u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_STAB_DEAD = 756583092u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_PULL_DEAD = 170525834u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_PL_DEAD_DAMAGE = 403555838u;
        /// <summary>
        /// Six more Obsolete entries follow, down to CATCH_ARM. CATCH_ARM_R and CATCH_ARM_L further
        /// down are separate active constants with their own values, not aliases of it.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_CHAINSAW_DROP = 3718840556u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_PL_DEAD = 452610885u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_CHAINSAW_GUARD = 2588507390u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_PL_DEAD_LONG = 3809620631u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_PL_DEAD_MIDDLE = 3458543443u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCH_ARM = 2446939771u;

        /// <summary>
        /// From here to the end of the class no entry carries Obsolete. The compiler accepts two
        /// constants with the same value without complaint, so a new entry must be checked against
        /// the existing ones by hand when distinct IDs are needed.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_APPEAR = 1683226402u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_FS_03 = 1124193199u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_FS_04 = 2855620470u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_FS_05 = 1862625781u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_HAND_01 = 568495546u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_HAND_02 = 1419856322u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_HAND_03 = 758068523u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_KNIFE = 3572176530u;
        /// <summary>
        /// Values span the full uint range. ADD_MOVE_01 is 4200573173, above int.MaxValue
        /// 2147483647, so an unchecked cast to int gives 4200573173 − 4294967296 = −94394123. A
        /// checked or constant conversion fails to compile, so store and pass these as uint.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_01 = 4200573173u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_02 = 2962229361u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_03 = 3704263641u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_04 = 3249088565u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_05 = 2623346078u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_ADD_MOVE_06 = 646613474u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_BLOOD_DRIP = 3054818442u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_BLOOD_SPLASH = 1965792257u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCHED_ARM = 1998656406u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCH_HEAD = 142503965u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_STAB_DRIVER = 1198551462u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HAND_WALL_HIT = 719027169u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNIFE_GUARD_SMALL = 1637588229u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_STAB_DRIVER_WALL = 1686480351u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW = 578794016u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_BLOOD_SPLASH_FINISH = 1329342796u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_SAW_FINISH = 55168360u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HEADBUTT_01 = 19370934u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HEADBUTT_02 = 1012433989u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HEADBUTT_03 = 330815996u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNIFE_GUARD_SNAP = 3516513375u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNIFE_PULL_OUT = 3369922628u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNIFE_SOUND = 1084541048u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_PUSH_HEAD = 261153318u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_PUSHED_BODY = 2440471468u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_RUSH_ARM_A = 1409367099u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_RUSH_ARM_B = 2611126216u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_RUSH_ARM_C = 677036139u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_SQUEEZE = 564581635u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCH_ARM_R = 3475254920u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_WOODCHIP_GUARD = 3654663007u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_STAB = 1820761991u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_2ND_STAB_MELEE = 887500275u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_WOODCHIP_PULL_OUT = 59233817u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_CLOTH = 346651908u;
        /// <summary>
        /// 4TH_WOODHIT is active, while most 4TH_ entries above it are Obsolete, so the prefix
        /// alone does not tell whether a constant is usable.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_4TH_WOODHIT = 4117722006u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCH_ARM_L = 1266205308u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_STAND_UP = 2994286847u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_CATCH_SHOULDER = 3733746783u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_GRAB_WOODCHIP = 4127476469u;
        /// <summary>
        /// THROW_PL_01 through THROW_PL_04_2CH and the unnumbered THROW_PL further down are
        /// distinct constants with unrelated values; none is derived from another.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL_01 = 2852296383u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL_02 = 3854465083u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL_03 = 277808526u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL_04_2CH = 3903722650u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_WOODCHIP_01 = 4169156737u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HAND_CATCH_ADD = 1481024921u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_HAND_POSE = 2365453435u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNEE_POSE = 1615682482u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_POSE_L = 802526891u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_POSE_R = 1996423700u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_STAIR_DASH = 3200796918u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_DOWN = 2283772824u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL = 2272598159u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_THROW_PL_FOOT = 3798450568u;
        /// <summary>
        /// Entries are appended without grouping by name: KNIFE_WALL_PULL_OUT, QUICK_STAND and
        /// 1ST_WALL_HIT2 follow unrelated ones. Find constants by name search rather than by
        /// position.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_KNIFE_WALL_PULL_OUT = 1577043322u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_QUICK_STAND = 1081499964u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_1ST_WALL_HIT2 = 1510421204u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_PL_DOWN1 = 3257652400u;
        /// <summary>
        /// A new constant can go anywhere in the class body, since neither order nor position
        /// affects a const's value.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_SE_PL_DOWN2 = 3583260689u;

    }
}
