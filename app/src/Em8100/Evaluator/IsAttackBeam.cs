/*
 * Beam attack check: false without an EMClimb. Otherwise it is true unless a player exists, the
 * beam targets a ground enemy and the 180-degree back test finds the player behind.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    public class IsAttackBeam : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.EMClimb == null)
                return false;

            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject != null && MyAction.isTargetGroundEnemyBeam() && MathEx.isBackDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 180.0f))
            {
                return false;
            }
            return true;
        }
    }
}
