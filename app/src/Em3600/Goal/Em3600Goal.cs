/*
 * Goals that drive the Em3600 AI through AIGoal and its SubGoalUpdater. Base caches the movement,
 * status and action components in doSetup, and the subclasses pick the arbitration mode and cycle
 * in activateOwn and queue basic and interrupt sub-goals there. Dead and Test are chosen by a
 * precondition that matches Context.currentMode, and they report failure from processOwn once
 * Context.IsChangeMode is set. Discovery builds the main set of behaviour goals. InsuranceJump and
 * NoMoveInsuranceJump are fallbacks whose preconditions count stuck time with a TinyTimer before
 * they queue a Jump, and then they sleep for 5 seconds after they terminate.
 */
using app.AI;
using app.Collision;
using app.Command;
using static app.Em3600.Action.GrappleAttack;
using static app.Em3600.Action.Jump;
using app.Em3600.Evaluator;
using System;
using via;

namespace app.Em3600.Goal
{
    public abstract class Base : AIGoal<Em3600Think>
    {
        protected MovementController MyMovement;
        protected IEm3600Status MyStatus;
        protected Em3600ActionController MyAction;

        /// <summary>
        /// Components are looked up once at setup, so subclasses that override doSetup call
        /// base.doSetup first; Dead does this before it fetches its order component, and Test does
        /// it before it fetches the command requester.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            MyMovement = Context.GameObject.getComponent<MovementController>();
            MyStatus = Util.getCharacterStatus<IEm3600Status>(Context.GameObject);
            MyAction = Context.GameObject.getComponent<Em3600ActionController>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }


        /// <summary>
        /// Discovery's precondition relies on this null check of Context.Target.
        /// </summary>
        protected bool hasTarget()
        {
            return Context.Target != null;
        }

        /// <summary>
        /// Lets code outside the goal end it with a success event instead of waiting for
        /// processOwn.
        /// </summary>
        public void InterruptSuccess()
        {
            sendSuccessEvent();
        }

        public void deActiveMother()
        {
            // Hide the body and turn off the hit collision together; activeMother reverses both.
            Util.setActive(Context.GameObject, true, false);
            MyAction.hitController.RequestEnabled = false;
        }

