/*
 * Passes the status's IsDamage flag through as the condition result.
 */
namespace app.Em8100.Evaluator
{
    // ダメージ中か
    public class IsDamage : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsDamage;
        }
    }
}
