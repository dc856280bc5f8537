/*
 * Two conditions. One delegates to a supplied Func<bool>. The other compares the straight distance
 * to a GameObject with a walk or run radius, chosen by the status's IsMoveRun.
 */
using System;
using via;

namespace app.Em2000.Evaluator
{
    public class ConditionEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        private Func<bool> ConditionHandler;
        
        public ConditionEvaluator(Func<bool> condition)
        {
            this.ConditionHandler = condition;
        }

        /// <summary>
        /// The delegate is called on every evaluation, and its result is returned unchanged.
        /// </summary>
        protected override bool condition()
        {
            if(ConditionHandler())
            {
                return true;
            }
            return false;
        }
    }
    
    public class WalkRunInRange : app.AI.CommonEvaluator.ConditionBase
    {
        IEm2000Status MyStatus;
        
        private GameObject Target;
        private float WalkDistance;
        private float RunDistance;

        public WalkRunInRange(GameObject target, float walkDistance, float runDistance)
        {
            this.Target = target;
            this.WalkDistance = walkDistance;
            this.RunDistance = runDistance;
        }

        public override void setup()
        {
            base.setup();
            MyStatus = Util.getCharacterStatus<IEm2000Status>(Context.GameObject);
        }

        protected override bool condition()
        {
            var distanceSq = MathEx.distanceSq(this.Context.GameObject, this.Target);
            // Example: with walk 3, run 6 and the target 5 away, the squared distance is 25. While
            // walking, 25 <= 9 fails; while running, 25 <= 36 passes.
            if (MyStatus.IsMoveRun)
            {
                return distanceSq <= MathEx.sq(this.RunDistance);
            }
            
            return distanceSq <= MathEx.sq(this.WalkDistance);
            
        }
    }
}
