/*
 * Unlike IsAttackDirection, this test runs from the player's transform toward this enemy's
 * position, with 180 degrees. No player gives false.
 */
using app.AI;
using via;

namespace app.Em8100.Evaluator
{
    // ターゲットが正面にいるか評価処理
    public class IsTargetFront : ConditionBase
    {
        protected override bool condition()
        {
            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject != null && MathEx.isFrontDeg(plGameObject.Transform, Context.GameObject.Transform.Position, 180.0f))
                return true;

            return false;
        }
    }
}
