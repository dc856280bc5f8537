/*
 * Holds Em8100's motion tag hashes, its action ids, and the routine that binds every tag to a
 * motion group of a BasicAnimationController. The tag fields are computed when the class
 * initializes, because makeHash runs at run time. For that reason they are static readonly and
 * cannot serve as switch labels, unlike the const ids in Code. Actions such as IdleGrab use these
 * fields both to request their motion and to subscribe to its events.
 * registerToBasicAnimationController supplies the matching motion group for each tag.
 */
namespace app
{
    /// <summary>
    /// Em8100 action tags. Each value is makeHash of its own name, like the other enemies' tag
    /// tables, so a tag matches the motion tag of the same name.
    /// </summary>
    public class Em8100ActionTag
    {
        /// <summary>
        /// Fields are kept in ordinal name order, and registerToBasicAnimationController lists its
        /// calls in the same order, which makes a missing registration easy to spot when a tag is
        /// added.
        /// </summary>
        public static readonly uint Base_IdleL = MotionDelegate.makeHash("Base_IdleL");
        public static readonly uint Base_IdleR = MotionDelegate.makeHash("Base_IdleR");
        public static readonly uint CleaveL = MotionDelegate.makeHash("CleaveL");
        public static readonly uint CleaveR = MotionDelegate.makeHash("CleaveR");
        /// <summary>
        /// Four death tags, each with its own group in em8100Dead.
        /// </summary>
        public static readonly uint Dead = MotionDelegate.makeHash("Dead");
        public static readonly uint DeadBeam = MotionDelegate.makeHash("DeadBeam");
        public static readonly uint DeadGrab = MotionDelegate.makeHash("DeadGrab");
        public static readonly uint DeadStand = MotionDelegate.makeHash("DeadStand");
        public static readonly uint Descend = MotionDelegate.makeHash("Descend");
        /// <summary>
        /// The Grab movement tags, together with Descend, are the only tags bound as normal moves.
        /// </summary>
        public static readonly uint GrabBL = MotionDelegate.makeHash("GrabBL");
        public static readonly uint GrabBR = MotionDelegate.makeHash("GrabBR");
        public static readonly uint GrabClimb = MotionDelegate.makeHash("GrabClimb");
        public static readonly uint GrabDescend = MotionDelegate.makeHash("GrabDescend");
        public static readonly uint GrabF = MotionDelegate.makeHash("GrabF");
        public static readonly uint GrabL = MotionDelegate.makeHash("GrabL");
        public static readonly uint GrabR = MotionDelegate.makeHash("GrabR");
        public static readonly uint GrabTurnL = MotionDelegate.makeHash("GrabTurnL");
        public static readonly uint GrabTurnR = MotionDelegate.makeHash("GrabTurnR");
        /// <summary>
        /// IdleGrab is the tag the IdleGrab action both requests and subscribes to.
        /// </summary>
        public static readonly uint Idle = MotionDelegate.makeHash("Idle");
        public static readonly uint IdleGrab = MotionDelegate.makeHash("IdleGrab");
        public static readonly uint IdleL = MotionDelegate.makeHash("IdleL");
        public static readonly uint IdleR = MotionDelegate.makeHash("IdleR");
        public static readonly uint IdleStand = MotionDelegate.makeHash("IdleStand");
        public static readonly uint IdleStandL = MotionDelegate.makeHash("IdleStandL");
        public static readonly uint IdleStandR = MotionDelegate.makeHash("IdleStandR");
        /// <summary>
        /// The tags from LBack to LRightR get their groups from em8100Damage.
        /// </summary>
        public static readonly uint LBack = MotionDelegate.makeHash("LBack");
        public static readonly uint LBackL = MotionDelegate.makeHash("LBackL");
        public static readonly uint LBackR = MotionDelegate.makeHash("LBackR");
        public static readonly uint LDrop = MotionDelegate.makeHash("LDrop");
        public static readonly uint LDropDown = MotionDelegate.makeHash("LDropDown");
        public static readonly uint LDropL = MotionDelegate.makeHash("LDropL");
        public static readonly uint LDropLast = MotionDelegate.makeHash("LDropLast");
        public static readonly uint LDropR = MotionDelegate.makeHash("LDropR");
        public static readonly uint LFront = MotionDelegate.makeHash("LFront");
        public static readonly uint LFrontL = MotionDelegate.makeHash("LFrontL");
        public static readonly uint LFrontR = MotionDelegate.makeHash("LFrontR");
        public static readonly uint LGrab = MotionDelegate.makeHash("LGrab");
        public static readonly uint LLeft = MotionDelegate.makeHash("LLeft");
        public static readonly uint LLeftL = MotionDelegate.makeHash("LLeftL");
        public static readonly uint LLeftR = MotionDelegate.makeHash("LLeftR");
        public static readonly uint LRight = MotionDelegate.makeHash("LRight");
        public static readonly uint LRightL = MotionDelegate.makeHash("LRightL");
        public static readonly uint LRightR = MotionDelegate.makeHash("LRightR");
        public static readonly uint Splash = MotionDelegate.makeHash("Splash");
        public static readonly uint SplashGrab = MotionDelegate.makeHash("SplashGrab");
        /// <summary>
        /// StandTurn tags, like the Turn tags further down, take their groups from em8100Basic and
        /// are bound as idle actions.
        /// </summary>
        public static readonly uint StandTurnL = MotionDelegate.makeHash("StandTurnL");
        public static readonly uint StandTurnLR45 = MotionDelegate.makeHash("StandTurnLR45");
        public static readonly uint StandTurnLR90 = MotionDelegate.makeHash("StandTurnLR90");
        public static readonly uint StandTurnR = MotionDelegate.makeHash("StandTurnR");
        public static readonly uint StandTurnRL45 = MotionDelegate.makeHash("StandTurnRL45");
        public static readonly uint StandTurnRL90 = MotionDelegate.makeHash("StandTurnRL90");
        /// <summary>
        /// Every Strike, SupportStrike, TStrike and Tail tag is bound as an attack from
        /// em8100Attack, as are Cleave and Splash.
        /// </summary>
        public static readonly uint StrikeBeamL = MotionDelegate.makeHash("StrikeBeamL");
        public static readonly uint StrikeBeamR = MotionDelegate.makeHash("StrikeBeamR");
        public static readonly uint StrikeGrabL = MotionDelegate.makeHash("StrikeGrabL");
        public static readonly uint StrikeGrabR = MotionDelegate.makeHash("StrikeGrabR");
        public static readonly uint StrikeL = MotionDelegate.makeHash("StrikeL");
        public static readonly uint StrikeOnBeamL = MotionDelegate.makeHash("StrikeOnBeamL");
        public static readonly uint StrikeOnBeamR = MotionDelegate.makeHash("StrikeOnBeamR");
        public static readonly uint StrikeR = MotionDelegate.makeHash("StrikeR");
        public static readonly uint StrikeStandL = MotionDelegate.makeHash("StrikeStandL");
        public static readonly uint StrikeStandR = MotionDelegate.makeHash("StrikeStandR");
        public static readonly uint SupportStrikeBeamL = MotionDelegate.makeHash("SupportStrikeBeamL");
        public static readonly uint SupportStrikeBeamR = MotionDelegate.makeHash("SupportStrikeBeamR");
        public static readonly uint SupportStrikeL = MotionDelegate.makeHash("SupportStrikeL");
        public static readonly uint SupportStrikeR = MotionDelegate.makeHash("SupportStrikeR");
        public static readonly uint TStrikeBeamL = MotionDelegate.makeHash("TStrikeBeamL");
        public static readonly uint TStrikeBeamR = MotionDelegate.makeHash("TStrikeBeamR");
        public static readonly uint TailL = MotionDelegate.makeHash("TailL");
        public static readonly uint TailR = MotionDelegate.makeHash("TailR");
        public static readonly uint Turn180 = MotionDelegate.makeHash("Turn180");
        public static readonly uint TurnL = MotionDelegate.makeHash("TurnL");
        public static readonly uint TurnLL90 = MotionDelegate.makeHash("TurnLL90");
        public static readonly uint TurnLR180 = MotionDelegate.makeHash("TurnLR180");
        public static readonly uint TurnLR90 = MotionDelegate.makeHash("TurnLR90");
        public static readonly uint TurnR = MotionDelegate.makeHash("TurnR");
        public static readonly uint TurnRL180 = MotionDelegate.makeHash("TurnRL180");
        public static readonly uint TurnRL90 = MotionDelegate.makeHash("TurnRL90");
        public static readonly uint TurnRR90 = MotionDelegate.makeHash("TurnRR90");

