/*
 * Passes the status's IsDead flag through as the evaluator result.
 */
namespace app.Em8100.Evaluator
{
    // 死亡中か
    public class IsDead : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsDead;
        }
    }
}
