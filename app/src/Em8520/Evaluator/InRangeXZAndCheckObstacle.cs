/*
 * Two Em8520 conditions. InRangeXZ passes when the horizontal distance to a target lies within a
 * range scaled by the owner's local z scale. CheckObstacle casts a ray from the target to a point
 * above a checked object. It passes when nothing is hit, or when the hit is the owner or an object
 * named after Em8500.
 */
using via;
using System.Runtime.CompilerServices;
using app.AI;
using app.Collision;

namespace app.Em8520.Evaluator
{
    public class InRangeXZ : CommonEvaluator.ConditionBase
    {
        GameObject Target;
        float Distance;
        public InRangeXZ(GameObject target, float distance)
        {
            Target = target;
            Distance = distance;
        }

        protected override bool condition()
        {
            if (Target == null) { return false; }

            float wDist = MathEx.distanceXZSq(Context.GameObject, Target);
            // Squared distances are compared to avoid a square root. For example, Distance 3 with
            // local z scale 0.5 gives range 1.5, so a squared XZ distance of 2.25 or less passes.
            return wDist <= MathEx.sq(Distance * Context.GameObject.Transform.LocalScale.z);
        }
    }

    public class CheckObstacle : CommonEvaluator.ConditionBase
    {
        GameObject Target;
        GameObject CheckGameObject;
        vec3 CheckPosition;

        public CheckObstacle(GameObject checkGameObject, GameObject target)
        {
            Target = target;
            CheckGameObject = checkGameObject;
        }

        protected override bool condition()
        {
            if(Target == null || CheckGameObject == null) { return false; }
            // The probe point is raised along the object's up axis by 0.85 × |LocalScale|. For
            // example, scale (1,1,1) has length √3 ≈ 1.73, which puts the point about 1.47 up.
            CheckPosition = CheckGameObject.Transform.Position + CheckGameObject.Transform.AxisY * MathEx.length(CheckGameObject.Transform.LocalScale) * 0.85f;

            CollisionSystem.HitResult HitResult = new CollisionSystem.HitResult();

            if (SingletonBehavior<CollisionSystem>.Instance.castRay(Target.Transform.Position, CheckPosition, ref HitResult, CollisionSystem.Filter.TerrainCheckDefault, false))
            {
                // A hit on the owner or on the object named after Em8500 counts as a clear line;
                // any other hit blocks.
                if(HitResult.GameObject == Context.GameObject || HitResult.GameObject.Name == EnemyID.Em8500.ToString())
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }
}
