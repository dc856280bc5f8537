/*
 * Starts a grab-climb action oriented toward a nearby climb point. Activation picks the climb
 * object, either MyAction.EMClimb or the one nearest the target. It then compares that object's
 * position with this enemy's facing and queues one Action sub-goal with a GrabClimb code: no
 * variant in front, 1 on the right, 2 on the left, and 3 or 4 behind.
 */
using System;
using via;
using via.behaviortree;
using app.AI;
using app.AI.CommonEvaluator;
using app.Em8100.Evaluator;

namespace app.Em8100.Goal
{
    public class Grab : Base
    {
        private ActionCode _ActionCode;
        private bool _IsClimb;
        /// <summary>
        /// Zone names that make MyAction.EMClimb be used even when _IsClimb is false.
        /// </summary>
        private String _Climb2 = "Climb2";
        private String _Climb4 = "Climb4";
        public Grab(bool _IsClimb = false)
        {
            this._IsClimb = _IsClimb;
        }

        // 活性かの最初のフレーム
        protected override void activateOwn()
        {
            base.activateOwn();
            /////////////////

            // ゴールセレクトの設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;


            //// はしごの近く
            // 通常
            if (_IsClimb)
            {
                MyAction.EMClimbNearPos = MyAction.EMClimb;
            }
            else
            {
                MyAction.EMClimbNearPos = MyAction.getNearEMClimb(Context.Target);
                // 待機中の移動は見えない位置から
                EnemyExistZoneGroup ZoneNearest = MyAction.EnemyExistZone.findNearlyEnemyExist(Context.GameObject);
                // If this enemy is nearest a zone with either name, MyAction.EMClimb replaces the
                // target-based choice; a null zone keeps the target-based choice.
                if (ZoneNearest != null && (ZoneNearest.GameObject.Name == _Climb2 || ZoneNearest.GameObject.Name == _Climb4))
                {
                    MyAction.EMClimbNearPos = MyAction.EMClimb;
                }
            }

            //// アクションのコード
            // 前
            if (MathEx.isFrontDeg(
                Context.GameObject.Transform, MyAction.EMClimbNearPos.Transform.Position, 90))
            {
                // The four direction tests are separate ifs, so where their 90-degree ranges
                // overlap, the later test's code replaces the earlier one.
                _ActionCode = new ActionCode(Action.Kind.GrabClimb);
            }
            // 右
            if (MathEx.isRightDeg(
                Context.GameObject.Transform, MyAction.EMClimbNearPos.Transform.Position, 90))
            {
                _ActionCode = new ActionCode(Action.Kind.GrabClimb, 1);
            }
            // 左
            if (MathEx.isLeftDeg(
                Context.GameObject.Transform, MyAction.EMClimbNearPos.Transform.Position, 90))
            {
                _ActionCode = new ActionCode(Action.Kind.GrabClimb, 2);
            }
            // 後
            if (MathEx.isBackDeg(
                Context.GameObject.Transform, MyAction.EMClimbNearPos.Transform.Position, 90))
            {
                // 右
                if(MathEx.isRightDeg(
                    Context.GameObject.Transform, MyAction.EMClimbNearPos.Transform.Position, 180))
                {
                    // Inside the back range, a 180-degree right test splits the choice into 3 or
                    // 4.
                    _ActionCode = new ActionCode(Action.Kind.GrabClimb, 3);
                }
                else // 左
                {
                    _ActionCode = new ActionCode(Action.Kind.GrabClimb, 4);
                }
            }

            // ゴールセット
            AI.CommonGoal.Action ActionGoal = new AI.CommonGoal.Action();
            ActionGoal.ActionCode = _ActionCode;
            SubGoalUpdater.addBasicGoal(ActionGoal);
        }



    }
}
