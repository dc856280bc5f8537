/*
 * After the base handling of a player hit, starts the attack-hit timer, raises move desire, enters
 * battle and targets the damaged object.
 */
using via;

namespace app
{
[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5520/")]
public class Em5520StrikeController : EnemyStrikeController
{
    private Em5520ActionController MyAction;

    private Em5520Think MyThink;

    private Em5520Order MyOrder;

    protected override void doAwake()
    {
        base.doAwake();

        MyAction = GameObject.getComponent<Em5520ActionController>();
        MyOrder = GameObject.getComponent<Em5520Order>();

        MyThink = GameObject.getComponent<Em5520Think>();
    }

    protected override void doStrikePlayer(StrikeController.StrikeRecord record)
    {
        base.doStrikePlayer(record);

        MyAction.setAttackHitTimer();

        // Move desire rises by 100 on each hit. The battle flag is then set, and the damaged
        // object becomes the order's target.
        MyThink.moveDesire.add(100.0f);

        MyThink.isBattle = true;
        MyOrder.setTarget(record.DamageObject);
    }

    protected override bool isForbitToGrapple()
    {
        return !base.isForbitToGrapple() || true;
    }
}
}
