/*
 * Waits in the current sneak hole after discovery and runs only while such a hole is set. The
 * Sneak action uses the hole's first SneakList entry and is gated on Sneak mode. Its activation
 * deactivates the mother, warps to the hole and refreshes the hint effect. For the first half
 * second the motion is frozen. After that the motion plays and the mother is reactivated if the
 * enemy is not drawn. terminateOwn restores playback and reactivates the mother, so leaving early
 * does not leave either off.
 */
using System;
using app.Command;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 見つかった時の待機ゴール
    /// </summary>
    public class SneakWait : Base
    {
        private TinyTimer ActiveWaitTimer = new TinyTimer();
        /// <summary>
        /// Length of the frozen-motion phase at the start of each activation.
        /// </summary>
        private static readonly float ActiveWaitTime = 0.5f;

        public override bool precondition()
        {
            return Context.currentMotherHoleInfo.currentSneakHole != null;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            ActiveWaitTimer.set(ActiveWaitTime, false, TinyTimer.Mode.Up);

            //ゴール設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //待機情報の取得
            var sneakHole = Context.currentMotherHoleInfo.currentSneakHole;

            app.AI.CommonGoal.Action wait = new app.AI.CommonGoal.Action() { DoWaitPermitted = true };
            // The Sneak action type is the hole's first SneakList entry, so the list must not be
            // empty.
            wait.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Sneak, (int)sneakHole.SneakList[0]);
            wait.evaluation.addEvaluator(new ModeCheck(Em3600Think.Mode.Sneak));

            wait.ActivateHandler += () =>
            {
                //見方の設置
                deActiveMother();

                //ワープ
                MyMovement.warp(sneakHole.GameObject.Transform.Position, sneakHole.GameObject.Transform.Rotation);

                //エフェクトの再設定
                MyAction.finishSneakHintEffect();                  //ヒントエフェクトを消す
                MyAction.requestSneakHintEffect(sneakHole);        //ヒントエフェクトを出す
            };

            wait.ExecuteHandler += (code) =>
            {
                // Until the timer passes 0.5 seconds, the motion is set to STOP every frame.
                if (!ActiveWaitTimer.checkUpdate(false))
                {
                    //このときだけは待つ
                    MyAction.myMotion.PlayState = via.motion.PlayState.STOP;
                }
                else
                {
                    MyAction.myMotion.PlayState = via.motion.PlayState.PLAY;

                    // Guarded on Draw, so activeMother is called only while the enemy is not
                    // drawn.
                    if (!Context.GameObject.Draw)
                    {
                        //本体の設置
                        activeMother();
                    }
                }

            };

            SubGoalUpdater.addBasicGoal(wait);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            // Playback is forced back on in case the goal ends during the frozen phase.
            MyAction.myMotion.PlayState = via.motion.PlayState.PLAY;

            //見方の設置
            activeMother();
        }
    }
}
