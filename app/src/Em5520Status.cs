/*
 * Answers the idle, move, attack, attack-hit and suspend queries from the action controller, and
 * the battle query from the think component. The getters dereference components cached in doAwake,
 * so they need doAwake to have run.
 */
using via;

namespace app
{
[via.attribute.MenuCategoryAttribute("Behavior/Enemy/Em5520/")]
public class Em5520Status : EnemyStatus
  , IEm5520Status
{
    protected override bool IsIdleFromDerived
    {
        get { return MyAction.IsIdle; }
    }

    public override bool IsMove
    {
        get { return MyAction.IsMove; }
    }

    public override bool IsAttack
    {
        get {return MyAction.IsAttack; }
    }

    public bool IsBattle
    {
        // Set to true by the strike controller when this enemy strikes the player.
        get { return MyThink.isBattle; }
    }

    public bool IsAttackHit
    {
        get { return MyAction.IsAttackHit; }
    }

    public bool IsBeginSuspend
    {
        get { return MyAction.IsBeginSuspend; }
    }

    protected override void doAwake()
    {
        base.doAwake();

        MyAction = GameObject.getComponent<Em5520ActionController>();
        MyThink = GameObject.getComponent<Em5520Think>();
        MyStrike = GameObject.getComponent<Em5520StrikeController>();
    }

    private Em5520ActionController MyAction;

    private Em5520Think MyThink;

    private Em5520StrikeController MyStrike;
}
}
