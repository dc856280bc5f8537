/*
 * Four-legged form of the hit-interval goal. It is eligible only when the last-mode directive
 * enables it and the leg state is FourLeg, and only then defers to the base precondition.
 * checkDist reports true when the target lies beyond InRange on the XZ plane.
 */
using app.AI;
using app.Em3600.Action;
using app.Em3600.Evaluator;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 4脚攻撃当たり判定移動
    /// </summary>
    public class FourLegAttackHitInterval : AttackHitInterval
    {
        public override bool precondition()
        {
            var param = Context.currentDirective.LastModeParam.AttackHitInterval;
            if (!param.IsUse)
            {
                return false;
            }
            if(Context.currentLegState != Em3600Think.LegState.FourLeg)
            {
                return false;
            }
            return base.precondition();
        }

        protected override bool checkDist()
        {
            var param = Context.currentDirective.LastModeParam.AttackHitInterval;
            // Both sides are squared, so no square root is needed; InRange 3 gives 9, and a target
            // 4 units away (16) returns true.
            var sqRange = MathEx.sq(param.InRange);
            var dist = MathEx.distanceXZSq(Context.GameObject, Context.Target);

            //対象がリミット以上なら
            if (dist > sqRange)
            {
                return true;
            }

            return false;
        }
    }
}
