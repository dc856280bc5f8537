/*
 * Top-level think goal for bonus mode, used once a target exists and no SneakSet order is pending.
 * It sets up the whole mode tree. Eight basic goals are re-arbitrated every frame by FirstScore,
 * and WallModeCancel is checked every frame as a HighScore interrupt.
 */
using app.AI;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// おまけモードでの発見してから思考
    /// </summary>
    public class OmakeModeDiscovery : Base
    {
        public override bool precondition()
        {
            return hasTarget()
                && !Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.SneakSet)
                && Context.currentThinkState == ThinkState.OmakeMode;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Re-arbitration every frame lets the chosen mode goal change as soon as another
            // scores.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // The basic goals are handed to the arbiter in this order.
            NearAppear nearAppear = new NearAppear();
            SubGoalUpdater.addBasicGoal(nearAppear);

            Sneak sneak = new Sneak();
            SubGoalUpdater.addBasicGoal(sneak);

            Escape escape = new Escape();
            SubGoalUpdater.addBasicGoal(escape);

            Genarate generate = new Genarate();
            SubGoalUpdater.addBasicGoal(generate);

            Last last = new Last();
            SubGoalUpdater.addBasicGoal(last);

            BattleNormal battleNormal = new BattleNormal();
            SubGoalUpdater.addBasicGoal(battleNormal);

            Damage damage = new Damage();
            SubGoalUpdater.addBasicGoal(damage);

            Dead dead = new Dead();
            SubGoalUpdater.addBasicGoal(dead);

            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // Lets the wall state be left from any of the basic goals.
            WallModeCancel wallCancel = new WallModeCancel();
            SubGoalUpdater.addInterruptGoal(wallCancel);
        }

        protected override bool processOwn()
        {
            // Returns true every frame, unlike the other goals here, which return false.
            return true;
        }
    }
}
