using via;
using app.AI;

namespace app.Em8900.Evaluator
{
    /// <summary>
    /// 対象が死んでいるかどうか
    /// </summary>
    public class IsTargetDeadEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        /// <summary>
        /// The status is taken at setup and again on each check. If the context is not an
        /// Em8900Think, the condition stays false.
        /// </summary>
        public override void setup()
        {
            base.setup();

            MyThink = Context as Em8900Think;
            if (MyThink != null)
            {
                TargetStatus = MyThink.Target.getCharacterStatus<ICharacterStatus>();
            }
        }

        protected override bool condition()
        {
            if (MyThink != null)
            {
                TargetStatus = MyThink.Target.getCharacterStatus<ICharacterStatus>();
            }

            // False when the target has no character status.
            if (TargetStatus == null)
            {
                return false;
            }

            return TargetStatus.IsDead;
        }

        private Em8900Think MyThink;
        private ICharacterStatus TargetStatus;
    }
}
