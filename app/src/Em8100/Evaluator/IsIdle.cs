/*
 * Passes the status's IsIdle flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // 待機中か
    public class IsIdle : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsIdle;
        }
    }
}
