/*
 * Branch goal for the knee-down state. It qualifies while the action status reports a knee-down
 * action, starts the anger timer, and registers the scissors final-cutting goal plus a knee-down
 * interrupt goal for each battle mode. Each mode's knee-down goal filters on BattleMode itself, so
 * one set of registrations covers hand, axe and scissors. processOwn fails the branch as soon as
 * the player leaves the room or the knee-down flag drops.
 */
namespace app.Em8000.Goal
{
    using app.Em8000.Goal.Scissors;
    using app.Em8000.Goal.Hand;
    using app.Em8000.Goal.Axe;
    using app.Em8000.Evaluator;
    using app.AI;

    // Brach Goal
    public class Em8000KneeDownBase : Em3000.Goal.Base
    {
        public override bool precondition()
        {
            if (MyAction.Em8000ActionStatus == null)
            {
                return false;
            }
            // A null status object rejects the goal instead of throwing.
            return MyAction.Em8000ActionStatus.IsKneeDownAction;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget aiTarget = new AITarget();
            aiTarget.TargetObj = Context.Target;
            // Without anger parameters, the timer keeps whatever value it already had.
            if (Context.AngerParam != null)
            {
                // The timer is set again on each activation, so every new knee-down restarts it
                // from NotAttackPerSec.
                MyAction.Em8000ActionStatus.AngerTimer.set(Context.AngerParam.NotAttackPerSec);
            }

            // 優先度を「上から順に」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // 優先度評価する頻度を毎フレームに設定
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //--------------- 内部ゴール「Em8000ScissorsGrappleCuttingFinal」 ---------------
            Em8000ScissorsGrappleCuttingFinal scissorsCuttingFinal = new Em8000ScissorsGrappleCuttingFinal();
            SubGoalUpdater.addInterruptGoal(scissorsCuttingFinal);

            //--------------- 内部ゴール「Em8000HandKneeDown」 ---------------
            Em8000HandKneeDown handKneeDown = new Em8000HandKneeDown();
            SubGoalUpdater.addInterruptGoal(handKneeDown);

            //--------------- 内部ゴール「Em8000AxeKneeDown」 ---------------
            Em8000AxeKneeDown axeKneeDown = new Em8000AxeKneeDown();
            SubGoalUpdater.addInterruptGoal(axeKneeDown);

            //--------------- 内部ゴール「Em8000ScissorsKneeDown」 ---------------
            Em8000ScissorsKneeDown scissorsKneeDown = new Em8000ScissorsKneeDown();
            SubGoalUpdater.addInterruptGoal(scissorsKneeDown);
        }

        protected override bool processOwn()
        {
            // プレイヤーの部屋外
            if (MyAction.Em8000ActionStatus.IsPlayerInRoom == false)
            {
                sendFailEvent();
                return true;
            }

            // 膝を狙っていない
            if (MyAction.Em8000ActionStatus.IsKneeDownAction == false)
            {
                sendFailEvent();
                return true;
            }

            return true;
        }
    }
}
