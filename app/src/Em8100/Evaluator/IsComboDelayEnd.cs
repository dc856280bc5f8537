/*
 * True when a combo delay timer exists and its checkUpdate(false) call returns true. A missing
 * timer yields false.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 次の攻撃までのディレイが終わったか
    public class IsComboDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.ComboDelayTimer != null && MyAction.ComboDelayTimer.checkUpdate(false))
                return true;

            return false;
        }
    }
}
