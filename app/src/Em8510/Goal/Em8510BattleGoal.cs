/*
 * Em8510's goal tree. Each leaf goal pushes a single CommonGoal.Action carrying an Em8510 action
 * number. Appear runs while the status is not yet appeared and sets isAppeared when it ends; spawn
 * on the action controller clears it again. GroupTentacle holds damage reactions off for as long
 * as it is active. Attack is skipped while the status is dead or damaged, and it sleeps five
 * seconds after landing a strike.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using System.Runtime.CompilerServices;

namespace app.Em8510.Goal
{
    /// <summary>
    /// Top goal: Idle runs as the basic goal; Appear, then Attack within 2 m of the target, run as interrupts.
    /// </summary>
    public class LastBattle : Base
    {
        /// <summary>
        /// Kept as a field rather than a local so that processOwn can repoint the InRange
        /// evaluator's target on every tick.
        /// </summary>
        AITarget aiTarget = new AITarget();

        protected override void activateOwn()
        {
            base.activateOwn();

            aiTarget.TargetObj = target;

            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.Permitted };
            SubGoalUpdater.addBasicGoal(new Idle());

            SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.Permitted };
            SubGoalUpdater.addInterruptGoal(new Appear());

            Attack attack = new Attack();
            // InRange is built with the 2.0 distance and false as given; the same aiTarget
            // instance is read on every evaluation.
            attack.evaluation.addEvaluator(new CommonEvaluator.InRange(aiTarget, 2.0f, false));
            SubGoalUpdater.addInterruptGoal(attack);
        }

        protected override bool processOwn()
        {
            // The range check follows the think's target, which it may take after this goal starts.
            aiTarget.TargetObj = Context.Target;
            return false;
        }
    }

    public class GroupTentacle : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget aiTarget = new AITarget();
            aiTarget.TargetObj = target;

            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting { selectMode = GoalArbitrator.Mode.FirstScore, selectCycle = GoalArbitrator.Cycle.Permitted };
            SubGoalUpdater.addBasicGoal(new Idle());

            // The action controller already sets this to true in doAwake. terminateOwn sets it to
            // false, so once this goal ends, damage reactions are allowed.
            MyAction.isForbidDamageReaction = true;
        }

        protected override bool processOwn()
        {
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            MyAction.isForbidDamageReaction = false;
        }
    }

    public class Appear : Base
    {
        public Appear()
        {
            // IsInverse makes this goal eligible only while the IsAppeared check fails.
            // terminateOwn sets isAppeared, which keeps Appear from running again until spawn
            // resets the flag.
            evaluation.addEvaluator(new Enemy.Evaluator.IsAppeared { IsInverse = true });
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            AI.CommonGoal.Action appear = new AI.CommonGoal.Action();
            appear.ActionCode = new ActionCode((int)Em8510.Action.ActionNo.Appear);
            SubGoalUpdater.addBasicGoal(appear);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // This runs on termination, so the flag is set when the goal stops for any reason, not
            // only after the appear action finishes.
            MyStatus.isAppeared = true;
        }
    }

    public class Idle : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            AI.CommonGoal.Action idle = new AI.CommonGoal.Action();
            idle.ActionCode = new ActionCode((int)Em8510.Action.ActionNo.Idle);
            SubGoalUpdater.addBasicGoal(idle);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class Attack : Base
    {
        public override bool precondition()
        {
            // Dead or damaged states veto the attack before the base precondition is consulted.
            if (MyStatus.IsDead) { return false; }
            if (MyStatus.IsDamage) { return false; }

            return base.precondition();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            AI.CommonGoal.Action action = new AI.CommonGoal.Action();
            action.ActionCode = new ActionCode((int)Em8510.Action.ActionNo.Attack);

            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            if (MyAction.isStrikeMarked() == true)
            {
                // 攻撃を当てた場合

                // 当てたので少し次の行動までインターバルを開ける
                toSleep(5.0f);
            }
        }
    }
}
