/*
 * True when moving or idle, or when the action controller says a turn or a climb has nearly ended.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 移動中、待機中、振り向き終わり寸前、登り終わり寸前
    public class IsMoveIdleTurnClimb : ConditionBase
    {
        protected override bool condition()
        {
            if (MyStatus.IsMove || MyStatus.IsIdle || MyAction.IsTurnNearlyEnd || MyAction.IsClimbNearlyEnd)
                return true;

            return false;
        }
    }
}
