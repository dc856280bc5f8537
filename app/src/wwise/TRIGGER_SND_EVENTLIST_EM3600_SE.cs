/*
 * Declares named uint trigger IDs for EM3600 SE motion events as compile-time constants in a class
 * derived from TRIGGER_BASE, mostly in L/R pairs. The class holds no state and has no methods, so
 * no call order applies; callers use the values directly, and each const is copied into the
 * calling code at compile time. The last seven members carry Obsolete attributes that only warn,
 * so references to them still build.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM3600_SE

    using System;



    /// <summary>
    /// Values span the full uint range. For example, SND_AUTO_EM3600_SE_MVMT_RIGHT_ARM at
    /// 3935112720 exceeds int.MaxValue, so an unchecked cast to int turns it into -359854576, and
    /// comparisons must stay in uint to match.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_EM3600_SE : TRIGGER_BASE {

        /// <summary>
        /// These four limb IDs are separate from the obsolete ARM_L, ARM_R, LEG_L and LEG_R
        /// constants at the end of the class. For the left arm the values are 920583605 against
        /// 1203100896, so moving a caller from one name to the other changes the ID it gets.
        /// </summary>
        public const uint SND_AUTO_EM3600_SE_MVMT_LEFT_ARM = 920583605u;

        public const uint SND_AUTO_EM3600_SE_MVMT_RIGHT_ARM = 3935112720u;

        public const uint SND_AUTO_EM3600_SE_MVMT_LEFT_LEG = 1290392920u;

        public const uint SND_AUTO_EM3600_SE_MVMT_RIGHT_LEG = 3454262574u;

        public const uint SND_AUTO_EM3600_SE_MVMT_BODY_TWIST_SOFT = 569889762u;

        public const uint SND_AUTO_EM3600_SE_MVMT_BODY_TWIST_HARD = 718106073u;

        public const uint SND_AUTO_EM3600_SE_MVMT_SILENCE = 3028865552u;

        /// <summary>
        /// Sizes S, M and L each get an L_HAND and an R_HAND ID. The values follow no arithmetic
        /// pattern (S gives 678524886 and 1421436709), so a caller choosing by size and side has to
        /// name one of the six constants rather than compute it.
        /// </summary>
        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_S_L_HAND = 678524886u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_S_R_HAND = 1421436709u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_M_L_HAND = 648329957u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_M_R_HAND = 3151030973u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_L_L_HAND = 1990230672u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_L_R_HAND = 4245123123u;

        public const uint SND_MOT_EM3600_SE_ATK_HANDCLAP = 1496006657u;

        public const uint SND_MOT_EM3600_SE_MVMT_SHOULDER_L = 383707941u;

        public const uint SND_MOT_EM3600_SE_MVMT_SHOULDER_R = 3980654071u;

        public const uint SND_MOT_EM3600_SE_BITE_A = 3768006921u;

        public const uint SND_DF_EM3600_SE_COLLAPSE = 2623624041u;

        public const uint SND_MOT_EM3600_SE_MOLD = 3476636883u;

        public const uint SND_MOT_EM3600_SE_MVMT_DEATH = 1379389584u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_STANDUP = 2249759296u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_WAIST = 3334311151u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_DAMAGE = 3692681976u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_QUICK = 4200082786u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_FLOOR = 3752415803u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_NECK = 2295055680u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_NECK_RECOVERY = 3219391964u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_JUMP = 4291020517u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ACTION = 4273916412u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_L = 1387789434u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_R = 4094612599u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SWING_L = 4165532083u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SWING_R = 2556245164u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_SHORT_L = 1296409243u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_SHORT_R = 286383586u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_TWIST_SOFT_SHORT = 3434058584u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_XL_L = 1395874495u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_XL_R = 4211208418u;

        /// <summary>
        /// This ID has no _R partner, and its value 3804807577 differs from WHOOSH_ATTACK_L_L_HAND
        /// (1990230672), so the two names are not aliases.
        /// </summary>
        public const uint SND_MOT_EM3600_SE_WHOOSH_ATTACK_L = 3804807577u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_GRAB_L = 217266327u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_GRAB_R = 1263717052u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_GRAPPLE_L = 4060860578u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_GRAPPLE_R = 1717549381u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_THROW_L = 2961803025u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_THROW_R = 1734646864u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_WALK = 1523083694u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_RUN = 4138978093u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_STEP = 2383101629u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_JUMP = 2235320669u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_LANDING = 3978214971u;

        public const uint SND_MOT_EM3600_SE_SCRAPE_CONC_01 = 4028611918u;

        public const uint SND_MOT_EM3600_SE_SCRAPE_CONC_02 = 576156411u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_STEP_FIRST = 1475915795u;

        public const uint SND_MOT_EM3600_SE_SPAWNING = 2040350906u;

        public const uint SND_MOT_EM3600_SE_PRE_SPAWNING = 1241594501u;

        public const uint SND_MOT_EM3600_SE_GRAB_SLOW_L = 609691149u;

        public const uint SND_MOT_EM3600_SE_GRAB_SLOW_R = 625446609u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_STRUGGLE_L = 3649722561u;

        public const uint SND_MOT_EM3600_SE_WHOOSH_STRUGGLE_R = 1680722015u;

        public const uint SND_MOT_EM3600_SE_GRAB_L = 3217957531u;

        public const uint SND_MOT_EM3600_SE_GRAB_R = 836169316u;

        public const uint SND_MOT_EM3600_SE_GRAB_END_L = 3291459594u;

        public const uint SND_MOT_EM3600_SE_GRAB_END_R = 163484889u;

        public const uint SND_MOT_EM3600_SE_GRAB_SHOULDER_L = 3492311824u;

        public const uint SND_MOT_EM3600_SE_GRAB_SHOULDER_R = 2372575280u;

        public const uint SND_MOT_EM3600_SE_PUSH_L = 200927291u;

        public const uint SND_MOT_EM3600_SE_PUSH_R = 1073903131u;

        public const uint SND_MOT_EM3600_SE_BITE_B = 3114687325u;

        public const uint SND_MOT_EM3600_SE_LAUNCHING = 2664657073u;

        public const uint SND_MOT_EM3600_SE_IMPACT_BODYFALL = 1319512837u;

        public const uint SND_MOT_EM3600_SE_GRAB_END_HARD_L = 3284135448u;

        public const uint SND_MOT_EM3600_SE_GRAB_END_HARD_R = 57813454u;

        /// <summary>
        /// IMPACT_BODYFALL_REAL (648933946) and IMPACT_BODYFALL above (1319512837) are distinct IDs
        /// despite the shared stem.
        /// </summary>
        public const uint SND_MOT_EM3600_SE_IMPACT_BODYFALL_REAL = 648933946u;

        public const uint SND_MOT_EM3600_SE_FALL = 2963007561u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_SLOW_L = 1614397694u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_SIGN_SLOW_R = 1379710890u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_CHOKE_L = 1890223727u;

        public const uint SND_MOT_EM3600_SE_MVMT_BODY_CHOKE_R = 3067528861u;

        public const uint SND_MOT_EM3600_SE_FIREPLACE1 = 2788621454u;

        public const uint SND_MOT_EM3600_SE_FIREPLACE2 = 152069740u;

        public const uint SND_MOT_EM3600_SE_WINDOW1 = 2900499817u;

        public const uint SND_MOT_EM3600_SE_WINDOW2 = 2624445752u;

        public const uint SND_MOT_EM3600_SE_FLOOR1 = 3090181430u;

        public const uint SND_MOT_EM3600_SE_BITE_C = 637181864u;

        /// <summary>
        /// The attribute's second argument is false, so each reference builds with a warning
        /// showing the message. This constant does not alias SND_DF_EM3600_SE_COLLAPSE, whose value
        /// is 2623624041 against 736421643 here.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MOT_EM3600_SE_COLLAPSE = 736421643u;

        /// <summary>
        /// This value, 3518071202, and the STOP value below it, 4147760645, equal the non-obsolete
        /// SND_DF_EM_DMG_ATTRIBUTION and SND_DF_STOP_EM_DMG_ATTRIBUTION in
        /// TRIGGER_SND_EVENTLIST_EM4000_DMG. Both classes therefore give the same ID whichever one
        /// a caller names.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_AUTO_EM3600_SE_MVMT_ARM_L = 1203100896u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_AUTO_EM3600_SE_MVMT_ARM_R = 3896525664u;

        /// <summary>
        /// Like the other obsolete limb IDs, LEG_L (6422770) differs from its newer-named
        /// counterpart SND_AUTO_EM3600_SE_MVMT_LEFT_LEG (1290392920).
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_AUTO_EM3600_SE_MVMT_LEG_L = 6422770u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_AUTO_EM3600_SE_MVMT_LEG_R = 2263851786u;
    }
}
