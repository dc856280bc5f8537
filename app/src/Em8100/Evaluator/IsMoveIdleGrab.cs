/*
 * Widens the move-or-idle check so grab idle also counts; any one of the three flags gives true.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 移動中、待機中、掴み待機中の評価処理
    public class IsMoveIdleGrab : ConditionBase
    {
        protected override bool condition()
        {
            if (MyStatus.IsMove || MyStatus.IsIdle || MyStatus.IsIdleGrab)
                return true;

            return false;
        }
    }
}
