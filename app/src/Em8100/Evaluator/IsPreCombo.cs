/*
 * Passes the action controller's IsPreCombo flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // コンボ準備中
    public class IsPreCombo : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsPreCombo;
        }
    }
}
