/*
 * Turns the Action.ActionNo enum values into int action IDs and wraps some of them in ActionCode
 * objects for goals to request. The ints are const because an enum cast is a compile-time value.
 * The codes are static readonly because each is an object built once when the class is first used.
 * The ATK_ names differ from their action names, so the mapping below is where to check which
 * action a code starts.
 */
namespace app.Em8910
{
    /// <summary>
    /// The ids the Em8910 actions register under (the numbers of Action.ActionNo), and the action
    /// codes the attack goals request.
    /// </summary>
    public static class ActionID
    {
        public const int Idle = (int)Action.ActionNo.Idle;
        public const int Idle_L = (int)Action.ActionNo.Idle_L;
        public const int Idle_R = (int)Action.ActionNo.Idle_R;
        public const int MoveForward = (int)Action.ActionNo.MoveForward;
        public const int MoveForward_L = (int)Action.ActionNo.MoveForward_L;
        public const int MoveForward_R = (int)Action.ActionNo.MoveForward_R;
        public const int Dead = (int)Action.ActionNo.Dead;
        public const int Recover = (int)Action.ActionNo.Recover;
        public const int AttackReadyStart = (int)Action.ActionNo.AttackReadyStart;
        public const int AttackReadyLoop = (int)Action.ActionNo.AttackReadyLoop;
        public const int AttackReadyEnd = (int)Action.ActionNo.AttackReadyEnd;
        public const int AttackCleave = (int)Action.ActionNo.AttackCleave;
        public const int AttackPierce = (int)Action.ActionNo.AttackPierce;
        public const int AttackReadyDamage = (int)Action.ActionNo.AttackReadyDamage;
        public const int AttackBattleEnd = (int)Action.ActionNo.AttackBattleEnd;
        public const int AttackPoundingStart = (int)Action.ActionNo.AttackPoundingStart;
        public const int AttackPoundingLoop = (int)Action.ActionNo.AttackPoundingLoop;
        public const int AttackPoundingEnd = (int)Action.ActionNo.AttackPoundingEnd;

        /// <summary>Swing of the tentacle: the cleave.</summary>
        public static readonly ActionCode ATK_SWING = new ActionCode(AttackCleave);
        /// <summary>
        /// Plain pierce, wrapping AttackPierce; the battle-ending pierce below is a separate action
        /// number.
        /// </summary>
        public static readonly ActionCode ATK_PIERCE = new ActionCode(AttackPierce);
        /// <summary>The pierce that ends the battle.</summary>
        public static readonly ActionCode ATK_PIERCE_BATTLE_END = new ActionCode(AttackBattleEnd);
        /// <summary>Pounding: raise, strike down, end.</summary>
        public static readonly ActionCode ATK_PND_UP = new ActionCode(AttackPoundingStart);
        /// <summary>
        /// The strike down is the AttackPoundingLoop action rather than an action of its own, and
        /// the end is AttackPoundingEnd.
        /// </summary>
        public static readonly ActionCode ATK_PND_DOWN = new ActionCode(AttackPoundingLoop);
        public static readonly ActionCode ATK_PND_END = new ActionCode(AttackPoundingEnd);
    }
}
