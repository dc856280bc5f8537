/*
 * Passes the status's IsTurn flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // 振り向き中か
    public class IsTurn : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsTurn;
        }
    }
}
