/*
 * Obsolete patrol goal that walks the enemy along a wander map while no target is known.
 * activateOwn starts random node selection and adds a move subgoal to the first node, plus an
 * Em8000Branch interrupt goal. processOwn retargets the move whenever the wander helper picks a
 * new node and raises IsWanderBranch, which gates Em8000Branch and is cleared when that goal ends.
 * Termination clears IsWander and stops the wander helper, undoing what activation set.
 */
namespace app.Em8000.Goal
{
    using app.AI;
    using app.AI.CommonGoal;
    using app.Em3000.Goal;
    using app.Em8000.Evaluator;
    using System;

    /// <summary>
    /// うろうろ用ゴール
    /// </summary>
    [Obsolete]
    public class Em8000Wander : Em3000.Goal.Base
    {
        private via.navigation.map.NodeInfo MyCurrentNode;

        private app.AI.CommonGoal.MoveToTarget MyMoveToGoal;

        /// <summary>
        /// Kept in step with the move subgoal's own AITarget, which is a separate instance created
        /// in makeMoveToTarget.
        /// </summary>
        private AITarget AITarget = new AITarget();

        public override bool precondition()
        {
            // 徘徊データ参照可能
            return Context.wander.isValid;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // 徘徊フラグを利用
            MyAction.IsWander = true;

            Context.wander.mapName = "c03_AIMap_em3000_wander_way";

            // 「ランダム」で選択を行います
            Context.wander.evaluateType = AIWanderHelper.EvaluateType.Random;

            // 通過済みノードの記録を評価に反映する
            Context.wander.isPassedNodeRecordInfluence = true;

            // ランダムで経路最初の一つを選択する
            Context.wander.start();

            // wander.start must leave a non-null nextNode, because its Pos is read below without a
            // check.
            MyCurrentNode = Context.wander.nextNode;

            // 優先度を「上から順」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            // 優先度の評価を常に行うように設定
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // ゴールを移動目標に設定
            AITarget.TargetObj = null;
            AITarget.TargetPos = MyCurrentNode.Pos;

            // 移動ゴール設定
            MyMoveToGoal = makeMoveToTarget();

            SubGoalUpdater.addBasicGoal(MyMoveToGoal);

            Em8000Branch branchGoal = new Em8000Branch();
            // The branch goal fires only while both wander flags hold, that is, after processOwn
            // has seen a node change.
            branchGoal.evaluation.addEvaluator(new app.Em3000.Evaluator.IsWander());
            branchGoal.evaluation.addEvaluator(new app.Em3000.Evaluator.IsWanderBranch());
            SubGoalUpdater.addInterruptGoal(branchGoal);

        }

        protected override bool processOwn()
        {
            // 目標なし確認
            if (Context.Target != null)
            {
                sendFailEvent();
                return true;
            }

            // 経路が変更になった
            if (MyCurrentNode != Context.wander.nextNode)
            {
                // 経路とノード更新
                MyCurrentNode = Context.wander.nextNode;

                // 分岐警告オン
                MyAction.IsWanderBranch = true;
            }

            // 次のノード確認
            if (MyCurrentNode == null)
            {
                // 失敗判定になると目標なしだか、次のノードまで待たないといけないので、成功判定のままで
                return true;
            }

            // ゴールを新しく目指すべきノードの座標にする
            MyMoveToGoal.aiTarget.TargetPos = MyCurrentNode.Pos;
            // Both targets are updated on every process call, not only when the node changes.
            AITarget.TargetPos = MyCurrentNode.Pos;

            return false;
        }

        /// <summary>
        /// 終了
        /// </summary>
        protected override void terminateOwn()
        {
            base.terminateOwn();

            // 徘徊フラグを解除
            MyAction.IsWander = false;

            // 徘徊データを解放
            Context.wander.stop();
        }

        /// <summary>
        /// 移動ゴールを取得する
        /// </summary>
        /// <returns></returns>
        private app.AI.CommonGoal.MoveToTarget makeMoveToTarget()
        {
            // The goal comes from the context and then gets a fresh AITarget, so the AITarget
            // field is never shared with it.
            app.AI.CommonGoal.MoveToTarget goal = Context.getMoveToGoal();

            goal.aiTarget = new AITarget();

            // 組み込みゴール側の設定
            // 到着判定を変更する
            // Context.waderのエージェント幅や高さも見ているので
            // 徘徊で滑らかに検討できるように合わせた
            goal.endDistance = Context.wander.agentDetectRadius;
            // プレイヤーがいる場合は止める
            goal.evaluation.addEvaluator(new IsTargetPlayer() { IsInverse = true });

            return goal;
        }
    }
}
