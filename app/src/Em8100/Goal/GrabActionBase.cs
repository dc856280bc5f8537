/*
 * Chooses among climb, turn and descend actions while this enemy is grabbing. Activation clears
 * the combo, builds one AITarget for the current target and sets first-score selection with the
 * permitted cycle. It then adds nine sub-goals, each gated by its own evaluators. The nested
 * braces only scope variables: every goal goes into the same basic list in the order written, and
 * that is the order the arbitrator receives them in.
 */
using via;
using static via.io;
using via.behaviortree;

using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class GrabActionBase : Base
    {
         /////////////////////////////////

        // 前提条件
        public override bool precondition()
        {
            return hasTarget();
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();

            ////////////////

            MyAction.clearCombo();

            // ターゲットの設定
            AI.AITarget TargetObj = new AI.AITarget();
            // Shared by the three OutRange evaluators, which compare the target against
            // BattleDirective.battle.DistanceShortGrab.
            TargetObj.TargetObj = Context.Target;

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.Permitted;

            // 登る、下りるは優先順位高
            // EMが見えているのものは優先順位高
            // 予め登る処理がされていれば優先順位高

            //登る
            GrabClimb Climb = new GrabClimb();
            // All of the first six goals require IsGrabEMClimb. The three climbs also need the
            // climb delay to have ended, while the turn and descend goals after them need it still
            // running.
            Climb.evaluation.addEvaluator(new IsGrabEMClimb());
            Climb.evaluation.addEvaluator(new IsClimbDelayEnd());
            Climb.evaluation.addEvaluator(new IsAttackDirection() { IsInverse = true });
            // This climb is gated on IsAttackDirection being false. The next two climbs replace
            // that condition with IsTargetBeam being false and with the target being outside short
            // grab range.
            SubGoalUpdater.addBasicGoal(Climb);
            {
                // 登る(ビーム)
                GrabClimb ClimbBeam = new GrabClimb();
                ClimbBeam.evaluation.addEvaluator(new IsGrabEMClimb());
                ClimbBeam.evaluation.addEvaluator(new IsClimbDelayEnd());
                ClimbBeam.evaluation.addEvaluator(new IsTargetBeam() { IsInverse = true });
                SubGoalUpdater.addBasicGoal(ClimbBeam);
                // 登る
                {
                    GrabClimb ClimbShort = new GrabClimb();
                    ClimbShort.evaluation.addEvaluator(new IsGrabEMClimb());
                    ClimbShort.evaluation.addEvaluator(new IsClimbDelayEnd());
                    ClimbShort.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(TargetObj, MyThink.BattleDirective.battle.DistanceShortGrab));
                    SubGoalUpdater.addBasicGoal(ClimbShort);
                    {
                        // 回る（ビーム）
                        GrabTurn TurnBeam = new GrabTurn();
                        // With the climb delay still running, this turn needs IsTargetBeam true
                        // and IsAttackDirection false. The two descends after it need IsTargetBeam
                        // false or the target outside short grab range.
                        TurnBeam.evaluation.addEvaluator(new IsGrabEMClimb());
                        TurnBeam.evaluation.addEvaluator(new IsClimbDelayEnd() { IsInverse = true });
                        TurnBeam.evaluation.addEvaluator(new IsAttackDirection() { IsInverse = true });
                        TurnBeam.evaluation.addEvaluator(new IsTargetBeam());
                        SubGoalUpdater.addBasicGoal(TurnBeam);
                        {
                            GrabDescend DescendBeam = new GrabDescend();
                            DescendBeam.evaluation.addEvaluator(new IsGrabEMClimb());
                            DescendBeam.evaluation.addEvaluator(new IsClimbDelayEnd() { IsInverse = true });
                            DescendBeam.evaluation.addEvaluator(new IsTargetBeam() { IsInverse = true });
                            SubGoalUpdater.addBasicGoal(DescendBeam);
                            // 下りる
                            {
                                GrabDescend DescendShort = new GrabDescend();
                                DescendShort.evaluation.addEvaluator(new IsGrabEMClimb());
                                DescendShort.evaluation.addEvaluator(new IsClimbDelayEnd() { IsInverse = true });
                                DescendShort.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(TargetObj, MyThink.BattleDirective.battle.DistanceShortGrab));
                                SubGoalUpdater.addBasicGoal(DescendShort);
                                {
                                    //回る
                                    GrabTurn Turn = new GrabTurn();
                                    // The last three goals cover IsGrabEMClimb being false. This
                                    // turn uses the same beam and direction conditions, and the
                                    // two descends use IsTargetBeam false or the target outside
                                    // short grab range. None of the three checks the climb delay.
                                    Turn.evaluation.addEvaluator(new IsGrabEMClimb() { IsInverse = true });
                                    Turn.evaluation.addEvaluator(new IsAttackDirection() { IsInverse = true });
                                    Turn.evaluation.addEvaluator(new IsTargetBeam());
                                    SubGoalUpdater.addBasicGoal(Turn);
                                    {
                                        // 下りる(ビーム)
                                        GrabDescend DescendBeam1 = new GrabDescend();
                                        DescendBeam1.evaluation.addEvaluator(new IsGrabEMClimb() { IsInverse = true });
                                        DescendBeam1.evaluation.addEvaluator(new IsTargetBeam() { IsInverse = true });
                                        SubGoalUpdater.addBasicGoal(DescendBeam1);
                                        {
                                            // 下りる
                                            GrabDescend DescendShort1 = new GrabDescend();
                                            DescendShort1.evaluation.addEvaluator(new IsGrabEMClimb() { IsInverse = true });
                                            DescendShort1.evaluation.addEvaluator(new AI.CommonEvaluator.OutRange(TargetObj, MyThink.BattleDirective.battle.DistanceShortGrab));
                                            SubGoalUpdater.addBasicGoal(DescendShort1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // 活性と非活性を繰り返さない場合のみ
        // 非活性かの最後のフレーム処理
        protected override void terminateOwn()
        {
            // 非活性
            base.terminateOwn();
        }
    }
}
