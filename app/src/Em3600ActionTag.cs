/*
 * Defines the em3600 action tags and links them to animation. Each tag is a uint built with
 * MotionDelegate.makeHash from a string spelled like the field's name.
 * registerToBasicAnimationController then hands every tag to a BasicAnimationController together
 * with one or more motion groups from MotionGroupIDList.em3600. The register method chosen sets
 * how many groups a tag receives: one for idle, one-motion and attack actions, a left/right pair
 * for normal-move and pivot-turn actions, and four for the strafe action. The tag fields are
 * static and initialize before the method can read them, so the method needs no setup call first.
 */
namespace app
{
    /// <summary>
    /// Keeps only static data and one static method. There is no instance state, and nothing here
    /// remembers which controllers have already been registered.
    /// </summary>
    public class Em3600ActionTag
    {
        /// <summary>
        /// The fields are not grouped by posture or kind. Each one is makeHash of its own name
        /// string, so the textual order of this list has no bearing on the values.
        /// </summary>
        public static readonly uint BPunchR = MotionDelegate.makeHash("BPunchR");
        public static readonly uint RPunchLFourLeg = MotionDelegate.makeHash("RPunchLFourLeg");
        public static readonly uint BPunchB = MotionDelegate.makeHash("BPunchB");
        public static readonly uint BUpperStandUp = MotionDelegate.makeHash("BUpperStandUp");
        public static readonly uint FourLegStart = MotionDelegate.makeHash("FourLegStart");
        public static readonly uint StepB = MotionDelegate.makeHash("StepB");
        public static readonly uint JumpAttackWall = MotionDelegate.makeHash("JumpAttackWall");
        public static readonly uint StareTargetDeadFaceUp = MotionDelegate.makeHash("StareTargetDeadFaceUp");
        public static readonly uint StareTargetDeadProne = MotionDelegate.makeHash("StareTargetDeadProne");
        public static readonly uint LPunchRFourLeg = MotionDelegate.makeHash("LPunchRFourLeg");
        public static readonly uint RPunchDownFourLeg = MotionDelegate.makeHash("RPunchDownFourLeg");
        /// <summary>
        /// TwoLegMove is one of the names shared with Em3600CommandID. The two classes produce
        /// their numbers with different functions, so the tag and the command ID for the same name
        /// are separate values.
        /// </summary>
        public static readonly uint TwoLegMove = MotionDelegate.makeHash("TwoLegMove");
        public static readonly uint LBackSwing = MotionDelegate.makeHash("LBackSwing");
        public static readonly uint FourLegRevEnd = MotionDelegate.makeHash("FourLegRevEnd");
        public static readonly uint FourLegMoveLeft = MotionDelegate.makeHash("FourLegMoveLeft");
        public static readonly uint LPunch = MotionDelegate.makeHash("LPunch");
        public static readonly uint Dead = MotionDelegate.makeHash("Dead");
        public static readonly uint CellAttack = MotionDelegate.makeHash("CellAttack");
        public static readonly uint FourLegIdle = MotionDelegate.makeHash("FourLegIdle");
        public static readonly uint RUpper = MotionDelegate.makeHash("RUpper");
        public static readonly uint LPunchDown = MotionDelegate.makeHash("LPunchDown");
        public static readonly uint LPunchDownFourLeg = MotionDelegate.makeHash("LPunchDownFourLeg");
        public static readonly uint SneakDamage = MotionDelegate.makeHash("SneakDamage");
        public static readonly uint Sneak = MotionDelegate.makeHash("Sneak");
        public static readonly uint Stride = MotionDelegate.makeHash("Stride");
        public static readonly uint DoorOpen = MotionDelegate.makeHash("DoorOpen");
        public static readonly uint StepRFast = MotionDelegate.makeHash("StepRFast");
        public static readonly uint Menace = MotionDelegate.makeHash("Menace");
        public static readonly uint ClimbFourLeg = MotionDelegate.makeHash("ClimbFourLeg");
        public static readonly uint JumpM = MotionDelegate.makeHash("JumpM");
        public static readonly uint StepF = MotionDelegate.makeHash("StepF");
        public static readonly uint FourLegRevStart = MotionDelegate.makeHash("FourLegRevStart");
        public static readonly uint TwoLegJumpOff = MotionDelegate.makeHash("TwoLegJumpOff");
        public static readonly uint WindowAttack = MotionDelegate.makeHash("WindowAttack");
        public static readonly uint LPunchLFourLeg = MotionDelegate.makeHash("LPunchLFourLeg");
        public static readonly uint RBackSwing = MotionDelegate.makeHash("RBackSwing");
        public static readonly uint FourLegRevMove = MotionDelegate.makeHash("FourLegRevMove");
        public static readonly uint FloorAttackV1 = MotionDelegate.makeHash("FloorAttackV1");
        public static readonly uint RPunchDown = MotionDelegate.makeHash("RPunchDown");
        public static readonly uint FourLegMoveRight = MotionDelegate.makeHash("FourLegMoveRight");
        public static readonly uint FourLegRevFall = MotionDelegate.makeHash("FourLegRevFall");
        public static readonly uint GenerateCancelCell = MotionDelegate.makeHash("GenerateCancelCell");
        public static readonly uint FloorAttack = MotionDelegate.makeHash("FloorAttack");
        public static readonly uint StepL = MotionDelegate.makeHash("StepL");
        public static readonly uint GetOver = MotionDelegate.makeHash("GetOver");
        public static readonly uint FourLegMove = MotionDelegate.makeHash("FourLegMove");
        public static readonly uint FourLegRevIdle = MotionDelegate.makeHash("FourLegRevIdle");
        public static readonly uint FallDamage = MotionDelegate.makeHash("FallDamage");
        public static readonly uint Descend = MotionDelegate.makeHash("Descend");
        public static readonly uint FourLegMoveTurnRight = MotionDelegate.makeHash("FourLegMoveTurnRight");
        public static readonly uint FourLegMoveTurnLeft = MotionDelegate.makeHash("FourLegMoveTurnLeft");
        public static readonly uint LPunchWalk = MotionDelegate.makeHash("LPunchWalk");
        public static readonly uint DescendFourLeg = MotionDelegate.makeHash("DescendFourLeg");
        public static readonly uint SneakEnd = MotionDelegate.makeHash("SneakEnd");
        public static readonly uint WallDown = MotionDelegate.makeHash("WallDown");
        public static readonly uint FourLegMoveBack = MotionDelegate.makeHash("FourLegMoveBack");
        public static readonly uint FourLegTurn = MotionDelegate.makeHash("FourLegTurn");
        public static readonly uint FourLegStartTurn = MotionDelegate.makeHash("FourLegStartTurn");
        public static readonly uint StepBFourLeg = MotionDelegate.makeHash("StepBFourLeg");
        public static readonly uint Appear = MotionDelegate.makeHash("Appear");
        public static readonly uint JumpAttackWallLow = MotionDelegate.makeHash("JumpAttackWallLow");
        public static readonly uint BPunchL = MotionDelegate.makeHash("BPunchL");
        public static readonly uint TwoLegTurn = MotionDelegate.makeHash("TwoLegTurn");
        public static readonly uint RPunchWalk = MotionDelegate.makeHash("RPunchWalk");
        public static readonly uint BackJump = MotionDelegate.makeHash("BackJump");
        public static readonly uint DropAttack = MotionDelegate.makeHash("DropAttack");
        public static readonly uint RPunchRFourLeg = MotionDelegate.makeHash("RPunchRFourLeg");
        public static readonly uint StepLFourLeg = MotionDelegate.makeHash("StepLFourLeg");
        public static readonly uint MountAttackFourLeg = MotionDelegate.makeHash("MountAttackFourLeg");
        public static readonly uint FallDamageForce = MotionDelegate.makeHash("FallDamageForce");
        public static readonly uint FallDamageCell = MotionDelegate.makeHash("FallDamageCell");
        public static readonly uint JumpAttackCellRev = MotionDelegate.makeHash("JumpAttackCellRev");
        public static readonly uint StepRFourLeg = MotionDelegate.makeHash("StepRFourLeg");
        public static readonly uint RPunch = MotionDelegate.makeHash("RPunch");
        public static readonly uint BPunchF = MotionDelegate.makeHash("BPunchF");
        public static readonly uint Generate = MotionDelegate.makeHash("Generate");
        public static readonly uint RPunchL = MotionDelegate.makeHash("RPunchL");
        public static readonly uint GenerateCancelWall = MotionDelegate.makeHash("GenerateCancelWall");
        public static readonly uint TwoLegMoveBack = MotionDelegate.makeHash("TwoLegMoveBack");
        public static readonly uint JumpCell = MotionDelegate.makeHash("JumpCell");
        public static readonly uint ThrowAttackF = MotionDelegate.makeHash("ThrowAttackF");
        public static readonly uint StepR = MotionDelegate.makeHash("StepR");
        public static readonly uint Fall = MotionDelegate.makeHash("Fall");
        public static readonly uint FireDamage = MotionDelegate.makeHash("FireDamage");
        public static readonly uint StepLFast = MotionDelegate.makeHash("StepLFast");
        public static readonly uint JumpAttackWallRev = MotionDelegate.makeHash("JumpAttackWallRev");
        public static readonly uint TwoLegIdle = MotionDelegate.makeHash("TwoLegIdle");
        public static readonly uint FourLegEnd = MotionDelegate.makeHash("FourLegEnd");
        public static readonly uint TwoLegDamage = MotionDelegate.makeHash("TwoLegDamage");
        public static readonly uint LPunchR = MotionDelegate.makeHash("LPunchR");
        public static readonly uint ComboAttack = MotionDelegate.makeHash("ComboAttack");
        public static readonly uint Hide = MotionDelegate.makeHash("Hide");
        public static readonly uint Climb = MotionDelegate.makeHash("Climb");
        public static readonly uint JumpAttackCell = MotionDelegate.makeHash("JumpAttackCell");
        public static readonly uint FourLegDamage = MotionDelegate.makeHash("FourLegDamage");
        public static readonly uint WallUp = MotionDelegate.makeHash("WallUp");
        public static readonly uint ChokeAttack = MotionDelegate.makeHash("ChokeAttack");
        public static readonly uint MountAttack = MotionDelegate.makeHash("MountAttack");
        public static readonly uint JumpS = MotionDelegate.makeHash("JumpS");
        public static readonly uint TwoLegMoveStrafe = MotionDelegate.makeHash("TwoLegMoveStrafe");
        public static readonly uint JumpB = MotionDelegate.makeHash("JumpB");
        public static readonly uint LUpper = MotionDelegate.makeHash("LUpper");

