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

            MyThink = Context as Em2000Think;
            if(MyThink != null)
            {
                // The target status is taken once, at setup, so a target assigned later is never
                // seen and the check stays false.
                TargetStatus = Util.getCharacterStatus<ICharacterStatus>(MyThink.Target);
            }
        }

        protected override bool condition()
        {
            if(TargetStatus == null)
            {
                return false;
            }

            return TargetStatus.IsDamage;
        }
    }
}
