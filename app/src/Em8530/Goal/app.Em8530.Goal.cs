/*
 * Goal tree for the Em8530 enemy and its tentacles. Base caches the action controller and status
 * at setup, and snapshots the context target on each activation. Each flow builds its sub-goal
 * arbitrators in activateOwn and tells the think context which tentacles to enable or disable.
 * TentacleAttackFlow is the combat flow. It layers Appear, Stun and three gated attacks as
 * every-frame interrupts over two idle goals, and it fires a random bustling attack on a 10 s
 * timer. Appear and Stun are timed goals that stun all tentacles when activated and cancel the
 * stun in terminateOwn.
 */
namespace app.Em8530.Goal
{
    using app.AI;
    using System;
    using System.Runtime.CompilerServices;
    using via;
    using CommonGoal = app.AI.CommonGoal;
    using Evaluator = app.Em8530.Evaluator;

    public abstract class Base : AIGoal<Em8530Think>
    {
        /// <summary>
        /// Target captured at activation. isChangeTarget compares it with the live context target,
        /// and the target property exposes it.
        /// </summary>
        private GameObject Target;
        protected Em8530ActionController MyAction;
        protected Em8530Status MyStatus;

        protected override void doSetup()
        {
            base.doSetup();
            this.MyAction = this.Context.GameObject.getComponent<Em8530ActionController>();
            this.MyStatus = Util.getCharacterStatus<Em8530Status>(this.Context.GameObject);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Derived activateOwn overrides call this first, so this.target already holds the
            // current target when they build evaluators from it.
            this.Target = this.Context.Target;
        }

        protected bool hasTarget()
        {
            return (this.Context.Target != null);
        }

        /// <summary>
        /// True once the context target differs from the activation snapshot, including a change to
        /// or from null.
        /// </summary>
        protected bool isChangeTarget()
        {
            return (this.Target != this.Context.Target);
        }

        protected GameObject target
        {
            get
            {
                return this.Target;
            }
        }
    }

    public class BustlingWallFlow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            // Interrupts here use HighScore while the basic goals use FirstScore.
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.HighScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addInterruptGoal(new Appear());
            this.SubGoalUpdater.addInterruptGoal(new Stun());
            // Only the attack tentacle is disabled in this flow; MeatWallFlow and PressWallFlow
            // disable all tentacles.
            this.Context.disableAttackTentacle();
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class MeatWallFlow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addBasicGoal(new Idle());
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.HighScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.SubGoalUpdater.addInterruptGoal(new Appear());
            this.Context.disableAllTentacle();
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class PressWallFlow : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            AITarget target = new AITarget();
            target.TargetObj = this.target;
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            // Press is the only sub-goal and no interrupts are added, so Appear and Stun are never
            // selected in this flow.
            this.SubGoalUpdater.addBasicGoal(new Press());
            this.Context.disableAllTentacle();
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class TentacleAttackFlow : Base
    {
        /// <summary>
        /// Counts up 10 s from activation; processOwn polls it on every tick.
        /// </summary>
        private TinyTimer BustlingAttackTimer = new TinyTimer();

        protected override void activateOwn()
        {
            base.activateOwn();
            AITarget target = new AITarget {
                TargetObj = this.target
            };
            this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            // IdleHoming is added ahead of Idle and only passes in the BiteAttack think state.
            // Idle has no evaluator and covers every other state.
            IdleHoming idleHoming = new IdleHoming();
            idleHoming.evaluation.addEvaluator(new Evaluator.SpecifiedThinkState(ThinkState.BiteAttack));
            this.SubGoalUpdater.addBasicGoal(idleHoming);
            this.SubGoalUpdater.addBasicGoal(new Idle());
            // Interrupts are arbitrated with the EveryFrame cycle, unlike the Permitted cycle used
            // by every other arbitrator in this file.
            this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting() {
                selectMode = GoalArbitrator.Mode.FirstScore,
                selectCycle = GoalArbitrator.Cycle.EveryFrame
            };
            this.SubGoalUpdater.addInterruptGoal(new Appear());
            this.SubGoalUpdater.addInterruptGoal(new Stun());
            StraightAttack straightAttack = new StraightAttack();
            // StraightAttack must pass four gates: the 8-unit range check, the camera view, the
            // target ahead along AxisY, and the StraightAttack think state.
            straightAttack.evaluation.addEvaluator(new Em8520.Evaluator.InRangeXZ(this.target, 8f));
            straightAttack.evaluation.addEvaluator(new Evaluator.IsInCameraView());
            straightAttack.evaluation.addEvaluator(new Evaluator.StraightAttackFront(target));
            straightAttack.evaluation.addEvaluator(new Evaluator.SpecifiedThinkState(ThinkState.StraightAttack));
            this.SubGoalUpdater.addInterruptGoal(straightAttack);
            BiteAttack biteAttack = new BiteAttack();
            // BiteAttack has a shorter 5-unit range and no facing check.
            biteAttack.evaluation.addEvaluator(new Em8520.Evaluator.InRangeXZ(this.target, 5f));
            biteAttack.evaluation.addEvaluator(new Evaluator.IsInCameraView());
            biteAttack.evaluation.addEvaluator(new Evaluator.SpecifiedThinkState(ThinkState.BiteAttack));
            this.SubGoalUpdater.addInterruptGoal(biteAttack);
            StraightRandomAttack randomAttack = new StraightRandomAttack();
            randomAttack.evaluation.addEvaluator(new Evaluator.SpecifiedThinkState(ThinkState.StraightRandomAttack));
            // The random straight attack has no range check; it instead requires the target to be
            // in grapple aim mode, plus its think state.
            randomAttack.evaluation.addEvaluator(new Evaluator.IsTargetInGrappleAimMode(target));
            this.SubGoalUpdater.addInterruptGoal(randomAttack);
            // Turns the attack tentacle on, which BustlingWallFlow and the other flows turn off.
            this.Context.enableAttackTentacle();
            this.BustlingAttackTimer.set(10f, false, TinyTimer.Mode.Up);
        }

        protected override bool processOwn()
        {
            // Each time the 10 s timer reports elapsed, a random bustling attack is requested from
            // the think context. The flow itself still never returns true.
            if (this.BustlingAttackTimer.checkUpdate(true))
            {
                this.Context.requestRandomBustlingAttack();
            }
            return false;
        }
    }

