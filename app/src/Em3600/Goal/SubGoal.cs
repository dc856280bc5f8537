/*
 * Defines the Em3600 agent's sub-goals. These include single actions such as grappling, jumping,
 * falling, door handling, timed waiting and transform interpolation, recovery goals that re-place
 * the agent at a hole, and BattleNormal, which sets up chasing and attacks. Most goals do their
 * work in activateOwn: they queue an action goal on SubGoalUpdater and relay its success through
 * sendSuccessEvent, while processOwn returns false and waits. Mode changes pass through Context.
 * Fall and ForceWarpNearAppear set currentMode to NearAppear, NearAppear's precondition requires
 * that mode, its activation sets it back to Normal, and BattleNormal's precondition requires
 * Normal.
 */
using app.AI;
using app.AI.CommonGoal;
using static app.Em3600.Action.Attack;
using static app.Em3600.Action.Jump;
using static app.Em3600.Action.Step;
using System;

namespace app.Em3600.Goal
{
    /// <summary>
    /// Issues one grapple action of grappleType against the current target, and ends with
    /// sendSuccessEvent when the command reports either success or failure.
    /// </summary>
    public class Grapple : Base
    {
        /// <summary>
        /// Sent as the second ActionCode argument, next to the Grapple action number.
        /// </summary>
        public int grappleType { get; set; }

        public override bool precondition()
        {
            return this.hasTarget();
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            // The target is read from Context once, at activation, so a later change to
            // Context.Target does not retarget this command.
            ActionTarget command = new ActionTarget
            {
                ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Grapple, grappleType),
                Target = Context.Target,
                DoWaitPermitted = true,
            };

            command.SuccessHandler += () => this.sendSuccessEvent();
            command.FailHandler += () => this.sendSuccessEvent();
        
            this.SubGoalUpdater.addBasicGoal(command);
        }

