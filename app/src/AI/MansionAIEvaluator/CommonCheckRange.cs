
/*
 * Base range check for evaluators. evaluate yields evaluateScore, which is 1 by default, when
 * condition holds, and 0 otherwise. condition fails if either object is missing, or if outHeight
 * is positive and the vertical gap reaches it. Otherwise it defers to conditionCore, which
 * subclasses override and which returns false here.
 */
namespace app.AI.MansionAIEvaluator
{
    public abstract class CommonCheckRange : AIEvaluator<via.Behavior>
    {
        protected float DistanceSq = 0f;
        private float OutHeight = -1f;

        public via.GameObject ownerObj { get; set; }
        public via.GameObject targetObj { get; set; }
        public float checkDistance { get; set; }
        public float outHeight { get => this.OutHeight; set => this.OutHeight = value; }

        public override float evaluate()
        {
            if( condition() == true )
            {
                return evaluateScore();
            }
            return 0f;
        }

        protected virtual float evaluateScore()
        {
            return 1f;
        }

        protected bool condition()
        {
            if( this.ownerObj == null || this.targetObj == null )
            {
                return false;
            }

            // Example: outHeight 2 with owner y 0 and target y 2.5 fails. The default of -1
            // disables this check.
            if( this.outHeight > 0f && via.math.abs( ownerObj.Transform.Position.y - targetObj.Transform.Position.y ) >= outHeight )
            {
                return false;
            }

            return conditionCore();
        }

        protected virtual bool conditionCore()
        {
            return false;
        }
    }
}
