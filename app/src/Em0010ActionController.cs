/*
 * On awake, after base.doAwake, registers Em0010's six command actions into the command action
 * container, then registers Em0010's action tags with the basic animation controller.
 */
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em0010/")]
    public class Em0010ActionController : EnemyActionController
    {
        protected override void doAwake()
        {
            base.doAwake();
            MyCommandActionContainer.add<app.Em0010.Action.Damage>();
            MyCommandActionContainer.add<app.Em0010.Action.Dead>();
            MyCommandActionContainer.add<app.Em0010.Action.Grapple>();
            MyCommandActionContainer.add<app.Em0010.Action.Attack>();
            MyCommandActionContainer.add<app.Em0010.Action.Move>();
            MyCommandActionContainer.add<app.Em0010.Action.Idle>();
        
            Em0010ActionTag.registerToBasicAnimationController(myBasicAnimController);
        }
    }
}
