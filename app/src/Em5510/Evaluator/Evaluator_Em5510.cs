/*
 * Em5510 conditions: IsBattleEnable reports true while the status given at construction says the
 * enemy is in battle.
 */
namespace app.Em5510.Evaluator
{
    public abstract class Em5510ConditionBase : app.Enemy.Evaluator.EnemyConditionBase
    {
    }

    /// <summary>
    /// 戦闘中かどうかを判断する
    /// </summary>
    public class IsBattleEnable : Em5510ConditionBase
    {
        private IEm5510Status MyStatus;
        public IsBattleEnable(IEm5510Status status)
        {
            this.MyStatus = status;
        }
        protected override bool condition()
        {
            // The status is read on every evaluation, so the result follows the live flag; the
            // status passed to the constructor must be non-null.
            return this.MyStatus.IsBattle;
        }
    }
}
