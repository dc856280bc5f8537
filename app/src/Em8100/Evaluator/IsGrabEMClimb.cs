/*
 * Passes the action controller's IsGrabEMClimb flag through as the result.
 */
namespace app.Em8100.Evaluator
{
    // EMを上っているときの評価処理
    public class IsGrabEMClimb : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsGrabEMClimb;
        }
    }
}
