/*
 * Declares em2100's MotionGroupID values as static readonly fields, each built from a Guid parsed
 * from a literal plus two integers, and gathers all 20 into AllIDs in declaration order. The four
 * damage and idle entries stand alone with 0, 0. Jog and PivotTurnScared are _Left/_Right pairs
 * that share a Guid and use 0 and 1 for the first integer, and the three WalkScared strafe sets
 * each share one Guid across four entries.
 */
using System;

namespace app.MotionGroupIDList
{
    public class em2100
    {
        public static readonly MotionGroupID DamageLightEnd = new MotionGroupID(new Guid("011b6cbe-bed1-48ef-bb14-420acd04ef99"), 0, 0);
        public static readonly MotionGroupID DamageLightLoop = new MotionGroupID(new Guid("35254970-d87d-4101-8984-81a4e4fd6862"), 0, 0);
        public static readonly MotionGroupID DamageLightStart = new MotionGroupID(new Guid("946fc362-8fc8-4304-bd88-ed603d8c4b84"), 0, 0);
        public static readonly MotionGroupID IdleScared = new MotionGroupID(new Guid("d044d109-394e-4886-b63f-651b8f97475c"), 0, 0);
        /// <summary>
        /// Jog_Left and Jog_Right differ only in the first integer, 0 versus 1, so a lookup on the
        /// Guid alone matches both.
        /// </summary>
        public static readonly MotionGroupID Jog_Left = new MotionGroupID(new Guid("efd90f04-8ecf-4839-84cc-5f28846a426c"), 0, 0);
        public static readonly MotionGroupID Jog_Right = new MotionGroupID(new Guid("efd90f04-8ecf-4839-84cc-5f28846a426c"), 1, 0);
        public static readonly MotionGroupID PivotTurnScared_Left = new MotionGroupID(new Guid("82e820a0-df98-4804-a314-089048d7cfd8"), 0, 0);
        public static readonly MotionGroupID PivotTurnScared_Right = new MotionGroupID(new Guid("82e820a0-df98-4804-a314-089048d7cfd8"), 1, 0);
        /// <summary>
        /// Each strafe set maps LeftFront to 0, 0, RightFront to 1, 0, LeftBack to 2, 1 and
        /// RightBack to 3, 1 under a single Guid. The fields are ordered alphabetically, not by
        /// that first integer.
        /// </summary>
        public static readonly MotionGroupID WalkScaredFastStrafe_LeftBack = new MotionGroupID(new Guid("61209e5d-955b-41da-aeef-b5c57f79c2d1"), 2, 1);
        public static readonly MotionGroupID WalkScaredFastStrafe_LeftFront = new MotionGroupID(new Guid("61209e5d-955b-41da-aeef-b5c57f79c2d1"), 0, 0);
        public static readonly MotionGroupID WalkScaredFastStrafe_RightBack = new MotionGroupID(new Guid("61209e5d-955b-41da-aeef-b5c57f79c2d1"), 3, 1);
        public static readonly MotionGroupID WalkScaredFastStrafe_RightFront = new MotionGroupID(new Guid("61209e5d-955b-41da-aeef-b5c57f79c2d1"), 1, 0);
        public static readonly MotionGroupID WalkScaredSlowStrafe_LeftBack = new MotionGroupID(new Guid("512a3890-b6c3-4fa3-80fd-9bd96d12f78b"), 2, 1);
        public static readonly MotionGroupID WalkScaredSlowStrafe_LeftFront = new MotionGroupID(new Guid("512a3890-b6c3-4fa3-80fd-9bd96d12f78b"), 0, 0);
        public static readonly MotionGroupID WalkScaredSlowStrafe_RightBack = new MotionGroupID(new Guid("512a3890-b6c3-4fa3-80fd-9bd96d12f78b"), 3, 1);
        public static readonly MotionGroupID WalkScaredSlowStrafe_RightFront = new MotionGroupID(new Guid("512a3890-b6c3-4fa3-80fd-9bd96d12f78b"), 1, 0);
        public static readonly MotionGroupID WalkScaredStrafe_LeftBack = new MotionGroupID(new Guid("26f08bdd-2cc4-49a3-bdd4-9c6657d8dd6b"), 2, 1);
        public static readonly MotionGroupID WalkScaredStrafe_LeftFront = new MotionGroupID(new Guid("26f08bdd-2cc4-49a3-bdd4-9c6657d8dd6b"), 0, 0);
        public static readonly MotionGroupID WalkScaredStrafe_RightBack = new MotionGroupID(new Guid("26f08bdd-2cc4-49a3-bdd4-9c6657d8dd6b"), 3, 1);
        public static readonly MotionGroupID WalkScaredStrafe_RightFront = new MotionGroupID(new Guid("26f08bdd-2cc4-49a3-bdd4-9c6657d8dd6b"), 1, 0);
        /// <summary>
        /// Holds all 20 fields declared here. It must stay below them because static initializers
        /// run in textual order, and readonly fixes only the array reference, not its elements.
        /// </summary>
        public static readonly MotionGroupID[] AllIDs = new MotionGroupID[] {
            DamageLightEnd,
            DamageLightLoop,
            DamageLightStart,
            IdleScared,
            Jog_Left,
            Jog_Right,
            PivotTurnScared_Left,
            PivotTurnScared_Right,
            WalkScaredFastStrafe_LeftBack,
            WalkScaredFastStrafe_LeftFront,
            WalkScaredFastStrafe_RightBack,
            WalkScaredFastStrafe_RightFront,
            WalkScaredSlowStrafe_LeftBack,
            WalkScaredSlowStrafe_LeftFront,
            WalkScaredSlowStrafe_RightBack,
            WalkScaredSlowStrafe_RightFront,
            WalkScaredStrafe_LeftBack,
            WalkScaredStrafe_LeftFront,
            WalkScaredStrafe_RightBack,
            WalkScaredStrafe_RightFront,
        };
    }
}
