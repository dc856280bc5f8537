/*
 * Runs the wall-mode battle while a target exists and the think context is in Wall mode. On
 * activation it switches navigation to use node link info, sets the enemy terrain collision filter
 * and starts the resident effect, then installs BattleWallMove as the only basic sub-goal and Fall
 * as the only interrupt. BattleWallMove's failure moves the context to Escape mode. processOwn
 * ends the goal with success once a mode change is reported, and terminateOwn switches node link
 * use back off.
 */
using via;
using via.navigation;
using app;
using app.AI;
using app.Collision;
using app.Em3600.Evaluator;
using app.Em3600.Goal;

namespace app.Em3600.Goal {
    /// <summary>
    /// 戦闘(壁)ゴール
    /// </summary>
    public class BattleWall : Base {

        public override bool precondition() {

            return this.hasTarget() && this.Context.currentMode == Em3600Think.Mode.Wall;
        }

        protected override void activateOwn() {
            base.activateOwn();

            //AINavigationでベース移動ON
            this.Context.navigation.isUseNodeLinkInfo = true;

            //衝突フィルタリング
            this.MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);

            MyAction.requestResidentEffect();

            //隠密系のエモーションを止める
            MyAction.finishSneakHintEffect();

            AITarget aitarget = new AITarget();
            aitarget.TargetObj = this.Context.Target;

            // Only one basic goal is added, so FirstScore has nothing to choose between as long as
            // BattleWallMove is eligible.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            //大ゴール
            BattleWallMove battleMove = new BattleWallMove();
            //壁発見失敗したら……逃走モードへ！
            battleMove.FailHandler += () => {
                // Any failure of the move goal lands here, including the failure BattleWallMove
                // reports itself on a mode change.
                this.Context.currentMode = Em3600Think.Mode.Escape;
            };
            this.SubGoalUpdater.addBasicGoal(battleMove);

            //  完了セレクタの説明
            //  highest: 最高点を選ぶ。
            //  first: 今からやるゴールを更新するときは、一番最初に返されたスコアを選ぶ。更新しない時は今からやるゴールを選ぶ。（完了セレクタだとisSuccessにしたときにリターンコードを返しちゃう。）
            this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;


            //落下警戒
            Fall fall = new Fall();
            // Fall is the only interrupt, so its weight of 100 matters only against scores the
            // arbitrator compares internally. It can run only while IsAxisYUp passes.
            fall.scoreWeight = 100;
            fall.evaluation.addEvaluator(new IsAxisYUp());
            this.SubGoalUpdater.addInterruptGoal(fall);


        }

        protected override bool processOwn() {

            if(this.Context.IsChangeMode) {
                // Navigation is stopped before success is reported, so the path the sub-goals
                // started does not keep driving movement after this goal ends.
                this.Context.navigation.stop();
                this.sendSuccessEvent();
            }

            // The result is always false. Completion is signalled only through sendSuccessEvent.
            return false;
        }

        protected override void terminateOwn() {
            base.terminateOwn();

            //AINavigationでベース移動OFF
            this.Context.navigation.isUseNodeLinkInfo = false;
        }

    }
}
