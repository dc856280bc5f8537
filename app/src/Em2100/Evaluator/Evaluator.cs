/*
 * Condition nodes for the Em2100 AI evaluators, each overriding condition() against the shared
 * Context. One passes on a Follow think order or a set follow target and otherwise defers to the
 * base class. One passes while the sensed target moves. One passes when a ray toward the moving
 * sensed target hits that target's own object.
 */
using System.Collections.Generic;

namespace app.Em2100.Evaluator
{
    public class SpecifiedFollowOrder : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2100Think context { get { return (Em2100Think)Context; } }

        protected override bool condition()
        {
            if (context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Follow))
            {
                return true;
            }
            if (context.followTarget != null)
            {
                return true;
            }
            // With neither follow cause present, the base class decides.
            return base.condition();
        }
    }
    public class IsSenseTargetMove : app.AI.CommonEvaluator.ConditionBase
    {
        protected override bool condition()
        {
            if (Context.senseTarget.isMove())
            {
                return true;
            }
            return false;
        }
    }
    /// @brief 目標の移動対象を判定
    public class IsSenseTargetObstruct : app.AI.CommonEvaluator.ConditionBase
    {
        protected override bool condition()
        {
            if ( Context.senseTarget.isMove())
            {
                via.vec3 start = Context.GameObject.Transform.Position;
                // Both ray ends are raised by 1 on y, running from this object's position to the
                // sensed target's position.
                start.y += 1;
                via.vec3 end = Context.senseTarget.obj.Transform.Position;
                end.y += 1;
                var hitList = new System.Collections.Generic.List<app.Collision.CollisionSystem.HitResult>();
                if( app.Collision.CollisionSystem.Instance.castRay(start,end,hitList,app.Collision.CollisionSystem.Filter.PressCheckDefault,false) )
                {
                    // Only a hit on the sensed target's own object counts; hits on anything else
                    // are skipped, and an empty hit list falls through to false.
                    for(int i = 0; i < hitList.Count; ++i)
                    {
                        if (hitList[i].GameObject == Context.senseTarget.obj)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
