/*
 * Defines the Em4000 goals that the think arbitrator chooses between. Each constructor registers
 * evaluators that gate selection, and activateOwn queues the sub-goals or actions to run.
 * processOwn and terminateOwn react to state changes and write results back. UnDiscovery and
 * Discovery set SubGoalUpdater to pick the highest-scoring basic and interrupt goal every frame,
 * with Idle as a low-weight fallback. Wander drives waypoint navigation itself and pushes a
 * move-direction stick request on each process step. Appear and Release mark the status as
 * appeared when they terminate, which changes which of the two can be chosen next.
 */
using via.navigation.map;
using app.AI;
using app.AI.CommonGoal;
using app.Command;
using app.Em4000.Evaluator;
using app.Enemy.Evaluator;

namespace app.Em4000.Goal
{
    using Action = app.AI.CommonGoal.Action;
    /// <summary>
    /// 非発見
    /// </summary>
    public class UnDiscovery : Base
    {
        /// <summary>
        /// サブゴールリセット時通知
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。
            
            // サブゴールの設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            // Only an Idle flagged for a lost target is queued, so the enemy runs the lost-target
            // wait variant until processOwn ends this goal.
            SubGoalUpdater.addBasicGoal(new Idle(true));
        }

        /// <summary>
        /// 頻度保証のない更新
        /// </summary>
        protected override bool processOwn()
        {
            bool temp = base.processOwn();
            
            // ターゲット更新
            if (Context.Target != null)
            {
                // A newly found target reports success but does not return, so the Destination
                // check below still runs on the same step.
                sendSuccessEvent();
            }

            // 目的地に移動中ならGoalを終了して通常に戻る
            if (Context.thinkState.isState(ThinkStateSet.Type.Destination))
            {
                // Entering the Destination think state ends this goal with success and returns
                // true immediately.
                sendSuccessEvent();

                return true;
            }

            return temp;
        }
    }

    /// <summary>
    /// 発見
    /// </summary>
    public class Discovery : Base
    {
        public Discovery()
            : base()
        {
            // Discovery is a candidate only while HasTarget passes.
            evaluation.addEvaluator(new HasTarget());
        }
        /// <summary>
        /// サブゴールリセット時通知
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            // When Context.isFigure is set, no pursuit or attack goals are added and Idle is the
            // only sub-goal.
            if (!Context.isFigure)
            {
                SubGoalUpdater.addBasicGoal(new Follow(Context));

                // These interrupt goals are re-scored every frame under the HighScore mode set
                // above.
                SubGoalUpdater.addInterruptGoal(new Grapple(Context));
                SubGoalUpdater.addInterruptGoal(new SlashTry(Context));
                SubGoalUpdater.addInterruptGoal(new MiddleBiteTry(Context));
                SubGoalUpdater.addInterruptGoal(new NearBiteTry(Context));
                SubGoalUpdater.addInterruptGoal(new BiteCrawl(Context));
                SubGoalUpdater.addInterruptGoal(new StrikeUpper(Context));
                SubGoalUpdater.addInterruptGoal(new Strike(Context));
                SubGoalUpdater.addInterruptGoal(new Mouth(Context));
                SubGoalUpdater.addInterruptGoal(new Threat(Context));
                SubGoalUpdater.addInterruptGoal(new SlashPursuit(Context));
                SubGoalUpdater.addInterruptGoal(new Dodge(Context));
            }

            // Idle is added in both cases, so a figure still has a basic goal to run.
            SubGoalUpdater.addBasicGoal(new Idle(false));
        }
    }
    /// <summary>
    /// 目的地到着(停止)
    /// </summary>
    public class Destination : Base
    {
        public Destination()
            : base()
        {
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Destination));
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            // Needs at least one entry in destinationTargets; only the first one is passed to
            // startDestination.
            Context.startDestination(myActionController.battleCondition.destinationTargets[0].Target);

            // EMの強制停止
            Action action = new Action
            {
                ActionCode = new ActionCode(3, 1),
                DoWaitPermitted = true
            };
            // Waiting is permitted on this stop action, unlike the action queued by Mimicry.
            SubGoalUpdater.addBasicGoal(action);
        }
    }
    /// <summary>
    /// 一時停止から復帰(懸垂中など)
    /// </summary>
    public class Return : Base
    {
        public Return()
            : base()
        {
            evaluation.addEvaluator(new IsSuspending());
            evaluation.addEvaluator(new HasReturnPoint());
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            // 移動の目標を設定
            myTarget = myActionController.battleCondition.targetPoint;
            // The move is delegated to a MoveToTarget sub-goal through outerTarget; its
            // precondition fails on a null target, which HasReturnPoint in the constructor rules
            // out.
            MoveToTarget action = new MoveToTarget
            {
                outerTarget = myTarget,
            };
            // Success of the sub-goal is forwarded as success of Return itself.
            action.SuccessHandler += () => { sendSuccessEvent(); };

            SubGoalUpdater.addBasicGoal(action);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        protected override void terminateOwn()
        {
            base.terminateOwn();    // 基底の処理も実行してください。
            // Set on every termination path, whether or not MoveToTarget reported success.
            myActionController.battleCondition.suspendStatus = MoldedActionController.SuspendStatusType.Arrived;
        }
    }
    /// <summary>
    /// 擬態状態
    /// </summary>
    public class Mimicry : Base
    {
        public Mimicry()
            :base()
        {
            // Chosen only while the think state is Mimicry, and it runs a single action with
            // waiting not permitted.
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Mimicry));
        }
        /// <summary>
        /// サブゴールリセット時通知
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            Action action = new Action
            {
                ActionCode = new ActionCode(26),
                DoWaitPermitted = false
            };
            SubGoalUpdater.addBasicGoal(action);
        }
    }

    /// <summary>
    /// 徘徊
    /// </summary>
    public class Wander : Base
    {
        private NodeInfo CurrentNode;
        private CommandRequester Requester;
        private AITarget myAITarget;
        public Wander()
            : base()
        {
            // Wander requires no target and the Wanderer think state, plus the valid wander helper
            // checked in precondition.
            evaluation.addEvaluator(new HasTarget() { IsInverse = true });
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Wanderer));
        }
        public override bool precondition()
        {
            return Context.wander.isValid;
        }
        protected override void doSetup()
        {
            base.doSetup();
            Requester = Context.GameObject.getComponent<CommandRequester>();
            // Configures the shared wander helper on each setup: the map comes from the context's
            // wayPointName, nodes are evaluated as Nearest, and passed-node records influence the
            // choice.
            Context.wander.mapName = Context.wayPointName;
            Context.wander.evaluateType = AIWanderHelper.EvaluateType.Nearest;
            Context.wander.isPassedNodeRecordInfluence = true;

            // Kept apart from the base aiTarget; it carries a node position instead of an object
            // for navigation.
            myAITarget = new AITarget();
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            // Starting the wander yields the first node. If there is none, navigation is not
            // started, and processOwn steers along the facing axis instead.
            Context.wander.start(null);
            CurrentNode = Context.wander.nextNode;
            if (CurrentNode != null)
            {
                myAITarget.TargetPos = CurrentNode.Pos;
                Context.navigation.start(myAITarget, Context.wander.agentDetectRadius);
            }

            Action action = new Action
            {
                ActionCode = new ActionCode(3, 2),
                DoWaitPermitted = true
            };
            SubGoalUpdater.addBasicGoal(action);
        }
        protected override bool processOwn()
        {
            base.processOwn();
            // Falls back to the object's AxisZ direction when there is no node, so a move request
            // is still sent on every step.
            float angle = CurrentNode != null ? MathEx.xzAngleDeg(Context.navigation.navigationVector) : MathEx.xzAngleDeg(Context.GameObject.Transform.AxisZ);
            // The stick request is issued before the exit checks, so it is also sent on the step
            // that ends the goal.
            Requester.addRequestWithStick(CommonID.MoveDirection, 1f, angle);
            // ターゲットロストしているか
            if (Context.Target != null)
            {
                // Gaining a target counts as failure for Wander, while leaving the Wanderer state
                // counts as success.
                sendFailEvent();

                return true;
            }

            // 徘徊状態なのか
            if (!Context.thinkState.isState(ThinkStateSet.Type.Wanderer))
            {
                sendSuccessEvent();

                return true;
            }

            // Picks up any change the helper made to its next node between steps.
            if (CurrentNode != Context.wander.nextNode)
            {
                CurrentNode = Context.wander.nextNode;
            }

            // ノード情報を取った時点で記憶から更新してるので再取得をここでして貰う
            if (Context.navigation.result == AINavigationHelper.ResultType.Complete && CurrentNode != null)
            {
                // On arrival, restart advances the helper and navigation is restarted towards the
                // new node; a null node skips navigation and ends the goal below.
                Context.wander.restart();
                CurrentNode = Context.wander.nextNode;
                if (CurrentNode != null)
                {
                    myAITarget.TargetPos = CurrentNode.Pos;
                    Context.navigation.start(myAITarget, Context.wander.agentDetectRadius);
                }
            }

            if (null == CurrentNode)
            {
                // With no node left to visit, the goal ends without sending a success or fail
                // event.
                return true;
            }

            // Reapplied every step so the navigation target follows the current node.
            myAITarget.TargetPos = CurrentNode.Pos;

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Stops the wander helper started in activateOwn, whatever ended the goal.
            Context.wander.stop();
        }
    }

    /// <summary>
    /// 余韻
    /// </summary>
    public class ExtraWait : Base
    {
        public ExtraWait()
            :base()
        {
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Extra));
            // Selected in the Extra think state together with an inverted IsFinishedExtraWait
            // check.
            evaluation.addEvaluator(new IsFinishedExtraWait() { IsInverse = true });
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Only the interrupt selection is configured here; basic-goal selection keeps whatever
            // settings the updater already has.
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            Action action = new Action
            {
                ActionCode = new ActionCode(23),
                DoWaitPermitted = true
            };
            SubGoalUpdater.addBasicGoal(action);

            // While this wait runs, only Grapple and ExtraBiteTry are offered as interrupts.
            SubGoalUpdater.addInterruptGoal(new Grapple(Context));
            SubGoalUpdater.addInterruptGoal(new ExtraBiteTry(Context));
        }
    }

    /// <summary>
    /// 晒し(変身解除)
    /// </summary>
    public class Release : Base
    {
        public Release()
            :base()
        {
            // Release needs the enemy already appeared and FromMimicry specified, and it must not
            // be in the Mimicry think state.
            evaluation.addEvaluator(new IsAppeared());
            evaluation.addEvaluator(new IsReleaseSpecified());
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Mimicry){IsInverse = true});
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            Action action = new Action
            {
                ActionCode = new ActionCode(17),
                DoWaitPermitted = false
            };
            SubGoalUpdater.addBasicGoal(action);
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Marks the status appeared on any termination, whether or not the action finished.
            myStatus.isAppeared = true;
        }
    }

    /// <summary>
    /// 目線(威嚇から)
    /// </summary>
    public class Appear : Base
    {
        public Appear()
            :base()
        {
            // The counterpart of Release: the enemy has not appeared yet and has any non-Default
            // appear type.
            evaluation.addEvaluator(new IsAppeared(){IsInverse = true});
            evaluation.addEvaluator(new IsAppearSpecified());
            evaluation.addEvaluator(new IsThinkState<ThinkStateSet.Type>(ThinkStateSet.Type.Mimicry){IsInverse = true});
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            Action action = new Action
            {
                ActionCode = new ActionCode(17),
                DoWaitPermitted = false
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Once this is set, the inverted IsAppeared evaluator stops Appear from being chosen
            // again, while Release's IsAppeared check can now pass.
            myStatus.isAppeared = true;
        }
    }

    /// <summary>
    /// 待機
    /// </summary>
    public class Idle : Base
    {
        private bool IsForLostTarget;
        public Idle(bool isForLostTarget)
            :base()
        {
            // A low weight compared with Follow's 2.0 under HighScore arbitration.
            scoreWeight = 0.1f;
            IsForLostTarget = isForLostTarget;
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。
            // isForLostTarget selects the second ActionCode part: 1 for the variant that
            // UnDiscovery queues, 0 for Discovery's.
            Action action = new Action
            {
                ActionCode = new ActionCode(0, IsForLostTarget ? 1 : 0),
                DoWaitPermitted = true
            };
            SubGoalUpdater.addBasicGoal(action);
        }

    }

    /// <summary>
    /// 接敵
    /// </summary>
    public class Follow : Base
    {

        public Follow(Em4000Think think)
            :base()
        {
            // Follow requires a target, no running attack interval, and a passing FoundCurrentPath
            // check.
            evaluation.addEvaluator(new HasTarget());
            evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
            evaluation.addEvaluator(new FoundCurrentPath());
            
            scoreWeight = 2.0f;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            
            Action action = new Action
            {
                ActionCode = new ActionCode(3),
                DoWaitPermitted = true
            };
            SubGoalUpdater.addBasicGoal(action);

            // Navigation restarts when the current path is known to be invalid or the previous run
            // has completed; a null path info alone does not trigger a restart.
            if ((Context.navigation.currentPathInfo != null && !Context.navigation.currentPathInfo.valid) ||
                            Context.navigation.result == AINavigationHelper.ResultType.Complete)
            {
                Context.navigation.restart();
            }
        }
        protected override bool processOwn()
        {
            bool temp = base.processOwn();
            
            // ターゲットの消失は失敗
            if (Context.Target == null)
            {
                // Losing the target reports failure, but the base result is still returned.
                sendFailEvent();
            }
            return temp;
        }
    }
    /// <summary>
    /// 敵への移動
    /// </summary>
    public class MoveToTarget : Base
    {
        public override bool precondition()
        {
            // Without an outer target the goal cannot run; Return sets one before adding this
            // goal.
            if (myTarget == null)
            {
                return false;
            }
            return true;
        }
        protected override void activateOwn()
        {
            base.activateOwn();    // 基底の処理も実行してください。

            Action action = new Action
            {
                ActionCode = new ActionCode(3),
                DoWaitPermitted = true
            };
            SubGoalUpdater.addBasicGoal(action);
        }
    }
}
