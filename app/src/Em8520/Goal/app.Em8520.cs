/*
 * Builds the goal trees that drive the Em8520 enemy. Each flow goal uses first-score selection on
 * both arbitrators. It installs Idle as its basic sub-goal and one attack as an interrupt
 * sub-goal, and its own processOwn always returns false. Appear and Idle each push a single
 * command action. The attack goals share AttackBase. AttackBase blocks attacks while the enemy is
 * dead or damaged. While a 2.5 s timer runs, it keeps asking the world blackboard for an attack
 * permit. When it ends, it puts the goal to sleep for a random time. Each attack's pushed action
 * is gated on holding the attack right.
 */
namespace app.Em8520.Goal
{
    using System;
    using app.AI;
    using via;
    using via.attribute;
    using CommonGoal = app.AI.CommonGoal;
    using Evaluator = app.Em8520.Evaluator;

    /// <summary>
    /// Idle fills the time, and BiteAttack, registered as an interrupt, takes over whenever it can
    /// be selected. Here BiteAttack carries no range or obstacle evaluator, unlike in
    /// BiteAttackFlow.
    /// </summary>
    public class Battle1 : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            BiteAttack biteAttack;
            
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            // Basic and interrupt arbitrators both use FirstScore with the Permitted cycle; every
            // flow in this file repeats the same setup.
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addInterruptGoal(biteAttack = new BiteAttack());
        }

        /// <summary>
        /// Always returns false. The attack goals below instead return their timer state.
        /// </summary>
        protected override bool processOwn()
        {
            return false;
        }
    }

    /// <summary>
    /// Same layout as Battle1, but the interrupt is StraightRandomAttack, again with no extra
    /// evaluators added.
    /// </summary>
    public class Battle2 : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            StraightRandomAttack randomAttack;
            
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addInterruptGoal(randomAttack = new StraightRandomAttack());
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class StraightAttackFlow : Base
    {
        /// <summary>
        /// Radius passed to the range evaluator for the straight attack; the bite flow uses a
        /// tighter 1.5.
        /// </summary>
        private float AttackRange = 2.5f;

        protected override void activateOwn()
        {
            base.activateOwn();
            StraightAttack straightAttack;
            
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            straightAttack = new StraightAttack();
            // The range evaluator is attached to the attack's own evaluation, so the attack is
            // only considered as an interrupt when the target passes the 2.5 check.
            straightAttack.evaluation.addEvaluator(new Evaluator.InRangeXZ(this.target, this.AttackRange));
            this.SubGoalUpdater.addInterruptGoal(straightAttack);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class BiteAttackFlow : Base
    {
        private float AttackRange = 1.5f;

        protected override void activateOwn()
        {
            base.activateOwn();
            BiteAttack biteAttack;
            
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            biteAttack = new BiteAttack();
            biteAttack.evaluation.addEvaluator(new Evaluator.InRangeXZ(this.target, this.AttackRange));
            // Besides the 1.5 range check, the bite is also gated by an obstacle check between
            // this object and the target.
            biteAttack.evaluation.addEvaluator(new Evaluator.CheckObstacle(this.Context.GameObject, this.target));
            this.SubGoalUpdater.addInterruptGoal(biteAttack);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class Appear : Base
    {
        public Appear()
        {
            // The inverted IsAppeared evaluator makes Appear eligible only while the status is not
            // yet marked as appeared.
            this.evaluation.addEvaluator(new Enemy.Evaluator.IsAppeared() {
                IsInverse = true
            });
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action();
            action.ActionCode = new ActionCode(3);
            this.SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Marking isAppeared here is what stops the inverted evaluator from choosing Appear
            // again.
            this.MyStatus.isAppeared = true;
        }
    }

    public class Idle : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action();
            action.ActionCode = new ActionCode(0);
            this.SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    /// <summary>
    /// Shared base for the attack goals: it gates on status, drives the permit request and the 2.5
    /// s attack window, and applies the cooldown afterwards.
    /// </summary>
    public class AttackBase : Base
    {
        private TinyTimer WaitAttackRightTimer = new TinyTimer();
        private float WaitAttackRightTime = 2.5f;

        public override bool precondition()
        {
            // A dead or damaged enemy cannot start an attack; only when neither holds are the base
            // conditions consulted.
            if (this.MyStatus.IsDead)
            {
                return false;
            }
            if (this.MyStatus.IsDamage)
            {
                return false;
            }
            return base.precondition();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Counts up 2.5 s from activation; processOwn reports this timer's state as the goal's
            // result.
            this.WaitAttackRightTimer.set(this.WaitAttackRightTime, false, TinyTimer.Mode.Up);
        }

        protected override bool processOwn()
        {
            // The permit request is repeated every tick while the window is open, so the
            // HasAttackRight evaluator on the child action can pass as soon as the blackboard
            // grants the right.
            AIWorldBlackBoard.Instance.requestAttackPermit(this.Context.GameObject, this.Context.Target, AttackPermitGroup.Group0);
            // Returns true once 2.5 s have elapsed, independent of the child action's state.
            return this.WaitAttackRightTimer.checkUpdate(false);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // A strike mark on the action controller means a longer cooldown of 5 to 10 s;
            // otherwise the sleep is 3 to 5 s.
            if (this.MyAction.isStrikeMarked())
            {
                base.toSleep(Util.getRandF(5f, 10f));
            }
            else
            {
                base.toSleep(Util.getRandF(3f, 5f));
            }
        }
    }

    /// <summary>
    /// Each concrete attack pushes one command action gated by HasAttackRight, and the attacks
    /// differ only in the action code; StraightAttack and StraightRandomAttack use the same code.
    /// </summary>
    public class KnockAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(4)
            };
            action.evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
            this.SubGoalUpdater.addBasicGoal(action);
        }
    }

    public class BiteAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(5)
            };
            action.evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
            this.SubGoalUpdater.addBasicGoal(action);
        }
    }

    public class StraightAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(7)
            };
            action.evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
            this.SubGoalUpdater.addBasicGoal(action);
        }
    }

    public class StraightRandomAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(7)
            };
            action.evaluation.addEvaluator(new Enemy.Evaluator.HasAttackRight());
            this.SubGoalUpdater.addBasicGoal(action);
        }
    }
}