    public class Appear : Base
    {
        private TinyTimer AppearTimer = new TinyTimer();

        public Appear()
        {
            // The inverted IsAppeared evaluator keeps Appear eligible only until isAppeared is
            // set.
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
            // Appear lasts 1 s. The tentacles are stunned at activation, and terminateOwn releases
            // the stun.
            this.AppearTimer.set(1f, false, TinyTimer.Mode.Up);
            this.Context.requestAllTentacleStun();
        }

        protected override bool processOwn()
        {
            // After 1 s the goal sends its success event and returns true.
            if (this.AppearTimer.checkUpdate(false))
            {
                this.sendSuccessEvent();
                return true;
            }
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Setting isAppeared blocks the inverted evaluator from choosing Appear again until
            // spawn clears the flag.
            this.MyStatus.isAppeared = true;
            this.Context.cancelAllTentacleStun();
        }
    }

    public class Idle : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(0)
            };
            this.SubGoalUpdater.addBasicGoal(action);
            // Besides its own idle action, Idle drives the attack tentacle with the one-argument
            // ActionCode(0).
            this.Context.requestAttackTentacleAction(new ActionCode(0));
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class IdleHoming : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(0)
            };
            this.SubGoalUpdater.addBasicGoal(action);
            // Same as Idle except that the tentacle gets the two-argument ActionCode(0, 0).
            this.Context.requestAttackTentacleAction(new ActionCode(0, 0));
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class Press : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(0)
            };
            this.SubGoalUpdater.addBasicGoal(action);
            this.Context.requestAttackTentacleAction(new ActionCode(0));
        }

        protected override bool processOwn()
        {
            GameObject gameObject = this.Context.GameObject;
            // Per frame the body rises along its local Y axis by 0.01 × elapsed seconds, and every
            // scale axis grows by 0.005 × elapsed seconds. Over 10 s that adds up to 0.1 units up
            // and +0.05 on each scale axis. Nothing in this method caps either value.
            gameObject.Transform.Position += (gameObject.Transform.AxisY * Application.ElapsedSecond) * 0.01f;
            gameObject.Transform.LocalScale += (vec3.One * Application.ElapsedSecond) * 0.005f;
            return false;
        }
    }

    public class Stun : Base
    {
        private TinyTimer StunTimer = new TinyTimer();

        public override bool precondition()
        {
            // Selection depends only on the context's isStun flag; unlike AttackBase, this does
            // not consult base.precondition.
            return this.Context.isStun;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            CommonGoal.Action action = new CommonGoal.Action {
                ActionCode = new ActionCode(0)
            };
            this.SubGoalUpdater.addBasicGoal(action);
            this.Context.requestAllTentacleStun();
            // The stun length comes from the battle directive's common parameters and is read at
            // activation.
            this.StunTimer.set(this.Context.battleDirective.MyCommonParam.StunTime, false, TinyTimer.Mode.Up);
        }

        protected override bool processOwn()
        {
            if (this.StunTimer.checkUpdate(false))
            {
                this.sendSuccessEvent();
                return true;
            }
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Releases the tentacle stun requested in activateOwn.
            this.Context.cancelAllTentacleStun();
        }
    }

    public class AttackBase : Base
    {
        /// <summary>
        /// Set when the permit request is sent, so that the first processOwn after activation skips
        /// base processing for one tick.
        /// </summary>
        private bool IsWatingForAttackPermitRequest;

        protected override void activateOwn()
        {
            base.activateOwn();
            // Requests a Group0 attack permit once per activation, whereas the Em8520 attack goals
            // request one on every tick.
            AIWorldBlackBoard.Instance.requestAttackPermit(this.Context.GameObject, this.Context.Target, AttackPermitGroup.Group0);
            this.IsWatingForAttackPermitRequest = true;
        }

        public override bool precondition()
        {
            if (this.MyStatus.IsDead)
            {
                return false;
            }
            if (this.MyStatus.IsDamage)
            {
                return false;
            }
            // A stunned body cannot attack, in addition to the dead and damaged checks.
            if (this.Context.isStun)
            {
                return false;
            }
            return base.precondition();
        }

        protected override bool processOwn()
        {
            // On the first tick after activation the flag is cleared and the method returns false.
            // From the second tick on, the base goal processing decides the result.
            if (this.IsWatingForAttackPermitRequest)
            {
                this.IsWatingForAttackPermitRequest = false;
                return false;
            }
            return base.processOwn();
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // The cooldown mirrors Em8520: 5 to 10 s after a strike mark, otherwise 3 to 5 s.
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
}
