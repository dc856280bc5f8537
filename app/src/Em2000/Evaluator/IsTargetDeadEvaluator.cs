using via;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// ターゲットが死亡状態か判定するやつ
    /// </summary>
    public class IsTargetDeadEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        private Em2000Think MyThink;
        private ICharacterStatus TargetStatus;

        public override void setup()
        {
            base.setup();

            MyThink = Context as Em2000Think;
            if(MyThink != null)
            {
                // The target status is looked up at setup and again on each check, so the
                // current target is always used.
                TargetStatus = Util.getCharacterStatus<ICharacterStatus>(MyThink.Target);
            }
        }

        protected override bool condition()
        {
            if(MyThink != null)
            {
                TargetStatus = Util.getCharacterStatus<ICharacterStatus>(MyThink.Target);
            }
            if(TargetStatus == null)
            {
                return false;
            }

            return TargetStatus.IsDead;
        }
    }
}