        /// <summary>
        /// Registers every tag declared in this class exactly once, each call pairing a tag with
        /// motion group IDs whose names mostly repeat the tag's name. The first call already
        /// dereferences bac, so a null controller throws a NullReferenceException before anything
        /// is registered. Each call to this method registers the full set again on the controller
        /// passed in. To add an action, declare a field above and add a matching register call
        /// here; this method is the only place in the class that links tags to motion groups.
        /// </summary>
        public static void registerToBasicAnimationController(BasicAnimationController bac)
        {
            // Idle registrations take one motion group. Five tags use this form: TwoLegIdle,
            // FourLegIdle, Sneak, FourLegRevIdle and Generate.
            bac.registerIdleAction(Em3600ActionTag.TwoLegIdle,
                app.MotionGroupIDList.em3600.TwoLegIdle);

            // Normal-move registrations take two groups, the _Left group first and the _Right
            // group second. Only TwoLegMove and FourLegMove use this form, and swapping the
            // arguments would swap which group fills each parameter.
            bac.registerNormalMoveAction(Em3600ActionTag.TwoLegMove,
                app.MotionGroupIDList.em3600.TwoLegMove_Left,
                app.MotionGroupIDList.em3600.TwoLegMove_Right);

            bac.registerIdleAction(Em3600ActionTag.FourLegIdle,
                app.MotionGroupIDList.em3600.FourLegIdle);

            bac.registerNormalMoveAction(Em3600ActionTag.FourLegMove,
                app.MotionGroupIDList.em3600.FourLegMove_Left,
                app.MotionGroupIDList.em3600.FourLegMove_Right);

            // FourLegStart and FourLegEnd are a pair, both registered as one-motion actions with a
            // single group of the same name.
            bac.registerOneMotionAction(Em3600ActionTag.FourLegStart,
                app.MotionGroupIDList.em3600.FourLegStart);

            bac.registerOneMotionAction(Em3600ActionTag.FourLegEnd,
                app.MotionGroupIDList.em3600.FourLegEnd);

            // registerAttackAction takes one group, just like registerOneMotionAction. Which of
            // the two a tag goes through is the only thing that tells them apart here, so changing
            // a tag's kind means moving it to the other method.
            bac.registerAttackAction(Em3600ActionTag.LPunch,
                app.MotionGroupIDList.em3600.LPunch);

            bac.registerAttackAction(Em3600ActionTag.RPunch,
                app.MotionGroupIDList.em3600.RPunch);

            // Damage reactions are split by posture into TwoLegDamage and FourLegDamage. These,
            // like the later FallDamage, FireDamage, FallDamageCell, FallDamageForce and
            // SneakDamage, are all one-motion registrations.
            bac.registerOneMotionAction(Em3600ActionTag.TwoLegDamage,
                app.MotionGroupIDList.em3600.TwoLegDamage);

            bac.registerOneMotionAction(Em3600ActionTag.FourLegDamage,
                app.MotionGroupIDList.em3600.FourLegDamage);

            bac.registerOneMotionAction(Em3600ActionTag.Dead,
                app.MotionGroupIDList.em3600.Dead);

            // Climb, Descend and Hide go through registerAttackAction even though they are not
            // strikes. Their four-legged counterparts ClimbFourLeg and DescendFourLeg, at the end
            // of the method, use the same method.
            bac.registerAttackAction(Em3600ActionTag.Climb,
                app.MotionGroupIDList.em3600.Climb);

            bac.registerAttackAction(Em3600ActionTag.Descend,
                app.MotionGroupIDList.em3600.Descend);

            bac.registerAttackAction(Em3600ActionTag.Hide,
                app.MotionGroupIDList.em3600.Hide);

            bac.registerOneMotionAction(Em3600ActionTag.Appear,
                app.MotionGroupIDList.em3600.Appear);

            // Sneak is registered as an idle action with one group. The related SneakDamage and
            // SneakEnd are registered further down as one-motion actions.
            bac.registerIdleAction(Em3600ActionTag.Sneak,
                app.MotionGroupIDList.em3600.Sneak);

            bac.registerAttackAction(Em3600ActionTag.MountAttack,
                app.MotionGroupIDList.em3600.MountAttack);

            bac.registerAttackAction(Em3600ActionTag.CellAttack,
                app.MotionGroupIDList.em3600.CellAttack);

            bac.registerOneMotionAction(Em3600ActionTag.WallUp,
                app.MotionGroupIDList.em3600.WallUp);

            bac.registerOneMotionAction(Em3600ActionTag.WallDown,
                app.MotionGroupIDList.em3600.WallDown);

            bac.registerIdleAction(Em3600ActionTag.FourLegRevIdle,
                app.MotionGroupIDList.em3600.FourLegRevIdle);

            bac.registerOneMotionAction(Em3600ActionTag.JumpS,
                app.MotionGroupIDList.em3600.JumpS);

            bac.registerOneMotionAction(Em3600ActionTag.JumpB,
                app.MotionGroupIDList.em3600.JumpB);

            // Generate is an idle action. Its two cancel variants, GenerateCancelWall and
            // GenerateCancelCell, are separate one-motion tags registered further down.
            bac.registerIdleAction(Em3600ActionTag.Generate,
                app.MotionGroupIDList.em3600.Generate);

            bac.registerOneMotionAction(Em3600ActionTag.JumpAttackWall,
                app.MotionGroupIDList.em3600.JumpAttackWall);

            // Pivot-turn registrations take two groups, _Left first and _Right second. TwoLegTurn,
            // FourLegTurn and FourLegStartTurn are the three tags that use this form.
            bac.registerPivotTurnAction(Em3600ActionTag.TwoLegTurn,
                app.MotionGroupIDList.em3600.TwoLegTurn_Left,
                app.MotionGroupIDList.em3600.TwoLegTurn_Right);

            bac.registerPivotTurnAction(Em3600ActionTag.FourLegTurn,
                app.MotionGroupIDList.em3600.FourLegTurn_Left,
                app.MotionGroupIDList.em3600.FourLegTurn_Right);

            bac.registerOneMotionAction(Em3600ActionTag.FallDamage,
                app.MotionGroupIDList.em3600.FallDamage);

            // Two-legged punch variants. For each hand, the R/L, Down and Upper variants are
            // attack actions, while LBackSwing and RBackSwing are one-motion actions.
            bac.registerAttackAction(Em3600ActionTag.LPunchR,
                app.MotionGroupIDList.em3600.LPunchR);

            bac.registerAttackAction(Em3600ActionTag.LPunchDown,
                app.MotionGroupIDList.em3600.LPunchDown);

            bac.registerAttackAction(Em3600ActionTag.LUpper,
                app.MotionGroupIDList.em3600.LUpper);

            bac.registerOneMotionAction(Em3600ActionTag.LBackSwing,
                app.MotionGroupIDList.em3600.LBackSwing);

            bac.registerAttackAction(Em3600ActionTag.RPunchL,
                app.MotionGroupIDList.em3600.RPunchL);

            bac.registerAttackAction(Em3600ActionTag.RPunchDown,
                app.MotionGroupIDList.em3600.RPunchDown);

            bac.registerAttackAction(Em3600ActionTag.RUpper,
                app.MotionGroupIDList.em3600.RUpper);

            bac.registerOneMotionAction(Em3600ActionTag.RBackSwing,
                app.MotionGroupIDList.em3600.RBackSwing);

            // Among the BPunch tags, L, R and F are attack actions and B is a one-motion action.
            // Each still has its own single group.
            bac.registerAttackAction(Em3600ActionTag.BPunchL,
                app.MotionGroupIDList.em3600.BPunchL);

            bac.registerAttackAction(Em3600ActionTag.BPunchR,
                app.MotionGroupIDList.em3600.BPunchR);

            bac.registerAttackAction(Em3600ActionTag.BPunchF,
                app.MotionGroupIDList.em3600.BPunchF);

            bac.registerOneMotionAction(Em3600ActionTag.BPunchB,
                app.MotionGroupIDList.em3600.BPunchB);

            // Six four-legged punch variants, from LPunchLFourLeg through RPunchDownFourLeg. Each
            // is an attack action with a group named exactly like its tag.
            bac.registerAttackAction(Em3600ActionTag.LPunchLFourLeg,
                app.MotionGroupIDList.em3600.LPunchLFourLeg);

            bac.registerAttackAction(Em3600ActionTag.LPunchRFourLeg,
                app.MotionGroupIDList.em3600.LPunchRFourLeg);

            bac.registerAttackAction(Em3600ActionTag.LPunchDownFourLeg,
                app.MotionGroupIDList.em3600.LPunchDownFourLeg);

            bac.registerAttackAction(Em3600ActionTag.RPunchLFourLeg,
                app.MotionGroupIDList.em3600.RPunchLFourLeg);

            bac.registerAttackAction(Em3600ActionTag.RPunchRFourLeg,
                app.MotionGroupIDList.em3600.RPunchRFourLeg);

            bac.registerAttackAction(Em3600ActionTag.RPunchDownFourLeg,
                app.MotionGroupIDList.em3600.RPunchDownFourLeg);

            // The step tags all go through registerAttackAction. This covers StepL, StepR and
            // StepB here, StepF later, the FourLeg steps and the Fast steps.
            bac.registerAttackAction(Em3600ActionTag.StepL,
                app.MotionGroupIDList.em3600.StepL);

            bac.registerAttackAction(Em3600ActionTag.StepR,
                app.MotionGroupIDList.em3600.StepR);

            bac.registerAttackAction(Em3600ActionTag.StepB,
                app.MotionGroupIDList.em3600.StepB);

            // TwoLegMoveBack and FourLegMoveBack are registered with registerAttackAction and one
            // group each, not with registerNormalMoveAction. FourLegRevMove, FourLegMoveLeft and
            // FourLegMoveRight follow the same pattern.
            bac.registerAttackAction(Em3600ActionTag.TwoLegMoveBack,
                app.MotionGroupIDList.em3600.TwoLegMoveBack);

            bac.registerAttackAction(Em3600ActionTag.FourLegMoveBack,
                app.MotionGroupIDList.em3600.FourLegMoveBack);

            bac.registerOneMotionAction(Em3600ActionTag.DoorOpen,
                app.MotionGroupIDList.em3600.DoorOpen);

            bac.registerOneMotionAction(Em3600ActionTag.ComboAttack,
                app.MotionGroupIDList.em3600.ComboAttack);

            bac.registerOneMotionAction(Em3600ActionTag.FireDamage,
                app.MotionGroupIDList.em3600.FireDamage);

            // The FourLegRev set mixes kinds. Start and Move are attack actions, End and Fall are
            // one-motion actions, and FourLegRevIdle was registered earlier as an idle action.
            bac.registerAttackAction(Em3600ActionTag.FourLegRevMove,
                app.MotionGroupIDList.em3600.FourLegRevMove);

            bac.registerAttackAction(Em3600ActionTag.FourLegRevStart,
                app.MotionGroupIDList.em3600.FourLegRevStart);

            bac.registerOneMotionAction(Em3600ActionTag.FourLegRevEnd,
                app.MotionGroupIDList.em3600.FourLegRevEnd);

            bac.registerAttackAction(Em3600ActionTag.ChokeAttack,
                app.MotionGroupIDList.em3600.ChokeAttack);

            bac.registerOneMotionAction(Em3600ActionTag.DropAttack,
                app.MotionGroupIDList.em3600.DropAttack);

            bac.registerAttackAction(Em3600ActionTag.FloorAttack,
                app.MotionGroupIDList.em3600.FloorAttack);

            bac.registerOneMotionAction(Em3600ActionTag.JumpAttackWallLow,
                app.MotionGroupIDList.em3600.JumpAttackWallLow);

            bac.registerOneMotionAction(Em3600ActionTag.JumpAttackCell,
                app.MotionGroupIDList.em3600.JumpAttackCell);

            bac.registerOneMotionAction(Em3600ActionTag.JumpAttackWallRev,
                app.MotionGroupIDList.em3600.JumpAttackWallRev);

            bac.registerAttackAction(Em3600ActionTag.BUpperStandUp,
                app.MotionGroupIDList.em3600.BUpperStandUp);

            bac.registerAttackAction(Em3600ActionTag.BackJump,
                app.MotionGroupIDList.em3600.BackJump);

            bac.registerAttackAction(Em3600ActionTag.MountAttackFourLeg,
                app.MotionGroupIDList.em3600.MountAttackFourLeg);

            bac.registerAttackAction(Em3600ActionTag.ThrowAttackF,
                app.MotionGroupIDList.em3600.ThrowAttackF);

            bac.registerAttackAction(Em3600ActionTag.WindowAttack,
                app.MotionGroupIDList.em3600.WindowAttack);

            // The only strafe registration, taking four groups in the order LeftFront, RightFront,
            // LeftBack, RightBack. The arguments are positional, so that order is what matches
            // each group to its parameter.
            bac.registerStrafeAction(Em3600ActionTag.TwoLegMoveStrafe,
                app.MotionGroupIDList.em3600.TwoLegMoveStrafe_LeftFront,
                app.MotionGroupIDList.em3600.TwoLegMoveStrafe_RightFront,
                app.MotionGroupIDList.em3600.TwoLegMoveStrafe_LeftBack,
                app.MotionGroupIDList.em3600.TwoLegMoveStrafe_RightBack);

            bac.registerAttackAction(Em3600ActionTag.StepF,
                app.MotionGroupIDList.em3600.StepF);

            bac.registerOneMotionAction(Em3600ActionTag.Fall,
                app.MotionGroupIDList.em3600.Fall);

            bac.registerOneMotionAction(Em3600ActionTag.Stride,
                app.MotionGroupIDList.em3600.Stride);

            bac.registerOneMotionAction(Em3600ActionTag.GetOver,
                app.MotionGroupIDList.em3600.GetOver);

            bac.registerAttackAction(Em3600ActionTag.LPunchWalk,
                app.MotionGroupIDList.em3600.LPunchWalk);

            bac.registerAttackAction(Em3600ActionTag.StepLFourLeg,
                app.MotionGroupIDList.em3600.StepLFourLeg);

            bac.registerAttackAction(Em3600ActionTag.StepRFourLeg,
                app.MotionGroupIDList.em3600.StepRFourLeg);

            bac.registerAttackAction(Em3600ActionTag.StepBFourLeg,
                app.MotionGroupIDList.em3600.StepBFourLeg);

            bac.registerOneMotionAction(Em3600ActionTag.JumpM,
                app.MotionGroupIDList.em3600.JumpM);

            // FourLegMoveTurnLeft and FourLegMoveTurnRight are two separate one-motion tags, fed
            // from groups named FourLegMoveTurn_Left and FourLegMoveTurn_Right. The pivot turns,
            // by contrast, pass their left and right groups together to a single tag.
            bac.registerOneMotionAction(Em3600ActionTag.FourLegMoveTurnLeft,
                app.MotionGroupIDList.em3600.FourLegMoveTurn_Left);

            bac.registerOneMotionAction(Em3600ActionTag.FourLegMoveTurnRight,
                app.MotionGroupIDList.em3600.FourLegMoveTurn_Right);

            bac.registerAttackAction(Em3600ActionTag.TwoLegJumpOff,
                app.MotionGroupIDList.em3600.TwoLegJumpOff);

            bac.registerAttackAction(Em3600ActionTag.RPunchWalk,
                app.MotionGroupIDList.em3600.RPunchWalk);

            // FloorAttackV1 is a one-motion action, while FloorAttack, registered earlier, is an
            // attack action. The two tags have distinct hashes and distinct groups.
            bac.registerOneMotionAction(Em3600ActionTag.FloorAttackV1,
                app.MotionGroupIDList.em3600.FloorAttackV1);

            // FallDamageCell and FallDamageForce are separate tags from FallDamage, each with its
            // own group. All three are one-motion actions.
            bac.registerOneMotionAction(Em3600ActionTag.FallDamageCell,
                app.MotionGroupIDList.em3600.FallDamageCell);

            bac.registerOneMotionAction(Em3600ActionTag.FallDamageForce,
                app.MotionGroupIDList.em3600.FallDamageForce);

            bac.registerPivotTurnAction(Em3600ActionTag.FourLegStartTurn,
                app.MotionGroupIDList.em3600.FourLegStartTurn_Left,
                app.MotionGroupIDList.em3600.FourLegStartTurn_Right);

            bac.registerOneMotionAction(Em3600ActionTag.Menace,
                app.MotionGroupIDList.em3600.Menace);

            bac.registerOneMotionAction(Em3600ActionTag.SneakDamage,
                app.MotionGroupIDList.em3600.SneakDamage);

            bac.registerOneMotionAction(Em3600ActionTag.SneakEnd,
                app.MotionGroupIDList.em3600.SneakEnd);

            bac.registerOneMotionAction(Em3600ActionTag.GenerateCancelWall,
                app.MotionGroupIDList.em3600.GenerateCancelWall);

            bac.registerOneMotionAction(Em3600ActionTag.GenerateCancelCell,
                app.MotionGroupIDList.em3600.GenerateCancelCell);

            bac.registerAttackAction(Em3600ActionTag.FourLegMoveLeft,
                app.MotionGroupIDList.em3600.FourLegMoveLeft);

            bac.registerAttackAction(Em3600ActionTag.FourLegMoveRight,
                app.MotionGroupIDList.em3600.FourLegMoveRight);

            bac.registerOneMotionAction(Em3600ActionTag.JumpCell,
                app.MotionGroupIDList.em3600.JumpCell);

            bac.registerOneMotionAction(Em3600ActionTag.JumpAttackCellRev,
                app.MotionGroupIDList.em3600.JumpAttackCellRev);

            bac.registerOneMotionAction(Em3600ActionTag.FourLegRevFall,
                app.MotionGroupIDList.em3600.FourLegRevFall);

            // StareTargetDeadProne and StareTargetDeadFaceUp are two one-motion tags, one for each
            // group name.
            bac.registerOneMotionAction(Em3600ActionTag.StareTargetDeadProne,
                app.MotionGroupIDList.em3600.StareTargetDeadProne);

            bac.registerOneMotionAction(Em3600ActionTag.StareTargetDeadFaceUp,
                app.MotionGroupIDList.em3600.StareTargetDeadFaceUp);

            // StepLFast and StepRFast are registered as attack actions alongside the plain and
            // FourLeg steps. There is no fast back step.
            bac.registerAttackAction(Em3600ActionTag.StepLFast,
                app.MotionGroupIDList.em3600.StepLFast);

            bac.registerAttackAction(Em3600ActionTag.StepRFast,
                app.MotionGroupIDList.em3600.StepRFast);

            // The last two registrations. A tag added to the field list but not given a call here
            // is never linked to a motion group by this class.
            bac.registerAttackAction(Em3600ActionTag.ClimbFourLeg,
                app.MotionGroupIDList.em3600.ClimbFourLeg);

            bac.registerAttackAction(Em3600ActionTag.DescendFourLeg,
                app.MotionGroupIDList.em3600.DescendFourLeg);
        }

    }
}
