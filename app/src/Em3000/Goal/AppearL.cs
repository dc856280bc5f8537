/*
 * Plays the left-side appearance when IsAppearL is set, and falls back to the front appearance
 * when terrain blocks that side. Activation casts a 2-unit terrain ray along the object's +AxisX,
 * picks the Appear type from the hit result and queues one action with it. Ending the goal clears
 * the flag.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 出待ち左展開
    /// </summary>
    public class AppearL : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return MyAction.IsAppearL;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            float Length = 2f;

            via.vec3 Pos = this.GameObject.Transform.Position;
            Pos.y += 0.2f;

            // The ray starts 0.2 above the position. For example, a wall 1.5 units to the +AxisX
            // side lies within the 2-unit length, so the ray hits and Front is used instead of
            // Left.
            if (SingletonBehavior<CollisionSystem>.Instance.castRay(Pos, this.GameObject.Transform.AxisX, Length, CollisionSystem.Filter.TerrainCheckDefault) == true)
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.Appear, (int)Action.Appear.Type.Front);
            }
            else
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.Appear, (int)Action.Appear.Type.Left);
            }
			
			AI.CommonGoal.Action goal = new AI.CommonGoal.Action()
			{
				ActionCode = this._ActionCode,
			};
			this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            MyAction.IsAppearL = false;
        }
    }
}
