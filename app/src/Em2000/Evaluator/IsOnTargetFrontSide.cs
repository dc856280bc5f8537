/*
 * Reports whether the enemy stands in front of its target, judged by MathEx.isFrontDeg from the
 * target's transform with FrontAngle degrees, which defaults to 180.
 */
using via;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// ターゲットの前側に居座っているか
    /// </summary>
    public class IsOnTargetFrontSide : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2000Think MyThink;
        private float FrontAngle;

        public IsOnTargetFrontSide(float frontAngle = 180f)
        {
            FrontAngle = frontAngle;
        }

        public override void setup()
        {
            base.setup();

            // The as cast leaves MyThink null for a context other than Em2000Think, and condition
            // then returns false.
            MyThink = Context as Em2000Think;
        }

        protected override bool condition()
        {
            if (MyThink == null)
            {
                return false;
            }

            if (MyThink.Target == null)
            {
                return false;
            }

            if (MathEx.isFrontDeg(MyThink.Target.Transform, MyThink.GameObject.Transform.Position, FrontAngle))
            {
                return true;
            }

            return false;
        }
    }
}
