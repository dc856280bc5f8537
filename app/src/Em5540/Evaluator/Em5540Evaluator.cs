/*
 * Condition that passes exactly when the status reports battle mode, a value that Em5540Status
 * reads from Em5540Think.isBattle.
 */
namespace app.Em5540.Evaluator
{
    public abstract class Em5540ConditionBase : app.Enemy.Evaluator.EnemyConditionBase
    {
    }

    public class IsBattleEnable : Em5540ConditionBase
    {
        private IEm5540Status MyStatus;

        public IsBattleEnable(IEm5540Status status)
        {
            MyStatus = status;
        }

        protected override bool condition()
        {
            return MyStatus.IsBattle;
        }
    }
}
