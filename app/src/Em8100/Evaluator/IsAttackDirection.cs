/*
 * Decides whether the player is in a direction this enemy can attack, given its current battle
 * status. With no player the result is false. Front accepts the player if either the 90-degree
 * front test or the 90-degree back test passes. Right and Left accept only the 90-degree front
 * test, and Grab widens the front test to 180 degrees.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 向きに応じた攻撃可能な方向にプレイヤーがいるか
    public class IsAttackDirection : ConditionBase
    {
        protected override bool condition()
        {
            var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (plGameObject == null)
                return false;

            if (MyThink.BattleStatus == Em8100Think.Status.Front)
            {
                if (MathEx.isFrontDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 90.0f))
                    return true;

                if (MathEx.isBackDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 90.0f))
                    return true;
            }

            // Right and Left run the same front test, so they differ only in which status turns it
            // on.
            if (MyThink.BattleStatus == Em8100Think.Status.Right 
                && MathEx.isFrontDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 90.0f))
                return true;

            if (MyThink.BattleStatus == Em8100Think.Status.Left 
                && MathEx.isFrontDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 90.0f))
                return true;

            if (MyThink.BattleStatus == Em8100Think.Status.Grab 
                && MathEx.isFrontDeg(Context.GameObject.Transform, plGameObject.Transform.Position, 180.0f))
                return true;

            return false;
        }
    }
}