        /// <summary>
        /// Ids of the actions (Em8100.Action.ActionNo) as the command action container knows them.
        /// </summary>
        public static class Code
        {
            /// <summary>
            /// Consts copied from ActionNo, so they are compile-time values usable as switch
            /// labels. Each one equals what the matching action's ID returns; IdleGrab.ID returns
            /// ActionNo.IdleGrab, which equals Code.IdleGrab.
            /// </summary>
            public const int Idle = (int)Em8100.Action.ActionNo.Idle;
            public const int IdleGrab = (int)Em8100.Action.ActionNo.IdleGrab;
            public const int Walk = (int)Em8100.Action.ActionNo.Walk;
            /// <summary>
            /// TurnWalk has an id here although its tags are hashed inside the TurnWalk action.
            /// </summary>
            public const int TurnWalk = (int)Em8100.Action.ActionNo.TurnWalk;
            public const int Turn = (int)Em8100.Action.ActionNo.Turn;
            public const int Attack = (int)Em8100.Action.ActionNo.Attack;
            public const int Descend = (int)Em8100.Action.ActionNo.Descend;
            public const int Grab = (int)Em8100.Action.ActionNo.Grab;
            public const int GrabClimb = (int)Em8100.Action.ActionNo.GrabClimb;
            public const int GrabDescend = (int)Em8100.Action.ActionNo.GrabDescend;
            public const int GrabTurn = (int)Em8100.Action.ActionNo.GrabTurn;
            public const int Damage = (int)Em8100.Action.ActionNo.Damage;
            public const int Dead = (int)Em8100.Action.ActionNo.Dead;
        }

