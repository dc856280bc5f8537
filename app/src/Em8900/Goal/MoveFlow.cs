/*
 * Em8900 movement goal. It runs MoveForward as a Step-mode basic sub-goal and updates move speed
 * and bite attack each frame. It keeps a looping player camera shake in step with whether the wall
 * is moving. On termination it resets move speed and stops the shake.
 */
using via;
using app.AI;
using static app.AI.Evaluator;
using app.Em8910.Action;

namespace app.Em8900.Goal
{
    /// <summary>
    /// 移動フロー
    /// </summary>
    public class MoveFlow : Base
    {
        /// <summary>
        /// Records whether LargeLoop was started, so play and stop are sent only when wall motion
        /// changes instead of every frame.
        /// </summary>
        bool IsPlayingShakeCamera;

        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting();
            SubGoalUpdater.basicGoalSelectSetting.selectMode = GoalArbitrator.Mode.Step;
            SubGoalUpdater.basicGoalSelectSetting.selectCycle = GoalArbitrator.Cycle.Permitted;

            var data = new app.Em8900.Goal.MoveForward();
            SubGoalUpdater.addBasicGoal(data);

            // Cleared on activation to match a camera with no shake playing.
            IsPlayingShakeCamera = false;
        }

        protected override bool processOwn()
        {
            Context.updateMoveSpeed();
            Context.updateBiteAttack();

            updatePlayerShakeCamera();

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            Context.resetMoveSpeed();

            if (PlayerOrder != null)
            {
                // Sent whatever IsPlayingShakeCamera holds, so leaving mid-shake does not leave
                // the loop running.
                PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.None);
            }
        }

        /// <summary>
        /// プレイヤーに画面を揺らす処理
        /// </summary>
        private void updatePlayerShakeCamera()
        {
            // With a null PlayerOrder neither branch calls anything and the flag never changes.
            if (IsPlayingShakeCamera == false)
            {
                if (MyStatus.isWallMoving && PlayerOrder != null)
                {
                    PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.LargeLoop);
                    IsPlayingShakeCamera = true;
                }
            }
            else
            {
                if (!MyStatus.isWallMoving && PlayerOrder != null)
                {
                    PlayerOrder.playShakeCamera(PlayerDefine.ExternalShakeType.None);
                    IsPlayingShakeCamera = false;
                }
            }
        }
    }
}
