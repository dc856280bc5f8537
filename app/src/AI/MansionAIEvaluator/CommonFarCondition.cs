
/*
 * Passes when owner and target are at least checkDistance apart, comparing squared distances and
 * storing the squared distance in DistanceSq.
 */
namespace app.AI.MansionAIEvaluator
{  
    public class CommonFarCondition : CommonCheckRange
    {
        protected override bool conditionCore()
        {
            this.DistanceSq = MathEx.distanceSq( this.ownerObj.Transform.Position, this.targetObj.Transform.Position );
            return this.DistanceSq >= MathEx.sq( this.checkDistance );
        }
    }
}
