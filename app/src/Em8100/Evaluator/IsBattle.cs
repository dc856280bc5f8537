/*
 * Evaluator that is true only while the think component's battle mode equals Battle.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 戦闘であるか評価処理
    public class IsBattle : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em8100Think.Mode.Battle)
                return true;

            return false;
        }
    }
}
