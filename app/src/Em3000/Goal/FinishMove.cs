/*
 * Runs the finishing grapple on the player. It turns off the player's camera control on the base
 * layer, queues the CommonFinishMove grapple under first-score selection checked every frame, and
 * sets the death message. It has no precondition of its own, so Base's applies.
 */
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 組付型
    /// </summary>
    public class FinishMove : Base
    {
        /// <summary>
        /// プレイヤーのインターフェイス
        /// </summary>
        private IPlayerOrder _PlayerOrder;

        protected override void activateOwn()
        {
            base.activateOwn();

            this._PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(this.Context.Target);
            this._PlayerOrder.switchCameraOperatable(false, PlayerDefine.OperationLayer.Base);

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;


            // 組技刺殺へ移行
            Grapple basicGoal1 = new Grapple((int)Action.Grapple.Type.CommonFinishMove);
            this.SubGoalUpdater.addBasicGoal(basicGoal1);


            // The death message is set at activation, before the queued grapple has played.
            MyAction.setDeadMessage();
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
