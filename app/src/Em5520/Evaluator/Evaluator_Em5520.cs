/*
 * Em5520 conditions: during setup the base fetches IEm5520Status from the context's GameObject,
 * and IsBattleEnable reports that status's IsBattle flag on each evaluation.
 */
using app.AI;
using app.Enemy.Evaluator;
using app;

namespace app.Em5520.Evaluator
{
    public abstract class Em5520ConditionBase : EnemyConditionBase
    {
        protected IEm5520Status MyStatus;
        // Contextの情報の取得・ゲームオーナーの情報を統一的に取得
        public override void setup()
        {
            base.setup();
            this.MyStatus = Util.getCharacterStatus<IEm5520Status>(this.Context.GameObject);
        }
    }

    /// <summary>
    /// 戦闘中かどうかを判断する
    /// </summary>
    public class IsBattleEnable : Em5520ConditionBase
    {
        protected override bool condition()
        {
            // MyStatus is only assigned in setup, so setup must run before any evaluation.
            return this.MyStatus.IsBattle;
        }
    }
}
