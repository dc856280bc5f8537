/*
 * Reacts to this enemy's strikes on the player. When a hit has an attacker, it adds anger and
 * marks the hit on the action controller. When the damaged health is at or below zero, it sends a
 * player-dead message. The think, status and action components are fetched once in doAwake, and
 * doStrikePlayer reads them without null checks. The grapple overrides pass straight through to
 * the base class.
 */
using via;
using via.attribute;

namespace app.Em8100
{
    [MenuCategory("Behavior/Enemy/Em8100/")]
    public class Em8100StrikeController : EnemyStrikeController
    {
        /// <summary>
        /// Filled in doAwake from the same GameObject and used by doStrikePlayer.
        /// </summary>
        protected Em8100Think MyThink = null;
        protected IEm8100Status MyStatus = null;
        protected Em8100ActionController MyAction = null;

        protected override void doAwake()
        {
            base.doAwake();

            MyThink = GameObject.getComponent<Em8100Think>();
            MyStatus = Util.getCharacterStatus<IEm8100Status>(GameObject);
            MyAction = GameObject.getComponent<Em8100ActionController>();
        }

        protected override void doStrikePlayer(StrikeController.StrikeRecord record)
        {
            // The base handling runs first, and the anger and hit bookkeeping follow.
            base.doStrikePlayer(record);

            var info = record.StrikeInfo;
            var attacker = record.DamageObject;

            if (attacker != null)
            {
                // 行動
                if (MyThink.BattleDirective != null)
                {
                    // The anger table is chosen by checking IsBurnEnd first, then IsTutorialEnd,
                    // then falling back to anger0. For example, if anger1.Attack is 10 and
                    // anger1.MissAttack is 3, a hit after the tutorial but before the burn end
                    // adds 7. The AngerRate setter then clamps the total.
                    if (MyAction.IsBurnEnd == true)
                    {
                        MyStatus.AngerRate += MyThink.BattleDirective.anger2.Attack - MyThink.BattleDirective.anger2.MissAttack;
                    }
                    else if (MyAction.IsTutorialEnd == true)
                    {
                        MyStatus.AngerRate += MyThink.BattleDirective.anger1.Attack - MyThink.BattleDirective.anger1.MissAttack;
                    }
                    else
                    {
                        MyStatus.AngerRate += MyThink.BattleDirective.anger0.Attack - MyThink.BattleDirective.anger0.MissAttack;
                    }
                }
                // Set for every hit that has an attacker, even when there is no battle directive
                // and no anger was added.
                MyAction.IsAttackHit = true;
            }

            // The check accepts zero as well as negative health, so a hit that takes health to
            // exactly 0.0 also sends the dead message.
            if (record.DamagedHealth != null && record.DamagedHealth.health <= 0.0f)
            {
                MyAction.setPLDeadMessage();
            }
        }

        protected override bool isTransitionToGrapple(StrikeController.StrikeRecord record)
        {
            var attacker = record.DamageObject;
            return base.isTransitionToGrapple(record);
        }

        protected override void doAcceptGrapple(StrikeController.StrikeRecord record)
        {
            base.doAcceptGrapple(record);
        }
    }
}
