/*
 * Behaviour-tree goal that starts the scissors enemy's knee-down end attack. It may run only when
 * there is a target and the action status reports a knee-down action that allows attacks and has
 * taken damage, with no knee-down attack type or direction set yet. Activation sets the type to
 * EndAttack, records whether the target is behind, and loads the short knee-break attack
 * parameters when a battle directive exists. While the goal runs, it fails once the type is no
 * longer EndAttack, and termination clears the attack parameters.
 */
using via;
using via.behaviortree;

using app.Em8000.Action;

namespace app.Em8000.Goal.Scissors
{
    public class Em8000ScissorsKneeDownEndAttack : Em8000ScissorsBase
    {
        public override bool precondition()
        {
            if (!base.precondition())
            {
                return false;
            }

            // Both the type and the direction must still be None, so the goal cannot start again
            // while the values set in activateOwn remain.
            return hasTarget() 
                   && MyAction.Em8000ActionStatus.IsKneeDownAction
                   && MyAction.Em8000ActionStatus.IsKneeDownAttackAble
                   && MyAction.Em8000ActionStatus.IsKneeDownDamage
                   && MyAction.Em8000ActionStatus.KneeDownAttackType == Em8000KneeDown.KneeDownAttackType.None
                   && MyAction.Em8000ActionStatus.KneeDownAttackDirection == Em8000ActionStatus.Direction.None;
        }

        protected override bool processOwn()
        {
            // Once KneeDownAttackType no longer holds EndAttack, the goal sends its fail event and
            // returns true.
            if (MyAction.Em8000ActionStatus.KneeDownAttackType != Em8000KneeDown.KneeDownAttackType.EndAttack)
            {
                sendFailEvent();
                return true;
            }

            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.Em8000ActionStatus.KneeDownAttackType = Em8000KneeDown.KneeDownAttackType.EndAttack;
            MyAction.Em8000ActionStatus.KneeDownAttackDirection = getTargetDirection();

            if (MyThink.Em8000BattleDirective != null)
            {
                MyAction.Em8000ActionStatus.AttackParameterUnit = MyThink.Em8000BattleDirective.BattleScissors.AttackParameter.AttacAction.getActionParameterUnit(Em8000BattleDirective.ScissorsBattleParameter.AttackActionParameter.AttackActionType.Short_KneeBreak_Scissors);
            }
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            MyAction.Em8000ActionStatus.AttackParameterUnit = null;
        }

        private Em8000ActionStatus.Direction getTargetDirection()
        {
            // Gives Back when MathEx.isBackDeg, called with 90 degrees, reports the target
            // position as behind this object's transform; every other case gives Front.
            if (MathEx.isBackDeg(Context.GameObject.Transform,
                                 Context.Target.Transform.Position,
                                 90f))
            {
                return Em8000ActionStatus.Direction.Back;

            }

            return Em8000ActionStatus.Direction.Front;
        }
    }
}
