/*
 * Passes the status's IsIdleGrab flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // 掴み待機中か
    public class IsIdleGrab : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsIdleGrab;
        }
    }
}
