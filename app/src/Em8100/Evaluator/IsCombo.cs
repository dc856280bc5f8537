/*
 * True while the action controller reports a combo in progress.
 */
namespace app.Em8100.Evaluator
{
    // コンボ中
    public class IsCombo : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsCombo;
        }
    }
}
