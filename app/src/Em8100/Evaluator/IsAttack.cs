/*
 * Evaluator that is true while the status reports an attack in progress.
 */
namespace app.Em8100.Evaluator
{
    // 攻撃中か
    public class IsAttack : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsAttack;
        }
    }
}