        /// <summary>
        /// Binds each tag to the motion group of the same name: attack motions as attack actions,
        /// walks as normal moves, the rest as idle actions. Tags without such a group are left out.
        /// </summary>
        public static void registerToBasicAnimationController(BasicAnimationController bac)
        {
            // Each tag field gets exactly one call: the 78 fields above and the 78 calls below
            // pair up one to one, so adding a tag means adding its call here too.
            bac.registerIdleAction(Base_IdleL, MotionGroupIDList.em8100Basic.BaseIdleL);
            bac.registerIdleAction(Base_IdleR, MotionGroupIDList.em8100Basic.BaseIdleR);
            // Attack tags use registerAttackAction with one group from em8100Attack.
            bac.registerAttackAction(CleaveL, MotionGroupIDList.em8100Attack.CleaveL);
            bac.registerAttackAction(CleaveR, MotionGroupIDList.em8100Attack.CleaveR);
            // The death tags are bound as idle actions, each with its own group from em8100Dead.
            bac.registerIdleAction(Dead, MotionGroupIDList.em8100Dead.Dead);
            bac.registerIdleAction(DeadBeam, MotionGroupIDList.em8100Dead.DeadBeam);
            bac.registerIdleAction(DeadGrab, MotionGroupIDList.em8100Dead.DeadGrab);
            bac.registerIdleAction(DeadStand, MotionGroupIDList.em8100Dead.DeadStand);
            // registerNormalMoveAction takes two groups, and every move here passes the same group
            // in both places.
            bac.registerNormalMoveAction(Descend, MotionGroupIDList.em8100Move.Descend, MotionGroupIDList.em8100Move.Descend);
            bac.registerNormalMoveAction(GrabBL, MotionGroupIDList.em8100Move.GrabBL, MotionGroupIDList.em8100Move.GrabBL);
            bac.registerNormalMoveAction(GrabBR, MotionGroupIDList.em8100Move.GrabBR, MotionGroupIDList.em8100Move.GrabBR);
            bac.registerNormalMoveAction(GrabClimb, MotionGroupIDList.em8100Move.GrabClimb, MotionGroupIDList.em8100Move.GrabClimb);
            bac.registerNormalMoveAction(GrabDescend, MotionGroupIDList.em8100Move.GrabDescend, MotionGroupIDList.em8100Move.GrabDescend);
            bac.registerNormalMoveAction(GrabF, MotionGroupIDList.em8100Move.GrabF, MotionGroupIDList.em8100Move.GrabF);
            bac.registerNormalMoveAction(GrabL, MotionGroupIDList.em8100Move.GrabL, MotionGroupIDList.em8100Move.GrabL);
            bac.registerNormalMoveAction(GrabR, MotionGroupIDList.em8100Move.GrabR, MotionGroupIDList.em8100Move.GrabR);
            bac.registerNormalMoveAction(GrabTurnL, MotionGroupIDList.em8100Move.GrabTurnL, MotionGroupIDList.em8100Move.GrabTurnL);
            bac.registerNormalMoveAction(GrabTurnR, MotionGroupIDList.em8100Move.GrabTurnR, MotionGroupIDList.em8100Move.GrabTurnR);
            // Idle and its variants take their groups from em8100Basic.
            bac.registerIdleAction(Idle, MotionGroupIDList.em8100Basic.Idle);
            bac.registerIdleAction(IdleGrab, MotionGroupIDList.em8100Basic.IdleGrab);
            bac.registerIdleAction(IdleL, MotionGroupIDList.em8100Basic.IdleL);
            bac.registerIdleAction(IdleR, MotionGroupIDList.em8100Basic.IdleR);
            bac.registerIdleAction(IdleStand, MotionGroupIDList.em8100Basic.IdleStand);
            bac.registerIdleAction(IdleStandL, MotionGroupIDList.em8100Basic.IdleStandL);
            bac.registerIdleAction(IdleStandR, MotionGroupIDList.em8100Basic.IdleStandR);
            // These tags are registered as idle actions even though their groups sit in
            // em8100Damage; nothing in the call marks them as damage.
            bac.registerIdleAction(LBack, MotionGroupIDList.em8100Damage.LBack);
            bac.registerIdleAction(LBackL, MotionGroupIDList.em8100Damage.LBackL);
            bac.registerIdleAction(LBackR, MotionGroupIDList.em8100Damage.LBackR);
            bac.registerIdleAction(LDrop, MotionGroupIDList.em8100Damage.LDrop);
            bac.registerIdleAction(LDropDown, MotionGroupIDList.em8100Damage.LDropDown);
            bac.registerIdleAction(LDropL, MotionGroupIDList.em8100Damage.LDropL);
            bac.registerIdleAction(LDropLast, MotionGroupIDList.em8100Damage.LDropLast);
            bac.registerIdleAction(LDropR, MotionGroupIDList.em8100Damage.LDropR);
            bac.registerIdleAction(LFront, MotionGroupIDList.em8100Damage.LFront);
            bac.registerIdleAction(LFrontL, MotionGroupIDList.em8100Damage.LFrontL);
            bac.registerIdleAction(LFrontR, MotionGroupIDList.em8100Damage.LFrontR);
            bac.registerIdleAction(LGrab, MotionGroupIDList.em8100Damage.LGrab);
            bac.registerIdleAction(LLeft, MotionGroupIDList.em8100Damage.LLeft);
            bac.registerIdleAction(LLeftL, MotionGroupIDList.em8100Damage.LLeftL);
            bac.registerIdleAction(LLeftR, MotionGroupIDList.em8100Damage.LLeftR);
            bac.registerIdleAction(LRight, MotionGroupIDList.em8100Damage.LRight);
            bac.registerIdleAction(LRightL, MotionGroupIDList.em8100Damage.LRightL);
            bac.registerIdleAction(LRightR, MotionGroupIDList.em8100Damage.LRightR);
            // Splash and SplashGrab are bound as attacks, the same as the strike tags below.
            bac.registerAttackAction(Splash, MotionGroupIDList.em8100Attack.Splash);
            bac.registerAttackAction(SplashGrab, MotionGroupIDList.em8100Attack.SplashGrab);
            bac.registerIdleAction(StandTurnL, MotionGroupIDList.em8100Basic.StandTurnL);
            bac.registerIdleAction(StandTurnLR45, MotionGroupIDList.em8100Basic.StandTurnLR45);
            bac.registerIdleAction(StandTurnLR90, MotionGroupIDList.em8100Basic.StandTurnLR90);
            bac.registerIdleAction(StandTurnR, MotionGroupIDList.em8100Basic.StandTurnR);
            bac.registerIdleAction(StandTurnRL45, MotionGroupIDList.em8100Basic.StandTurnRL45);
            bac.registerIdleAction(StandTurnRL90, MotionGroupIDList.em8100Basic.StandTurnRL90);
            // Beam, grab, stand and support variants each get their own attack group; the L and R
            // forms of a tag are never shared.
            bac.registerAttackAction(StrikeBeamL, MotionGroupIDList.em8100Attack.StrikeBeamL);
            bac.registerAttackAction(StrikeBeamR, MotionGroupIDList.em8100Attack.StrikeBeamR);
            bac.registerAttackAction(StrikeGrabL, MotionGroupIDList.em8100Attack.StrikeGrabL);
            bac.registerAttackAction(StrikeGrabR, MotionGroupIDList.em8100Attack.StrikeGrabR);
            bac.registerAttackAction(StrikeL, MotionGroupIDList.em8100Attack.StrikeL);
            bac.registerAttackAction(StrikeOnBeamL, MotionGroupIDList.em8100Attack.StrikeOnBeamL);
            bac.registerAttackAction(StrikeOnBeamR, MotionGroupIDList.em8100Attack.StrikeOnBeamR);
            bac.registerAttackAction(StrikeR, MotionGroupIDList.em8100Attack.StrikeR);
            bac.registerAttackAction(StrikeStandL, MotionGroupIDList.em8100Attack.StrikeStandL);
            bac.registerAttackAction(StrikeStandR, MotionGroupIDList.em8100Attack.StrikeStandR);
            bac.registerAttackAction(SupportStrikeBeamL, MotionGroupIDList.em8100Attack.SupportStrikeBeamL);
            bac.registerAttackAction(SupportStrikeBeamR, MotionGroupIDList.em8100Attack.SupportStrikeBeamR);
            bac.registerAttackAction(SupportStrikeL, MotionGroupIDList.em8100Attack.SupportStrikeL);
            bac.registerAttackAction(SupportStrikeR, MotionGroupIDList.em8100Attack.SupportStrikeR);
            bac.registerAttackAction(TStrikeBeamL, MotionGroupIDList.em8100Attack.TStrikeBeamL);
            bac.registerAttackAction(TStrikeBeamR, MotionGroupIDList.em8100Attack.TStrikeBeamR);
            bac.registerAttackAction(TailL, MotionGroupIDList.em8100Attack.TailL);
            bac.registerAttackAction(TailR, MotionGroupIDList.em8100Attack.TailR);
            // Turn tags take one em8100Basic group each, like the StandTurn tags above.
            bac.registerIdleAction(Turn180, MotionGroupIDList.em8100Basic.Turn180);
            bac.registerIdleAction(TurnL, MotionGroupIDList.em8100Basic.TurnL);
            bac.registerIdleAction(TurnLL90, MotionGroupIDList.em8100Basic.TurnLL90);
            bac.registerIdleAction(TurnLR180, MotionGroupIDList.em8100Basic.TurnLR180);
            bac.registerIdleAction(TurnLR90, MotionGroupIDList.em8100Basic.TurnLR90);
            bac.registerIdleAction(TurnR, MotionGroupIDList.em8100Basic.TurnR);
            bac.registerIdleAction(TurnRL180, MotionGroupIDList.em8100Basic.TurnRL180);
            bac.registerIdleAction(TurnRL90, MotionGroupIDList.em8100Basic.TurnRL90);
            // Last tag in field order; a new tag sorted after TurnRR90 gets its call after this
            // line.
            bac.registerIdleAction(TurnRR90, MotionGroupIDList.em8100Basic.TurnRR90);
        }
    }
}