        /// <summary>
        /// Returning false leaves completion to the handlers attached to the queued command.
        /// </summary>
        protected override bool processOwn()
        {
            return false;
		}
		protected override void terminateOwn()
        {
            base.terminateOwn();
		}
	}

    /// <summary>
    /// Handles the door on the navigation route. It opens the door when closed, otherwise runs a
    /// door-close goal, and keeps Context.useDoor set while the goal is active.
    /// </summary>
    public class DoorOpen : Base
    {
        public override bool precondition()
        {
            return Context.navigation.currentUseDoorInfo.valid;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            // Set from the navigation's current door here and cleared again in terminateOwn.
            Context.useDoor = Context.navigation.currentUseDoorInfo.currentUseDoor;

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Only the Close status queues the open action; every other status runs
            // CommonDoorClose.
            if (Context.navigation.currentUseDoorInfo.doorStatus == UseDoorInfo.useDoorStatus.Close)
            {
                var video = new AI.CommonGoal.Action();
                video.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.DoorOpen);
                video.SuccessHandler += () => this.sendSuccessEvent();
                this.SubGoalUpdater.addBasicGoal(video);
            }
            else
            {
                var video = new CommonDoorClose(50.0f);
                video.SuccessHandler += () => this.sendSuccessEvent();
                this.SubGoalUpdater.addBasicGoal(video);
            }
        }

        protected override bool processOwn()
        {
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
            Context.useDoor = null;
        }
    }

    /// <summary>
    /// Performs one jump toward a given JumpTarget, as a single Jump action whose variant is the
    /// stored type.
    /// </summary>
    public class Jump : Base
    {
        private JumpTarget Target;
        private int JumpType;
        public Jump(JumpTarget target, Action.Jump.Type type)
        {
            Target = target;
            // Stored as int because ActionCode takes the variant as an integer second argument.
            JumpType = (int)type;
        }
        public override bool precondition()
        {
            return Target != null;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            // The jump point is stored on MyAction before the Jump action is queued.
            MyAction.currentJumpPoint = Target;

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
           
                var video = new AI.CommonGoal.Action()
                {
                    ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Jump, JumpType),
                    DoWaitPermitted = true
                };
            video.SuccessHandler += () => this.sendSuccessEvent();
                this.SubGoalUpdater.addBasicGoal(video);

          
            
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    /// <summary>
    /// Plays the fall action while the agent is airborne and starts a 15.0 timer. If the timer
    /// expires, or the movement controller invokes RecoveryHandler, Context switches to NearAppear
    /// mode and the goal fails.
    /// </summary>
    public class Fall : Base
    {
        TinyTimer FallFaildTimer = new TinyTimer();
        float FallFaildTime = 15.0f;

        public override bool precondition()
        {
            // All conditions must hold: no ground found, gravity applied, the object drawn,
            // falling not forbidden, not grappling, and the Fall action not already current. The
            // last check keeps an ongoing fall from being queued again.
            return !this.MyMovement.IsFoundGround &&
                this.MyMovement.IsApplyGravity &&
                this.Context.GameObject.Draw &&
                !this.MyStatus.IsForbidFall &&
                !this.MyStatus.IsGrapple &&
                !this.MyAction.myCommandActionController.isCurrentAction((int)app.Em3600.Action.ActionNo.Fall);
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            FallFaildTimer.set(FallFaildTime);

            // Registered here and set to null in terminateOwn, so the callback is tied to the time
            // this goal is active; it replaces any handler that was set before.
            this.MyAction.movementController.RecoveryHandler = fallLongTime;

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            var video = new AI.CommonGoal.Action();
            video.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Fall);
            video.SuccessHandler += () => this.sendSuccessEvent();
            this.SubGoalUpdater.addBasicGoal(video);
        }

        protected override bool processOwn()
        {
            // Polled on every process call; when it expires, the switch to NearAppear mode lets
            // NearAppear's precondition pass.
            if (FallFaildTimer.checkUpdate())
            {
                this.Context.currentMode = Em3600Think.Mode.NearAppear;
                sendFailEvent();
            }

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            this.MyAction.movementController.RecoveryHandler = null;
        }

        /// <summary>
        /// safePos is ignored; any recovery call is handled the same way as the timeout.
        /// </summary>
        private void fallLongTime(via.vec3 safePos)
        {
            this.Context.currentMode = Em3600Think.Mode.NearAppear;
            sendFailEvent();
        }
    }

    /// <summary>
    /// Fall with a looser entry test. It also starts when ground is found but IsGroundStay is
    /// false, and it drops the grappling and already-falling checks.
    /// </summary>
    public class ForceFall : Fall
    {
        public override bool precondition()
        {
            return (!this.MyMovement.IsFoundGround || !this.MyStatus.IsGroundStay) &&
                this.MyMovement.IsApplyGravity &&
                this.Context.GameObject.Draw &&
                !this.MyStatus.IsForbidFall;
        }
    }


    /// <summary>
    /// Forces the agent to reappear at an Appear-type hole near the target. The Appear action's
    /// motion stays paused until a 0.5 timer, started at activation, expires, and then the mother
    /// is reactivated.
    /// </summary>
    public class NearAppear : Base
    {
        TinyTimer ActiveWaitTimer = new TinyTimer();
        static readonly float ActiveWaitTime = 0.5f;

        public override bool precondition()
        {
            // With no hole list there is nowhere to appear, so precondition fails before the mode
            // is checked.
            if (this.Context.currentMotherHoleInfo.motherHoleList == null)
            {
                return false;
            }

            return this.Context.currentMode == Em3600Think.Mode.NearAppear && this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            this.ActiveWaitTimer.set(ActiveWaitTime);

            //通常はreturnされるはず
            via.debug.errorLine("[Em3600]無理やり再出現させます");

            // Looks first in the target's current zone, then retries with -1 as the zone argument
            // when that returns null.
            MotherHolePoint nearHole = Context.currentMotherHoleInfo.getNearSelectTypeHole(Context.Target, Em3600Think.MotherHoleInfo.HoleType.Appear, Context.currentExistZoneInfo.currentTargetExistZoneNo);
            if (nearHole == null)
            {
                nearHole = Context.currentMotherHoleInfo.getNearSelectTypeHole(Context.Target, Em3600Think.MotherHoleInfo.HoleType.Appear, -1);
            }

            // The command action controller is restarted before the Appear action is queued.
            MyAction.myCommandActionController.restart();
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            var video = new AI.CommonGoal.Action();
            // The appear variant is the first entry of the chosen hole's AppearList.
            video.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Appear, (int)nearHole.AppearList[0]);
            // When the action activates, the mother is deactivated, falling is cleared and the
            // agent is warped to the hole's position and rotation. Setting Context back to Normal
            // here is what lets BattleNormal's precondition pass again.
            video.ActivateHandler += () =>
            {
                deActiveMother();
                MyAction.movementController.IsFall = false;
                MyAction.movementController.warp(nearHole.GameObject.Transform.Position, nearHole.GameObject.Transform.Rotation);
                Context.currentMode = Em3600Think.Mode.Normal;
            };

            // On each execute call, the motion is paused while the timer is still running; once it
            // has expired, playback resumes and activeMother is called.
            video.ExecuteHandler += (code) =>
            {
                if (!ActiveWaitTimer.checkUpdate())
                {
                    MyAction.myMotion.PlayState = via.motion.PlayState.PAUSED;
                    return;
                }
                MyAction.myMotion.PlayState = via.motion.PlayState.PLAYING;
                activeMother();
            };

            video.SuccessHandler += () => this.sendSuccessEvent();
            this.SubGoalUpdater.addBasicGoal(video);
        }

        protected override void terminateOwn()
        {
            // Resuming playback and reactivating the mother here also covers a goal that ends
            // before the wait timer expired.
            base.terminateOwn();
            MyAction.myMotion.PlayState = via.motion.PlayState.PLAYING;
            activeMother();
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    /// <summary>
    /// 条件さえ満たしていれば、強制的に再ワープする
    /// </summary>
    public class ForceWarpNearAppear : Base
    {
       
        /// <summary>
        /// Entry depends on Context.IsForceWarpEnable alone.
        /// </summary>
        public override bool precondition()
        {
            return this.Context.IsForceWarpEnable;
        }
        /// <summary>
        /// Does no movement itself. It clears the target zone time, switches Context to NearAppear
        /// so NearAppear's precondition can pass, and succeeds within the same call.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();
            via.debug.traceLine("[Em3600]PLが一か所にとどまっているのでワープします");
            this.Context.currentExistZoneInfo.clearTargetExistZoneTime();
            this.Context.currentMode = Em3600Think.Mode.NearAppear;
            
            sendSuccessEvent();
        }
    }



    /// <summary>
    /// Succeeds once a timer, set to the constructor's value on each activation, expires;
    /// activating again restarts the full wait.
    /// </summary>
    public class Wait : Base
    {
        float WaitTimeSec;
        TinyTimer Timer = new TinyTimer();
        public Wait(float sec)
        {
            WaitTimeSec = sec;
        }
        public override bool precondition()
        {
            return true;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            Timer.set(WaitTimeSec);
        }
        /// <summary>
        /// Unlike the action-based goals here, this returns true on the call that sends success.
        /// </summary>
        protected override bool processOwn()
        {
            if (Timer.checkUpdate())
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Interpolates the agent's transform toward a target position, rotation or both over LerpSec.
    /// The constructor overload that was used picks which one, and the goal succeeds when
    /// PosLerp.update reports completion.
    /// </summary>
    public class LerpTransform : Base
    {
        enum Mode
        {
            None,
            LerpPos,
            LerpRot,
            LerpPosAndRot
        }
        private via.vec3 TargetPos;
        private via.Quaternion TargetRot;
        private float LerpSec;
        /// <summary>
        /// Assigned only by the constructors, each of which sets a value other than None.
        /// </summary>
        Mode CurrentMode;
        PosLerp PosLerp = new PosLerp();
        public LerpTransform(via.vec3 pos,float sec)
        {
            CurrentMode = Mode.LerpPos;
            TargetPos = pos;
            LerpSec = sec;
        }
        public LerpTransform(via.Quaternion rot, float sec)
        {
            CurrentMode = Mode.LerpRot;
            TargetRot = rot;
            LerpSec = sec;
        }
        public LerpTransform(via.vec3 pos, via.Quaternion rot, float sec)
        {
            CurrentMode = Mode.LerpPosAndRot;
            TargetPos = pos;
            TargetRot = rot;
            LerpSec = sec;
        }
       
        public override bool precondition()
        {
            return true;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            if(CurrentMode == Mode.None)
            {
                sendFailEvent();
                return;
            }

            switch (CurrentMode)
            {
                case Mode.LerpPos:
                    // Example: built with (pos, 2.0f), the LerpPos case hands the current
                    // transform, pos and 2.0 to PosLerp.
                    PosLerp.set(Context.GameObject.Transform, TargetPos, LerpSec);
                    break;
                case Mode.LerpRot:
                    PosLerp.set(Context.GameObject.Transform, TargetRot, LerpSec);
                    break;
                case Mode.LerpPosAndRot:
                    PosLerp.set(Context.GameObject.Transform, TargetPos, TargetRot, LerpSec);
                    break;
            }

            
        }
        protected override bool processOwn()
        {
            if (PosLerp.update())
            {
                sendSuccessEvent();
                return true;
            }
            
            return false;
        }
    }

    /// <summary>
    /// Main combat goal in Normal mode. It chases the target as the only basic goal and registers
    /// interrupt goals for warping, grappling, falling, ladders and many attacks. On each process
    /// call it handles discovery messages, bug spawning and mode changes.
    /// </summary>
    public class BattleNormal : Base
    {
        /// <summary>
        /// Set once a no-sensed message has been shown, so the next time the target is sensed a
        /// discovery message is shown once.
        /// </summary>
        bool IsPlDiscoveryMessage = false;
        TinyTimer PlNoSensedTimer = new TinyTimer();

        /// <summary>
        /// Redrawn between MessageTimeMin and MessageTimeMax each time setNoSensedTimer runs.
        /// </summary>
        float NoSensedMessageTime = 5.0f;
        static readonly float MessageTimeMin = 5.0f;
        static readonly float MessageTimeMax = 10.0f;

        public override bool precondition()
        {
            return hasTarget() && Context.currentMode == Em3600Think.Mode.Normal;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            var target = new AITarget() { TargetObj = Context.Target };
            Em3600Directive directive = Context.currentDirective;
            // Reset on each activation so a message from an earlier run does not carry over.
            IsPlDiscoveryMessage = false;

            setNoSensedTimer();

            // If DrawSelf is off on entry, activeMother is called and an error line is logged.
            if (!Context.GameObject.DrawSelf)
            {
                activeMother();
                via.debug.errorLine("手長母の描画が切られた状態でBattleNormalになりました");
            }


            MyAction.setFilterInfo(app.Collision.CollisionSystem.Filter.TerrainCheckBoss);
            MyAction.ResistReset();
            MyAction.requestResidentEffect();
            MyAction.finishSneakHintEffect();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Chase with end distance 0.5 using TwoLegMove; IsNotGrapple keeps it from being
            // chosen while grappling.
            var chase = new DefaultMoveToTarget(Context.Target, new TwoLegMove(), 0.5f);
            chase.evaluation.addEvaluator(new Evaluator.IsNotGrapple());
            SubGoalUpdater.addBasicGoal(chase);

            // Interrupts are picked in HighScore mode. The weights are set to 300 for the forced
            // warp, 200 for grappling and 100 for fall, ladder and the attack interval; the
            // remaining goals get no explicit weight.
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            var forceWarpNearAppear = new ForceWarpNearAppear() { scoreWeight = 300.0f };
            SubGoalUpdater.addInterruptGoal(forceWarpNearAppear);

            var grapple = new ToGrapple() { scoreWeight = 200.0f };
            grapple.evaluation.addEvaluator(new Evaluator.IsNotThrow());
            SubGoalUpdater.addInterruptGoal(grapple);

            var fall = new Fall() { scoreWeight = 100.0f };
            SubGoalUpdater.addInterruptGoal(fall);

            var ladder = new TargetLadder(target) { scoreWeight = 100.0f };
            SubGoalUpdater.addInterruptGoal(ladder);

            // The attack goals below each hold an inverted IsTargetGoalActive check on this goal,
            // which ties them to whether it is active.
            var twoLegAttackInterval = new TwoLegAttackHitInterval() { scoreWeight = 100.0f };
            SubGoalUpdater.addInterruptGoal(twoLegAttackInterval);

            var sideStep = new SideStep();
            sideStep.evaluation.addEvaluator(new Evaluator.IsNotAttack());
            sideStep.evaluation.addEvaluator(new Evaluator.IsNotGrapple());
            sideStep.evaluation.addEvaluator(new Evaluator.IsNotThrow());
            SubGoalUpdater.addInterruptGoal(sideStep);
            
            // Each attack pairs a NormalModeParam entry from the directive with a concrete attack
            // goal. The two true flags are passed to TwoLegAttack for every attack except drop.
            var frontStep = new TwoLegAttack(target, directive.NormalModeParam.FrontStep, true, true) { MyGoal = new Step() { StepType = Action.Step.Type.StepF } };
            frontStep.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            frontStep.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(frontStep);

            var combo = new TwoLegAttack(target, directive.NormalModeParam.Combo, true, true) { MyGoal = new ComboAttack() };
            combo.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            combo.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(combo);

            var leftPunchL = new TwoLegAttack(target, directive.NormalModeParam.LeftPunchL, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LPunchL } };
            leftPunchL.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            leftPunchL.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(leftPunchL);

            var leftPunchR = new TwoLegAttack(target, directive.NormalModeParam.LeftPunchR, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LPunchR } };
            leftPunchR.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            leftPunchR.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(leftPunchR);

            var leftPunchDown = new TwoLegAttack(target, directive.NormalModeParam.LeftPunchDown, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LPunchDown } };
            leftPunchDown.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            leftPunchDown.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(leftPunchDown);

            var leftPunchWalk = new TwoLegAttack(target, directive.NormalModeParam.LeftPunchWalk, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LPunchWalk } };
            leftPunchWalk.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            leftPunchWalk.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(leftPunchWalk);

            var lefeUpper = new TwoLegAttack(target, directive.NormalModeParam.LeftUpper, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LUpper } };
            lefeUpper.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            lefeUpper.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(lefeUpper);

            var leftBackSwing = new TwoLegAttack(target, directive.NormalModeParam.LeftBackSwing, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.LBackSwing } };
            leftBackSwing.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            leftBackSwing.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(leftBackSwing);

            var rightPunchL = new TwoLegAttack(target, directive.NormalModeParam.RightPunchL, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RPunchL } };
            rightPunchL.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightPunchL.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightPunchL);

            var rightPunchR = new TwoLegAttack(target, directive.NormalModeParam.RightPunchR, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RPunchR } };
            rightPunchR.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightPunchR.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightPunchR);

            var rightPunchDown = new TwoLegAttack(target, directive.NormalModeParam.RightPunchDown, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RPunchDown } };
            rightPunchDown.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightPunchDown.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightPunchDown);

            var rightPunchWalk = new TwoLegAttack(target, directive.NormalModeParam.RightPunchWalk, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RPunchWalk } };
            rightPunchWalk.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightPunchWalk.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightPunchWalk);

            var rightUpper = new TwoLegAttack(target, directive.NormalModeParam.RightUpper, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RUpper } };
            rightUpper.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightUpper.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightUpper);

            var rightBackSwing = new TwoLegAttack(target, directive.NormalModeParam.RightBackSwing, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.RBackSwing } };
            rightBackSwing.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            rightBackSwing.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rightBackSwing);

            var bothPunchL = new TwoLegAttack(target, directive.NormalModeParam.BothPunchL, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.BPunchL } };
            bothPunchL.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            bothPunchL.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(bothPunchL);
            
            var bothPunchR = new TwoLegAttack(target, directive.NormalModeParam.BothPunchR, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.BPunchR } };
            bothPunchR.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            bothPunchR.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(bothPunchR);
     
            // The BothPunchDown parameter is paired with the BPunchF attack type, and
            // BothPunchBack is paired with BPunchB.
            var bothPunchDown = new TwoLegAttack(target, directive.NormalModeParam.BothPunchDown, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.BPunchF } };
            bothPunchDown.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            bothPunchDown.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(bothPunchDown);

            var bothPunchBack = new TwoLegAttack(target, directive.NormalModeParam.BothPunchBack, true, true) { MyGoal = new Attack() { AttackType = Action.Attack.Type.BPunchB } };
            bothPunchBack.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            bothPunchBack.evaluation.addEvaluator(new Evaluator.IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(bothPunchBack);

            // Mount and choke use the grapple attack interval check in place of the normal one.
            var mount = new TwoLegAttack(target, directive.NormalModeParam.Mount, true, true) { MyGoal = new GrappleAttack() { AttackType = Action.GrappleAttack.Type.Mount } };
            mount.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            mount.evaluation.addEvaluator(new Evaluator.IsCheckGrappleAttackInterval());
            SubGoalUpdater.addInterruptGoal(mount);

            var choke = new TwoLegAttack(target, directive.NormalModeParam.Choke, true, true) { MyGoal = new GrappleAttack() { AttackType = Action.GrappleAttack.Type.Choke } };
            choke.evaluation.addEvaluator(new Evaluator.IsTargetGoalActive(twoLegAttackInterval) { IsInverse = true });
            choke.evaluation.addEvaluator(new Evaluator.IsCheckGrappleAttackInterval());
            SubGoalUpdater.addInterruptGoal(choke);

            // Drop passes false for both TwoLegAttack flags and uses IsDropGrappleEnable in place
            // of the interval-goal check, while keeping the grapple interval check.
            var drop = new TwoLegAttack(target, directive.NormalModeParam.Drop, false, false) { MyGoal = new DropGrappleAttack() };
            drop.evaluation.addEvaluator(new Evaluator.IsDropGrappleEnable());
            drop.evaluation.addEvaluator(new Evaluator.IsCheckGrappleAttackInterval());
            SubGoalUpdater.addInterruptGoal(drop);
        }

        protected override bool processOwn()
        {
            var isSensedTarget = Context.isSensedTarget();
            // IsFirstDiscovery latches to true the first time the target is sensed and is not
            // reset here.
            if (isSensedTarget && !Context.IsFirstDiscovery)
            {
                Context.IsFirstDiscovery = true;
            }

            // While the target is outside the agent's zone and the agent is occluded, the timer
            // runs. Each expiry redraws the time, shows a random no-sensed message and arms the
            // discovery message. Example: a draw of 7.3 shows a message each time 7.3 elapses,
            // until the condition ends.
            if (!Context.currentExistZoneInfo.IsSameTargetExistZone(Context.Target,null) && MyAction.isOccluded)
            {
                if (PlNoSensedTimer.checkUpdate())
                {
                    setNoSensedTimer();
                    MyAction.setRandomMessage(ref MyAction.messageListPack.NoSensedMessage);
                    IsPlDiscoveryMessage = true;
                }
            }
            else
            {
                // Leaving that state resets the timer, and the discovery message is shown only if
                // a no-sensed message came first and the target is sensed now.
                PlNoSensedTimer.reset();

                if(isSensedTarget && IsPlDiscoveryMessage)
                {
                    IsPlDiscoveryMessage = false;
                    MyAction.setRandomMessage(ref MyAction.messageListPack.DiscoveryMessage);
                }
            }

            // Checked on every process call, so spawning is requested each call while the
            // directive's flag stays set.
            if (Context.currentDirective.GenerateModeParam.IsSpawnBugs)
            {
                MyAction.requestSpawnBugsWithAliveGeneratePoint();
            }
            

            // A pending mode change suspends navigation and fails this goal; processOwn still
            // returns false afterwards.
            if (Context.IsChangeMode)
            {
                Context.navigation.suspend();
                this.sendFailEvent();
            }

            return false;
        }
        /// <summary>
        /// Draws a new random interval and restarts the no-sensed timer with it.
        /// </summary>
        private void setNoSensedTimer()
        {
            NoSensedMessageTime = Util.getRandF(MessageTimeMin, MessageTimeMax);
            PlNoSensedTimer.set(NoSensedMessageTime);
        }
        
    }
}
