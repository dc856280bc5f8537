/*
 * Defines Em3100's numbered sets: think orders, think states, actions, and speech tags with the
 * groups they fall under. Every value is written out, so a new member needs its own unused number.
 * Zero is None in every enum here except ActionNo, where zero is Idle and None is -1. Names shared
 * between ThinkOrder and ActionNo mostly carry different numbers, so moving from one to the other
 * needs a match by name rather than a cast.
 */
using System;
using via;

namespace app.Em3100
{
    /// <summary>
    /// Several orders come in _L and _R pairs, while ActionNo has a single OverLook, WalkOverLook
    /// and WalkLookBack each, without the suffix.
    /// </summary>
    public enum ThinkOrder : int
    {
        None = 0,
        PLSearchGoTo = 1,
        OverLook_L = 2,
        OverLook_R = 3,
        WalkOverLook_L = 4,
        WalkOverLook_R = 5,
        WalkLookBack_L = 6,
        WalkLookBack_R = 7,
        DoorOpenLookBack_L = 8,
        DoorOpenLookBack_R = 9,
        WalkLookBackTurn = 10,
        Cough = 11,
        SetHair = 12,
        Fret = 13,
        WalkFret = 14,
        /// <summary>
        /// FFRoomMove is 15 here and 24 in ActionNo; casting 15 to ActionNo yields WalkEvade
        /// instead.
        /// </summary>
        FFRoomMove = 15,
        RunAwayGoTo = 16,
        PivotTurn = 17,
        DiscoveryTurn = 18,
        Suspicion = 19,
        /// <summary>
        /// DLC_TestAction is the last entry; new orders appended after it keep earlier numbers.
        /// </summary>
        DLC_TestAction = 20,
    }
    /// <summary>
    /// Patrol_Ch3_2 and Birthday_Patrol have numbers of their own, so a check for Patrol alone
    /// matches neither.
    /// </summary>
    public enum ThinkState : int
    {
        None = 0,
        FF = 1,
        FFLast = 2,
        BugHole = 3,
        BugHoleDead = 4,
        Patrol = 5,
        /// <summary>
        /// DO_NOT_USE_RunAway still holds 6, so Patrol_Ch3_2 and later keep their values.
        /// </summary>
        DO_NOT_USE_RunAway = 6,
        Patrol_Ch3_2 = 7,
        DLC_SensorOFF = 8,
        DLC_SensorON = 9,
        Birthday_Patrol = 10,
    }
}
namespace app.Em3100.Action
{
    /// <summary>
    /// Grapple is 23 here, but 6 in Em0000, 5 in Em0010 and 3 in Em0030, so an action number only
    /// has meaning within one enemy's enum.
    /// </summary>
    public enum ActionNo : int
    {
        /// <summary>
        /// No action, as CommandAction.InvalidActionType.
        /// </summary>
        None = -1,
        Idle = 0,
        Walk = 1,
        Run = 2,
        Turn = 3,
        OverLook = 4,
        WalkOverLook = 5,
        WalkLookBack = 6,
        WalkLookBackTurn = 7,
        DiscoveryTurn = 8,
        DiscoveryLoop = 9,
        /// <summary>
        /// Cough is 10 here but 11 in ThinkOrder, while SetHair, Fret and WalkFret hold 12 to 14 in
        /// both.
        /// </summary>
        Cough = 10,
        Suspicion = 11,
        SetHair = 12,
        Fret = 13,
        WalkFret = 14,
        WalkEvade = 15,
        Attack = 16,
        AttackZeroRange = 17,
        Damage = 18,
        Dead = 19,
        DoorOpen = 20,
        Stun = 21,
        FireDamage = 22,
        Grapple = 23,
        FFRoomMove = 24,
        PatrolBugInstruct = 25,
        BugHoleInstruct = 26,
        DLC_TestAction = 27,
    }
}
namespace app.Em3100.Message
{
    /// <summary>
    /// Each numbered tag falls under one group of TagRandomMessageGroup, for example
    /// Patrol_Common_A_0 to Patrol_Common_F_0 under PatrolCommon.
    /// </summary>
    public enum TagMessage : int
    {
        /// <summary>
        /// Tag numbers do not follow group numbers: BugHole_Common_A_0 and group BugHole_Common are
        /// both 2, but BugHole_High_A_0 is 4 while group BugHole_High is 3.
        /// </summary>
        None = 0,
        BugHole_BattleStart_A_0 = 1,
        BugHole_Common_A_0 = 2,
        BugHole_Common_B_0 = 3,
        BugHole_High_A_0 = 4,
        BugHole_High_B_0 = 5,
        BugHole_Instruct_Common_A_0 = 6,
        BugHole_Instruct_Common_B_0 = 7,
        BugHole_Instruct_Common_F_0 = 8,
        BugHole_Instruct_Common_G_0 = 9,
        BugHole_Instruct_Common_H_0 = 10,
        BugHole_Instruct_High_A_0 = 11,
        BugHole_Instruct_High_B_0 = 12,
        BugHole_Instruct_High_C_0 = 13,
        BugHole_TargetUseLadder_A_0 = 14,
        BugHole_TargetUseLadder_B_0 = 15,
        BugHole_TargetUseLadder_C_0 = 16,
        BugHole_StunEnd_A_0 = 17,
        BugHole_StunEnd_B_0 = 18,
        BugHole_StunEnd_C_0 = 19,
        FF_Discovery_A_0 = 20,
        FF_Discovery_B_0 = 21,
        FF_Discovery_C_0 = 22,
        FF_DeathGrapple_A_0 = 23,
        FF_DeathGrapple_B_0 = 24,
        Patrol_Common_A_0 = 25,
        Patrol_Common_B_0 = 26,
        Patrol_Common_C_0 = 27,
        Patrol_Common_D_0 = 28,
        Patrol_Common_E_0 = 29,
        Patrol_Common_F_0 = 30,
        Patrol_Discovery_Miss_A_0 = 31,
        Patrol_Discovery_Miss_B_0 = 32,
        Patrol_Discovery_Miss_C_0 = 33,
        Patrol_Lost_Player_A_0 = 34,
        Patrol_Lost_Player_B_0 = 35,
        Patrol_Discovery_A_0 = 36,
        Patrol_Discovery_B_0 = 37,
        Patrol_Discovery_C_0 = 38,
        PatrolInstruct_Common_A_0 = 39,
        PatrolInstruct_Common_B_0 = 40,
        PatrolInstruct_Common_C_0 = 41,
        PatrolInstruct_Common_D_0 = 42,
        PatrolInstruct_Common_E_0 = 43,
        PatrolInstruct_Common_F_0 = 44,
        /// <summary>
        /// The only FallDown group is PatrolFallDown, yet this tag has no Patrol prefix, so a match
        /// by name prefix would miss it.
        /// </summary>
        FallDownGrapple_A_0 = 45,
    }
    public enum TagRandomMessageGroup : int
    {
        /// <summary>
        /// Group names drop underscores used in the tag names, so PatrolCommon pairs with
        /// Patrol_Common_ tags.
        /// </summary>
        None = 0,
        BugHole_BattleStart = 1,
        BugHole_Common = 2,
        BugHole_High = 3,
        BugHole_Instruct_Common = 4,
        BugHole_Instruct_High = 5,
        BugHole_TargetUseLadder = 6,
        BugHole_StunEnd = 7,
        FF_Discovery = 8,
        FF_DeathGrapple = 9,
        PatrolCommon = 10,
        PatrolDiscoveryMiss = 11,
        PatrolLostPlayer = 12,
        PatrolDiscovery = 13,
        PatrolInstruct = 14,
        PatrolFallDown = 15,
    }
}