        public void activeMother()
        {
            Util.setActive(Context.GameObject, true, true);
            MyAction.hitController.RequestEnabled = true;
        }
    }

    /// <summary>
    /// It queues no sub-goals and only sets the selection mode and cycle, and its processOwn
    /// returns true on every call.
    /// </summary>
    public class UnDiscovery : Base
    {
        protected override bool processOwn()
        {
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //強制権
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
        }


    }

    //死亡
    //------------------------------------------------
    public class Dead : Base
    {
        Em3600Order MyOrder;

        protected override void doSetup()
        {
            base.doSetup();
            MyOrder = Util.getCharacterOrder<Em3600Order>(Context.GameObject);
        }

        /// <summary>
        /// The goal is eligible only while the think is in Dead mode, so any other mode rules it
        /// out.
        /// </summary>
        public override bool precondition()
        {
            return Context.currentMode == Em3600Think.Mode.Dead;
        }

        /// <summary>
        /// A mode change makes the goal send a fail event and return true; otherwise it returns
        /// false and the Die action it queued stays in place.
        /// </summary>
        protected override bool processOwn()
        {
            //死亡
            if (Context.IsChangeMode)
            {
                sendFailEvent();
                return true;
            }

            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //強制的に死亡
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //死亡
            app.AI.CommonGoal.Action goalAction = new app.AI.CommonGoal.Action()
            {
                ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Dead)
            };
            // Queue the Die action, then stop the angry effect and report the end of battle.
            SubGoalUpdater.addBasicGoal(goalAction);
            MyAction.finishAngryEffect();
            MyAction.sendBattleEnded();
        }
    }

    //掴みテスト
    public class Test : Base
    {
        app.Command.CommandRequester MyCommandRequester;
        /// <summary>
        /// A snapshot of the test attack type taken at activation; processOwn compares it with the
        /// live value on the context.
        /// </summary>
        app.Em3600.Action.GrappleAttack.Type AttackType;

        protected override void doSetup()
        {
            base.doSetup();
            MyCommandRequester = Context.GameObject.getComponent<CommandRequester>();
        }


        public override bool precondition()
        {
            return Context.currentMode == Em3600Think.Mode.Test;
        }

        protected override bool processOwn()
        {
            // Changing the test grapple type in the context fails the goal, even if the mode is
            // unchanged.
            if (Context.IsChangeMode ||
                AttackType != Context.TestGrappleAttackType)
            {
                sendFailEvent();
                return true;
            }

            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            AttackType = Context.TestGrappleAttackType;

            // StepLoop is used here, while the other goals in this file that set a basic mode use
            // FirstScore.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.StepLoop;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //壁捕食攻撃
            GrappleAttack goalWallGrappleAttack = new GrappleAttack()
            {
                AttackType = AttackType
            };

            // Each grapple attempt waits 1 second, and the timer resets so the attempts repeat.
            goalWallGrappleAttack.evaluation.addEvaluator(new app.Em3600.Evaluator.WaitTimer(1.0f, true));
            SubGoalUpdater.addBasicGoal(goalWallGrappleAttack);

            // Interrupt goals are picked by FirstScore; ToGrapple carries a score weight of 200,
            // and Fall is added with its default settings.
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            ToGrapple slideGrapple = new ToGrapple()
            {
                scoreWeight = 200
            };
            SubGoalUpdater.addInterruptGoal(slideGrapple);

            //!落下
            Fall goalFall = new Fall();
            SubGoalUpdater.addInterruptGoal(goalFall);
        }
    }

    //ターゲットを認識した
    public class Discovery : Base
    {
        public override bool precondition()
        {
            // An active SneakSet order keeps discovery from starting.
            return hasTarget() && !Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.SneakSet);
        }

        protected override bool processOwn()
        {
            //状態はここでは変えない
            return true;
        }

        /// <summary>
        /// Nine basic goals are queued in this order: NearAppear, Sneak, Escape, Genarate, Last,
        /// BattleNormal, BattleWall, Damage and Dead. Each goal's own precondition decides whether
        /// it can be picked.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            //強制権
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //２ .近距離で見えた
            NearAppear goalAppear = new NearAppear();
            SubGoalUpdater.addBasicGoal(goalAppear);

            //２ .追跡
            Sneak goalSneak = new Sneak();
            SubGoalUpdater.addBasicGoal(goalSneak);

            Escape goalEscape = new Escape();
            SubGoalUpdater.addBasicGoal(goalEscape);

            Genarate goalGenarate = new Genarate();
            SubGoalUpdater.addBasicGoal(goalGenarate);

            Last goalLast = new Last();
            SubGoalUpdater.addBasicGoal(goalLast);

            //６ .攻撃
            BattleNormal goalBattleNormal = new BattleNormal();
            SubGoalUpdater.addBasicGoal(goalBattleNormal);

            //６ .攻撃
            BattleWall goalBattleWall = new BattleWall();
            SubGoalUpdater.addBasicGoal(goalBattleWall);

            //９.ダメージ時
            Damage goalDamage = new Damage();
            SubGoalUpdater.addBasicGoal(goalDamage);

            //１１.死亡時
            Dead goalDead = new Dead();
            SubGoalUpdater.addBasicGoal(goalDead);

            //選択方法を決定
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
        }


    }

    //保険ジャンプ
    public class InsuranceJump : Base
    {
        TinyTimer Timer = new TinyTimer();
        /// <summary>
        /// Seconds the body must stay off the ground before the jump fires; the timer is armed with
        /// this value in doSetup.
        /// </summary>
        float CheckTime = 3f;

        protected override void doSetup()
        {
            base.doSetup();
            Timer.set(this.CheckTime);
        }

        public override bool precondition()
        {
            // Count time only while off the ground, and reset on landing, so the jump fires after
            // 3 seconds of being airborne.
            if (!MyStatus.IsGroundStay)
            {
                if (Timer.checkUpdate())
                {
                    return true;
                }
            }
            else
            {
                Timer.reset();
            }
            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // With no collision system there is no way to find landing terrain, so the goal fails
            // at once.
            if (CollisionSystem.Instance == null)
            {
                sendFailEvent();
                return;
            }

            // Restarting the timer means that a later trigger needs another full 3 seconds in the
            // air.
            Timer.reset();

            CollisionSystem.HitResult hitPoint = new CollisionSystem.HitResult();
            var filter = CollisionSystem.Filter.TerrainCheckEnemy;
            // Cast downward from 1 unit above the feet for 30 units to find the terrain to land
            // on; with no hit the goal fails.
            var rayStartPos = Context.GameObject.Transform.Position + vec3.AxisY * 1.0f;
            var rayDir = -vec3.AxisY;
            var rayLength = 30f;
            if (!CollisionSystem.Instance.castRay(rayStartPos, rayDir, rayLength, ref hitPoint, filter))
            {
                sendFailEvent();
                return;
            }

            //強制権
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // A JumpS jump aimed at the ray's hit point, with world up and world Z passed as the
            // two JumpTarget direction vectors.
            Jump test2 = new Jump(new JumpTarget(hitPoint.Position, vec3.AxisY, vec3.AxisZ), app.Em3600.Action.Jump.Type.JumpS);

            SubGoalUpdater.addBasicGoal(test2);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Wait 5 seconds before this fallback can run again.
            toSleep(5f);
        }
    }

    //進行方向に動いていないとき　→　下から飛ぶ

    public class NoMoveInsuranceJump : Base
    {
        TinyTimer Timer = new TinyTimer();
        /// <summary>
        /// Default stuck time is 5 seconds; the overloaded constructor replaces it, and the value
        /// is only read when doSetup arms the timer.
        /// </summary>
        float CheckTime = 5f;

        public NoMoveInsuranceJump()
        {

        }

        public NoMoveInsuranceJump(float checkTime)
        {
            this.CheckTime = checkTime;
        }

        protected override void doSetup()
        {
            base.doSetup();
            Timer.set(this.CheckTime);
        }

        public override bool precondition()
        {
            // When the navigation path is not valid, neither branch runs, so the timer keeps its
            // count instead of resetting. For example, 3 blocked seconds followed by a loss of
            // path leave 3 seconds already counted.
            if (Context.navigation.valid )
            {
                // A move blocked by walls on all four sides for CheckTime seconds triggers a jump
                // toward the path destination.
                if (MyStatus.IsMove && MyAction.IsFowardWall && MyAction.IsLeftWall && MyAction.IsRightWall && MyAction.IsBackWall)
                {
                    if (Timer.checkUpdate())
                    {
                        return true;
                    }
                }

                else
                {
                    Timer.reset();
                }
            }
            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Restarting the timer here means the next trigger needs a fresh CheckTime of being
            // blocked.
            Timer.reset();

            //強制権
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // Unlike InsuranceJump, this goal jumps straight at the path destination with the
            // larger JumpM type, and it casts no terrain ray first.
            Jump test2 = new Jump(new JumpTarget(this.Context.navigation.currentDestination, vec3.AxisY, vec3.AxisZ), app.Em3600.Action.Jump.Type.JumpM);

            SubGoalUpdater.addBasicGoal(test2);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Uses the same 5-second pause as InsuranceJump before this goal can fire again.
            toSleep(5f);
        }
    }
}
