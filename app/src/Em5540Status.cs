/*
 * Provides status values for this enemy, read from its action, think and damage components, which
 * are cached in doAwake. IsDead combines real death with a forced flag that Em5540Order sets for
 * Dead and Revive orders. IsAttackable decides whether the Attack goal may run.
 */
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540Status : EnemyStatus, IEm5540Status
    {
        Em5540ActionController MyAction;
        Em5540Think MyThink;
        Em5540DamageController MyDamage;

        protected override bool IsIdleFromDerived
        {
            get
            {
                return MyAction.IsIdle;
            }
        }

        public override bool IsAttack
        {
            get
            {
                return MyAction.IsAttack;
            }
        }

        /// <summary>
        /// Death is reported if the damage controller says so or if a Dead order forced it.
        /// </summary>
        public override bool IsDead { get { return MyDamage.isDead || IsForceDead; } }

        /// <summary>
        /// This is set true by a Dead order and false by a Revive order in Em5540Order.
        /// </summary>
        public bool IsForceDead { get; set; }

        public bool IsBattle
        {
            get
            {
                return MyThink.isBattle;
            }
        }

        public bool IsAttackable
        {
            // The check needs all of these: a target, a height gap under 2 units, a back-side
            // facing test at 180 degrees, the attack joint present, and the XZ distance from that
            // joint to the target within AttackRange. Distances are compared squared. For example,
            // with range 3 and a horizontal gap of 2, 4 < 9 passes.
            get
            {
                if (MyThink.Target)
                {
                    vec3 pos = GameObject.Transform.Position;
                    vec3 tpos = MyThink.Target.Transform.Position;
                    float diffY = pos.y - tpos.y;
                    if (math.abs(diffY) < 2.0f && MathEx.isBackDeg(GameObject.Transform, tpos, 180.0f))
                    {
                        var row = GameObject.Transform.getJointByName(Em5540ActionController.AttackColliderAttachJointName);
                        if (!!row)
                        {
                            float len = MathEx.distanceXZSq(row.Position, MyThink.Target.Transform.Position);
                            // CurrentDirective falls back to a freshly built directive when none
                            // of this type is set, so the range then comes from its default
                            // parameters.
                            Em5540Directive directive = MyThink.CurrentDirective;
                            if (len < MathEx.sq(directive.MyCommonParam.AttackRange))
                                return true;
                        }
                    }
                }

                return false;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em5540ActionController>();
            MyThink = GameObject.getComponent<Em5540Think>();
            MyDamage = GameObject.getComponent<Em5540DamageController>();
        }
    }
}
