/*
 * Adjusts base enemy damage handling by Em3100Think's think state. Patrol, DO_NOT_USE_RunAway,
 * Patrol_Ch3_2 and Birthday_Patrol cannot die. Patrol_Ch3_2 also skips doDamage and gets zero from
 * calcDamage. In the other three patrol states, a hit makes the player the target before normal
 * damage is calculated.
 */
using app.Collision;
using via.attribute;
using app.Em3100;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em3100/")]
    public class Em3100DamageController : EnemyDamageController
    {
        private CommandActionController ActionController;
        private Em3100Think MyThink;
        public override bool isEnableDie
        {
            get
            {
                switch (MyThink.currentThinkType)
                {
                    case ThinkState.Patrol:
                    case ThinkState.DO_NOT_USE_RunAway:
                    case ThinkState.Patrol_Ch3_2:
                    case ThinkState.Birthday_Patrol:
                        return false;
                    default:
                        break;
                }
                return base.isEnableDie;
            }
        }
        protected override void doAwake()
        {
            base.doAwake();
            ActionController = GameObject.getComponent<CommandActionController>();
            MyThink = GameObject.getComponent<Em3100Think>();
        }
        protected override void doDamage(DamageRecord record)
        {
            var type = MyThink.currentThinkType;
            if (type == ThinkState.Patrol_Ch3_2)
            {
                return;
            }

            base.doDamage(record);
        }
        protected override void doDie(DamageRecord record)
        {
            base.doDie(record);
        }

        protected override float calcDamage(HitController.DamageInfo info)
        {
            switch (MyThink.currentThinkType)
            {
                case ThinkState.Patrol:
                case ThinkState.DO_NOT_USE_RunAway:
                case ThinkState.Birthday_Patrol:
                    if (SingletonBehavior<ObjectManager>.Instance != null)
                    {
                        // The reason is Damaged. With no ObjectManager instance, the target is
                        // left unchanged but damage is still calculated.
                        MyThink.setTarget(SingletonBehavior<ObjectManager>.Instance.getPlayer(), EnemyThinkBase.ReasonType.Damaged);
                    }
                    break;
                case ThinkState.Patrol_Ch3_2:
                    // Returns before the base calculation, so every hit does zero damage here.
                    return 0f;
            }
            return base.calcDamage(info);
        }
    }
}
