/*
 * Picks and queues one throw grapple based on what lies ahead of the enemy. Activation casts a
 * 3-unit terrain ray forward from just above its position. It adds either the ThrowOver or the
 * ThrowBehind grapple as the only basic goal, under first-score selection on the Permitted cycle.
 */
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 投げ
    /// </summary>
    public class Throw : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            float Length = 3f;

            via.vec3 Pos = this.GameObject.Transform.Position;
            // This is the same 0.2 offset the appear goals use. A wall 2.5 units ahead lies within
            // the 3-unit length and selects ThrowOver; a wall 4 units ahead is missed and gives
            // ThrowBehind.
            Pos.y += 0.2f;

            // Terrain within 3 units ahead (+AxisZ) means a throw over it. Open space means a throw
            // behind.
            if (SingletonBehavior<CollisionSystem>.Instance.castRay(Pos, this.GameObject.Transform.AxisZ, Length, CollisionSystem.Filter.TerrainCheckDefault) == true)
            {
                Grapple basicGoal = new Grapple((int)Grapple.GrappleType.ThrowOver);
                this.SubGoalUpdater.addBasicGoal(basicGoal);
            }
            else
            {
                Grapple basicGoal = new Grapple((int)Grapple.GrappleType.ThrowBehind);
                this.SubGoalUpdater.addBasicGoal(basicGoal);
            }
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
