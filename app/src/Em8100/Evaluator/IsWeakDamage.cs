/*
 * Passes the status's IsWeakDamage flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // 怯み中か
    public class IsWeakDamage : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsWeakDamage;
        }
    }
}
