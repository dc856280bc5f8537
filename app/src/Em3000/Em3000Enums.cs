/*
 * Declares Em3000 enums for think orders and states, action numbers, sub-action tables for mid,
 * short and zero actions, and goal and message states. ActionShortTypeEnum and Em3000Action take
 * their values from ActionShort and ActionNo, so the numbers in those tables fix theirs. Members
 * marked _DO_NOT_USE_ still hold their numbers.
 */
using System;
using via;

namespace app.Em3000
{
    public enum OverrideActionNo : int
    {
        Test = 0,
    }
    /// <summary>
    /// CutLeg_End is 9 and sits after DestroyWall, not next to CutLeg at 1.
    /// </summary>
    public enum ThinkOrder : int
    {
        None = 0,
        Chapter3Battle1_CutLeg = 1,
        Chapter3Battle1_Final = 2,
        Chapter3Battle1_Rest = 3,
        Chapter3Battle1_Rest_End = 4,
        Chapter3Battle1_GetIntoCar = 5,
        Chapter3Battle1_DrivePL = 6,
        Chapter3Battle1_DestroyTable = 7,
        Chapter3Battle1_DestroyWall = 8,
        Chapter3Battle1_CutLeg_End = 9,
    }
    /// <summary>
    /// None is 0, so default(ThinkState) is None, and Chapter3Battle1_Final_End takes 9 after
    /// DebugWalk and the Em8000 states.
    /// </summary>
    public enum ThinkState : int
    {
        None = 0,
        Idle = 1,
        Chapter3Battle1 = 2,
        Chapter3Battle1_Final = 3,
        Chapter3Battle2 = 4,
        _DO_NOT_USE_Chapter3Battle2_Final = 5,
        DebugWalk = 6,
        Em8000 = 7,
        Dev_Em8000Scissors = 8,
        Chapter3Battle1_Final_End = 9,
    }
}
namespace app.Em3000.Action
{
    /// <summary>
    /// Num is 4, the count of step-in kinds 0 to 3, and Non is 99, so a loop from 0 to Num never
    /// reaches Non.
    /// </summary>
    public enum ActionMid : int
    {
        StepInStraight = 0,
        StepInSide = 1,
        StepInThrust = 2,
        StepInGrab = 3,
        Num = 4,
        Non = 99,
    }
    /// <summary>
    /// Named actions run without a gap from 0 to Em8000_Hegure at 64, and Em3000Action.Command
    /// takes 65.
    /// </summary>
    public enum ActionNo : int
    {
        Idle = 0,
        IdleBattle = 1,
        Rest = 2,
        Appear = 3,
        Walk = 4,
        Turn = 5,
        TurnAttack = 6,
        StepIn = 7,
        Zigzag = 8,
        Branch = 9,
        TurnForWander = 10,
        Attack = 11,
        AttackBack = 12,
        AttackRush = 13,
        AttackKnock = 14,
        AttackToGrapple = 15,
        OpenDoor = 16,
        GetWeapon = 17,
        GetDown = 18,
        Provoke = 19,
        Grapple = 20,
        Damage = 21,
        Dead = 22,
        Chapter3Battle1_Damage = 23,
        Chapter3Battle1_Dead = 24,
        Chapter3Battle1_TurnForGetIntoCar = 25,
        Chapter3Battle1_LookWindow = 26,
        Chapter3Battle1_ArriveTable = 27,
        Em8000_Attack = 28,
        Em8000_Branch = 29,
        Em8000_Climb = 30,
        Em8000_Damage = 31,
        Em8000_Dead = 32,
        Em8000_Descend = 33,
        Em8000_Walk = 34,
        Em8000_AppearGetScissors = 35,
        Em8000_KneeDown = 36,
        Em8000_Rest = 37,
        Em8000_Appear = 38,
        Em8000_EngineStop = 39,
        Em8000_CuttingCorpsebag = 40,
        Em3000_SuddenWalk = 41,
        Em3000_SuddenAttack = 42,
        Em3000_TurnBackAttack = 43,
        Em8000_SuddenAttack = 44,
        Em8000_TurnBackAttack = 45,
        EscapeEntranceWarp1 = 46,
        EscapeEntranceWarp2 = 47,
        EscapeTooFarWarp1 = 48,
        EscapeTooFarWarp2 = 49,
        EscapeSafeRoomWarp = 50,
        Em3000_WalkNormal = 51,
        Em3000_WalkStrafe = 52,
        Em3000_WalkFire = 53,
        Em3000_QuickTurn = 54,
        Em3000_Zigzag = 55,
        Em3000_TZigzag = 56,
        Em3000_FrontStepAttack = 57,
        Em8000_Turn = 58,
        Em8000_StepIn = 59,
        Em8000_Zigzag = 60,
        Em8000_TZigzag = 61,
        Em8000_Wait = 62,
        Em8000_MoveAvoid = 63,
        Em8000_Hegure = 64,
    }
    /// <summary>
    /// Short action types by the names the goals use. AttackRush is ActionShort's; AttackToGrapple
    /// and OpenDoor are ActionNo's, since the goals request them as actions. The others name no
    /// short type that setActionType makes; they follow ActionShort.Num, so no short action equals
    /// them.
    /// </summary>
    public enum ActionShortTypeEnum : int
    {
        /// <summary>
        /// AttackRush is 19, AttackToGrapple 15 and OpenDoor 16. 15 and 16 are also the ints of
        /// ActionShort.GrappleClimax and NonStepIn, so a bare int can't tell them apart.
        /// </summary>
        AttackRush = ActionShort.AttackRush,
        AttackToGrapple = ActionNo.AttackToGrapple,
        OpenDoor = ActionNo.OpenDoor,
        /// <summary>
        /// Common is 20 and the nine members after it count up to SmashAttack at 29. All ten move
        /// whenever ActionShort.Num changes.
        /// </summary>
        Common = ActionShort.Num,
        DamageCut,
        CommonPlayerDamageCut,
        Combo,
        LongCombo,
        LongLongCombo,
        ComboBack,
        ComboLeft,
        ComboRight,
        SmashAttack,
    }
    /// <summary>
    /// Command names no action of ActionNo; it follows the last one, so no action's number equals it.
    /// </summary>
    public enum Em3000Action : int
    {
        /// <summary>
        /// If a member is added after Em8000_Hegure, this expression still adds 1 to Hegure, so the
        /// new member and Command would share 65.
        /// </summary>
        Command = ActionNo.Em8000_Hegure + 1,
    }
    /// <summary>
    /// Num is set by hand to 20, one past AttackRush. A new short action needs Num raised, which
    /// also shifts ActionShortTypeEnum from Common on.
    /// </summary>
    public enum ActionShort : int
    {
        Straight = 0,
        SwingDown = 1,
        LSwingDown = 2,
        GrappleCutLeg = 3,
        Side = 4,
        SwingR = 5,
        LSwingR = 6,
        SwingCombo = 7,
        Thrust = 8,
        GrappleNeckSlash = 9,
        GrappleShovelLift = 10,
        Grab = 11,
        GrappleHeadButt = 12,
        GrappleKnee = 13,
        GrappleMount = 14,
        GrappleClimax = 15,
        NonStepIn = 16,
        SwingL = 17,
        LSwingL = 18,
        AttackRush = 19,
        Num = 20,
        Non = 99,
    }
    /// <summary>
    /// ActionZero has no Num member. The named actions are 0 to 3 and Non is 99.
    /// </summary>
    public enum ActionZero : int
    {
        StepBack = 0,
        GrappleHeadButt = 1,
        GrappleKnee = 2,
        GrappleThrow = 3,
        Non = 99,
    }
}
namespace app.Em3000.Goal
{
    /// <summary>
    /// Non is 0 in both message enums, so their default value is Non.
    /// </summary>
    public enum AppearMessageStatus : int
    {
        Non = 0,
        UnDiscovery = 1,
        DiscoveryShort = 2,
        DiscoveryMiddle = 3,
    }
    public enum AttackMessageStatus : int
    {
        Non = 0,
        Hit = 1,
        UnHit = 2,
        Guard = 3,
    }
    /// <summary>
    /// Goals run from 0 to 27. _None is 20, not 0, so default(GoalId) is Discovery. The
    /// _DO_NOT_USE_ members at 13 and 17 keep later numbers fixed.
    /// </summary>
    public enum GoalId : int
    {
        Discovery = 0,
        UnDiscovery = 1,
        Idle = 2,
        DestroyWall = 3,
        DestroyTable = 4,
        CutLeg = 5,
        AttackDave = 6,
        DrivePL = 7,
        Climax = 8,
        Rest = 9,
        AppearF = 10,
        AppearR = 11,
        AppearL = 12,
        _DO_NOT_USE_AppearEm8000 = 13,
        Chapter3Battle1 = 14,
        Chapter3Battle1Final = 15,
        Chapter3Battle2 = 16,
        _DO_NOT_USE_Chapter3Battle2Final = 17,
        Wander = 18,
        DebugWalk = 19,
        _None = 20,
        Appear = 21,
        Em8000 = 22,
        Em8000Evacuate = 23,
        Em8000KneeDown = 24,
        Em8000Appear = 25,
        AppearLookWindow = 26,
        Chapter3Battle1FinalEnd = 27,
    }
}
