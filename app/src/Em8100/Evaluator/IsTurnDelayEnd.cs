/*
 * True when a turn delay timer exists and its checkUpdate(false) call returns true. With no timer
 * the result stays false.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 振り向きディレイが終わったか
    public class IsTurnDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.TurnDelayTimer != null && MyAction.TurnDelayTimer.checkUpdate(false))
                return true;

            return false;
        }
    }
}
