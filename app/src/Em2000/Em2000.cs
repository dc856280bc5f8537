/*
 * Declares Em2000's integer enumerations: think orders and states, action numbers, battle-4 flow
 * stages, goal IDs and messages. Every member has an explicit value, and in each enum those values
 * run from zero with no gaps. An int kept elsewhere maps to a member only by these numbers, so
 * renumbering or inserting a member changes what stored values mean.
 */
using System;
using via;

namespace app.Em2000
{
    /// <summary>
    /// Orders and states are separate enums with overlapping numbers, so a value must be read with
    /// the type it belongs to.
    /// </summary>
    public enum ThinkOrder : int
    {
        /// <summary>
        /// None is 0, so a ThinkOrder or ThinkState field that is never assigned reads as None.
        /// </summary>
        None = 0,
        Chapter4_3_Sleep = 1,
    }
    public enum ThinkState : int
    {
        None = 0,
        Chapter1Battle1 = 1,
        Chapter1Battle2 = 2,
        Chapter1Battle3 = 3,
        Chapter1Battle4 = 4,
        Chapter4Battle = 5,
        /// <summary>
        /// Chapter4_3Illusion is the only chapter-4.3 state, while the sleep order for that chapter
        /// lives in ThinkOrder at 1.
        /// </summary>
        Chapter4_3Illusion = 6,
    }
}
namespace app.Em2000.Action
{
    /// <summary>
    /// These names only partly match Em2000CommandID. Entries such as DoorOpen,
    /// Chapter1Battle1Standup, Chapter1Battle2Chase, the Chapter1Battle4 grapple, Mount, Stick,
    /// Finish and Dead actions, and Chapter43Sleep have no command field of the same name.
    /// </summary>
    public enum ActionNo : int
    {
        Idle = 0,
        DoorOpen = 1,
        Chapter1Battle1Crawl = 2,
        Chapter1Battle1ThrowStairs = 3,
        Chapter1Battle1Idle = 4,
        Chapter1Battle1Mount = 5,
        Chapter1Battle1Standup = 6,
        Chapter1Battle1Run = 7,
        Chapter1Battle1Finish = 8,
        Chapter1Battle2CloserSlow = 9,
        Chapter1Battle2CloserFast = 10,
        Chapter1Battle2KnifeStab = 11,
        Chapter1Battle2KnifeRush = 12,
        Chapter1Battle2Chase = 13,
        Chapter1Battle2Throw = 14,
        Chapter1Battle2Counter = 15,
        Chapter1Battle2Damage = 16,
        Chapter1Battle2Dead = 17,
        Chapter1Battle2Attack = 18,
        Chapter1Battle4WalkStrafe = 19,
        Chapter1Battle4Run = 20,
        Chapter1Battle4StabAttack = 21,
        Chapter1Battle4SlashAttack = 22,
        Chapter1Battle4DestroyObject = 23,
        Chapter1Battle4RunAttack = 24,
        Chapter1Battle4BackStabGrapple = 25,
        Chapter1Battle4CloseRange = 26,
        Chapter1Battle4StabGrapple = 27,
        Chapter1Battle4SlashGrapple = 28,
        Chapter1Battle4RunSlashGrapple = 29,
        Chapter1Battle4MountRun = 30,
        Chapter1Battle4Mount = 31,
        Chapter1Battle4Stick = 32,
        Chapter1Battle4Finish = 33,
        Chapter1Battle4Damage = 34,
        Chapter1Battle4Dead = 35,
        /// <summary>
        /// Chapter43Sleep is 36 here, while the order for the same sleep is
        /// ThinkOrder.Chapter4_3_Sleep at 1. The numbers do not line up across enums.
        /// </summary>
        Chapter43Sleep = 36,
    }
}
namespace app.Em2000.Goal
{
    /// <summary>
    /// The four stages are ordered 0 to 3, with MountGrapple last.
    /// </summary>
    public enum Battle4State : int
    {
        FirstFlow = 0,
        SecondFlow = 1,
        ThirdFlow = 2,
        MountGrapple = 3,
    }
    public enum GoalId : int
    {
        Chapter1Battle2CloserSlow = 0,
        Chapter1Battle2CloserFast = 1,
        Chapter1Battle2AttackToGrapple = 2,
        Chapter1Battle2Counter = 3,
        Chapter1Battle2KnifeStab = 4,
        Chapter1Battle2KnifeRush = 5,
        Chapter1Battle2Throw = 6,
        Chapter1Battle4WalkSlow = 7,
        Chapter1Battle4WalkNormal = 8,
        Chapter1Battle4WalkFast = 9,
        Chapter1Battle4RunSlash = 10,
        Chapter1Battle4SlashAttack = 11,
        Chapter1Battle4StabAttackGrapple = 12,
        Chapter1Battle4StepAttack = 13,
        Chapter1Battle4CloseRangeGrapple = 14,
        /// <summary>
        /// The Chapter1Battle4 goals run from 7 to 15 after the seven Chapter1Battle2 goals at 0 to
        /// 6.
        /// </summary>
        Chapter1Battle4MountGrapple = 15,
        /// <summary>
        /// _None is last at 16, so it is not the zero default; an unset GoalId reads as
        /// Chapter1Battle2CloserSlow.
        /// </summary>
        _None = 16,
    }
    /// <summary>
    /// Message 8 is the only chapter-4 entry; the rest belong to chapter 1 battles 2 and 4.
    /// </summary>
    public enum Message : int
    {
        Chapter1Battle2Walking = 0,
        Chapter1Battle4Walking = 1,
        Chapter1Battle4Attack = 2,
        Chapter1Battle4Grapple = 3,
        Chapter1Battle4WallBreak = 4,
        Chapter1Battle4Finding1 = 5,
        Chapter1Battle4Finding2 = 6,
        Chapter1Battle4Looking = 7,
        Chapter4Battle2Walking = 8,
    }
}
