/*
 * True only while the think component's battle mode equals Idle, the same mode Discovery branches
 * on.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 通常時であるか評価処理
    public class IsIdleThink : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleMode == Em8100Think.Mode.Idle)
                return true;

            return false;
        }
    }
}
