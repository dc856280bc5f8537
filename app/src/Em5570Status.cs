/*
 * Exposes the Em5570 status flags by delegating to the action controller and think components
 * cached on awake. Only IsAppearSet is stored here: Em5570Order sets it for Born appearances and
 * the Appear goal clears it.
 */
using via;
namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5570/")]
    public class Em5570Status : EnemyStatus, IEm5570Status
    {
        Em5570ActionController MyAction;
        Em5570Think MyThink;
        Em5570StrikeController MyStrike;
        protected override bool IsIdleFromDerived { get { return MyAction.IsIdle; } }
        public override bool IsMove { get { return MyAction.IsMove; } }
        public override bool IsAttack { get { return MyAction.IsAttack; } }
        public bool IsBattle { get { return MyThink.isBattle; } }
        /// <summary>
        /// The Attack goal's precondition reads this flag.
        /// </summary>
        public bool IsAttackHit { get { return MyAction.IsAttackHit; } }
        public bool IsAppearSet { get; set; }

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em5570ActionController>();
            MyThink = GameObject.getComponent<Em5570Think>();
            MyStrike = GameObject.getComponent<Em5570StrikeController>();
        }



    }
}
