/*
 * Provides the shared wall-crawling move for WallMoveToTarget. Activation switches navigation to
 * the wall map with wall-specific settings, adds the given moveGoal plus back-turn and side-turn
 * interrupts that share one TurnTarget, and starts navigation toward the target object. On each
 * frame moveProcess steers toward the navigation destination, or toward the enemy's target on
 * navigation failure, and eases corner radius from the current node normal. checkMoveEnd defers to
 * EndHandler when set, and otherwise compares squared distance with endDistance.
 */
using via;
using via.motion;
using via.navigation;
using via.navigation.map;
using app.AI.CommonGoal;
using app;
using app.AI;
using app.Em3600.Goal;
using app.Em3600.Evaluator;

using via;
using via.motion;
using via.navigation;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 壁移動の基底
    /// </summary>
    public class WallMoveToBase : MoveToBase
    {

        /// <summary>
        /// The turn evaluators keep this reference, and moveProcess updates its TargetPos each
        /// frame so both turns follow the current steering point.
        /// </summary>
        private AITarget TurnTarget = new AITarget();

        public override bool precondition()
        {
            return base.precondition();
        }

        /// <summary>
        /// The map, corner radius and GroundBase changes are applied even when moveGoal is null and
        /// the goal then fails. Keeping the path on terminate lets a retargeted or restarted move
        /// continue the same navigation.
        /// </summary>
        protected override void activateOwn()
        {
            //マップを切り替える whIsWall
            this.MyThink.myNavi.MapName = MyThink.wallModeMapName;

            //コーナーの許容量を上下左右とも1.0fにする
            this.MyThink.myNavi.CornerCloseRad = 1.0f;

            //壁移動用
            this.MyThink.myNavi.GroundBase = false;

            //終了時に移動経路状態を破棄しない
            this.navigationStopOnTerminate = false;

            if (moveGoal != null)
            {

                //壁移動へ
                this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
                // Permitted cycle: the move goal is re-selected only when the arbitrator allows
                // it.
                this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

                // The move goal runs only while IsNavUpdate passes.
                moveGoal.evaluation.addEvaluator(new IsNavUpdate());
                this.SubGoalUpdater.addBasicGoal(moveGoal);




                //回頭:後ろ
                this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
                // A fresh AITarget is created here before the turn goals are built, so both turns
                // capture this instance rather than the field's initial one.
                this.TurnTarget = new AITarget()
                {
                    TargetPos = this.MyThink.moveTargetPos
                };

                FourLegMoveBackTurn fourLegBackTurnResult = new FourLegMoveBackTurn();
                fourLegBackTurnResult.evaluation.addEvaluator(new IsFourLegMode());
                fourLegBackTurnResult.evaluation.addEvaluator(new IsNavValid());
                fourLegBackTurnResult.evaluation.addEvaluator(new IsNavUpdate());
                // The back turn needs four-leg mode, valid and updating navigation, the point
                // behind within IsBack 120, and the point more than 1.0 away.
                fourLegBackTurnResult.evaluation.addEvaluator(new IsBack(this.TurnTarget, 120));
                fourLegBackTurnResult.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(this.TurnTarget, 1.0f, false));
                this.SubGoalUpdater.addInterruptGoal(fourLegBackTurnResult);

                //回頭:横
                WallMoveSideTurn fourLegSideTurnResult = new WallMoveSideTurn();
                fourLegSideTurnResult.evaluation.addEvaluator(new IsFourLegMode());
                fourLegSideTurnResult.evaluation.addEvaluator(new IsNavValid());
                fourLegSideTurnResult.evaluation.addEvaluator(new IsNavUpdate());
                // The side turn uses inverted IsFront(90), so it scores when the point is not in
                // front. Both turns are added to the same FirstScore interrupt list, with the back
                // turn first.
                fourLegSideTurnResult.evaluation.addEvaluator(new IsFront(this.TurnTarget, 90.0f) { IsInverse = true});
                fourLegSideTurnResult.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(this.TurnTarget, 1.0f, false));
                this.SubGoalUpdater.addInterruptGoal(fourLegSideTurnResult);


                //複数経路があると不都合なので
                //moveはベースなのでここもグローバル
                this.Context.navigation.aiTarget = null;

                //移動
                this.Context.navigation.start(aiTarget.TargetObj);
            }
            else
            {
                // Failure leaves the navigation map and the settings above changed.
                sendFailEvent();
            }
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }

        protected override void moveProcess(MoveToTarget.MoveInfo info)
        {
            // Nothing is requested while the action controller reports no movement.
            if (!this.MyAction.IsMove)
            {
                return;
            }

            //移動制御できるか判断
            if (this.Context.navigation.result != AINavigationHelper.ResultType.Complete)
            {
                //最終的に向かうのは目的地
                via.vec3 targetPos = this.Context.navigation.currentDestination;

                //Failのとき
                //倒れた状態にならないための逃げ
                if (this.Context.navigation.result == AINavigationHelper.ResultType.Fail)
                {
                    // On navigation failure the enemy heads straight at its target, if one exists.
                    // Otherwise it keeps the current destination.
                    if (this.MyThink.Target)
                    {
                        targetPos = this.MyThink.Target.Transform.Position;
                    }
                }

                //ミスった時の退避先
                this.MyThink.moveTargetPos = targetPos;

                // Stored both as the fallback position and as the turn interrupts' point.
                this.TurnTarget.TargetPos = targetPos;

                //リンク情報から角の緩和を設定する
                if(this.aiTarget != null) {
                    // Corner radius changes only while node link info exists. With no link, the
                    // last radius stays in place.
                    if (this.MyThink.navigation.currentNodeLinkInfo != null) {
                        NodeInfo info2 =  this.MyThink.navigation.currentNodeLinkInfo.nodeInfo;
                        GameObject obj = this.aiTarget.TargetObj;
                        if (obj != null && info2 != null) {
                            float rad = 1.0f;
                            float dot = MathEx.clampedDot(info2.Normal, obj.Transform.AxisY);
                            // Example: when the node normal and the target object's up axis are
                            // aligned beyond WallCheckRate, the radius tightens to 0.4. Otherwise
                            // it is 1.0.
                            if (dot > Em3600ActionController.WallCheckRate) {
                                rad = 0.4f;
                            }
                            this.MyThink.myNavi.CornerCloseRad = rad;

                        }
                        else {
                            // Missing object or node info resets the radius to 1.0.
                            float rad = 1.0f;
                            this.MyThink.myNavi.CornerCloseRad = rad;
                        }
                    }
                }

                //移動コマンド発行
                if (!this.SubGoalUpdater.isActiveInterrupt)
                {
                    // Movement commands are withheld while an interrupt such as a turn is active.
                    // Otherwise the command and the direction toward targetPos are sent together.
                    this.MyAction.myCommandRequester.addRequest(this.moveGoal.MoveComamndID);
                    this.MyAction.myCommandRequester.addRequestWithStickTargetPos(Command.CommonID.MoveDirection, 1.0f, targetPos);
                }
                
            }
            else
            {
                //移動コマンド発行
                if (!this.SubGoalUpdater.isActiveInterrupt)
                {
                    // Once navigation is complete, only the move command is sent, with no stick
                    // direction.
                    this.MyAction.myCommandRequester.addRequest(this.moveGoal.MoveComamndID);
                }
            }

        }

        protected override bool checkMoveEnd(MoveToTarget.MoveInfo info)
        {
            // When EndHandler is set it decides alone, and the distance check below is skipped.
            if (this.EndHandler != null)
            {
                bool result = this.EndHandler(info);

                //終了判定を通知
                if (result)
                {
                    //発見
                    this.sendSuccessEvent();
                    return true;
                }

                return false;
            }

            //距離が一定以下なら
            float distance = MathEx.distanceSq(aiTarget.getPosition(), this.Context.GameObject.Transform.Position);

            // Squared values avoid a square root. Example: with an endDistance of 2.0 the limit is
            // 4.0, so a point 1.5 away (2.25) ends the move.
            return (distance <= MathEx.sq(endDistance));
        }

    }

}
