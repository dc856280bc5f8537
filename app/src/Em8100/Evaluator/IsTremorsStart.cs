/*
 * True once the weakness end count reaches the battle directive's TremorsWeakCount; for example, a
 * count of 3 against a threshold of 3 passes.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 怯み終了回数が規定回数に達したか
    public class IsTremorsStart : ConditionBase
    {
        protected override bool condition()
        {
            if (MyAction.WeaknessEndCount >= MyThink.BattleDirective.battle.TremorsWeakCount)
                return true;

            return false;
        }
    }
}
