/*
 * Checks whether the target stands at an active grapple point of the enemy's grapple zone, and
 * records that point in the chapter1Battle2 memory.
 */
using via;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// ターゲットがグラップルゾーンにいるか判定するやつ
    /// </summary>
    public class IsTargetInGrappleZoneEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2000Think MyThink;
        
        public override void setup()
        {
            base.setup();
            
            // Fetched with getComponent on the context's GameObject rather than by casting
            // Context.
            MyThink = Context.GameObject.getComponent<Em2000Think>();
        }

        protected override bool condition()
        {
            // ターゲットがグラップルゾーン内に入っている場合は妨害を終了する
            if (MyThink.myGrappleZone == null)
            {
                return false;
            }

            if (MyThink.Target == null)
            {
                return false;
            }

            // Written on every evaluation that reaches this line, so a null result clears the
            // previous point.
            MyThink.memory.chapter1Battle2.targetGrapplePoint = MyThink.myGrappleZone.getActiveGrapplePoint(MyThink.Target);
            if (MyThink.memory.chapter1Battle2.targetGrapplePoint == null)
            {
                return false;
            }

            return true;
        }
    }
}
