using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Em0030's action controller: adds its four actions (app.Em0030.Action) as every family's controller does.
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em0030/")]
    public class Em0030ActionController : EnemyActionController
    {
        protected override void doAwake()
        {
            base.doAwake();
            MyCommandActionContainer.add<app.Em0030.Action.Grapple>();
            MyCommandActionContainer.add<app.Em0030.Action.Attack>();
            MyCommandActionContainer.add<app.Em0030.Action.Walk>();
            MyCommandActionContainer.add<app.Em0030.Action.Idle>();
        }
    }
}
