/*
 * Returns true when the current target of the Em2000Think context reports IsDamage. It returns
 * false when there is no such context or the target has no character status.
 */
using via;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// ターゲットがダメージ状態か判定するやつ
    /// </summary>
    public class IsTargetDamageEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2000Think MyThink;
        private ICharacterStatus TargetStatus;
        
        public override void setup()
        {
            base.setup();

            // Context is cast with as, so a context of another type leaves MyThink null and
            // TargetStatus unset.
            MyThink = Context as Em2000Think;
            if(MyThink != null)
            {
                // The target status is taken at setup and taken again on each check.
                TargetStatus = Util.getCharacterStatus<ICharacterStatus>(MyThink.Target);
            }
        }

        protected override bool condition()
        {
            if(MyThink != null)
            {
                // Taking the status again follows changes of Target between setup and the check.
                TargetStatus = Util.getCharacterStatus<ICharacterStatus>(MyThink.Target);
            }

            // A missing status counts as not damaged.
            if(TargetStatus == null)
            {
                return false;
            }

            return TargetStatus.IsDamage;
        }
    }
}
