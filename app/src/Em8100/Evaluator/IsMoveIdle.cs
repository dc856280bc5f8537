/*
 * True when the status reports either moving or idle; grab idle does not count here.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 移動中又は待機中の評価処理
    public class IsMoveIdle : ConditionBase
    {
        protected override bool condition()
        {
            if (MyStatus.IsMove || MyStatus.IsIdle)
                return true;

            return false;
        }
    }
}
