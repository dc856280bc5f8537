/*
 * Reports whether Em4200 is angry by reading the battle condition of its action controller.
 */
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200Status : MoldedStatus, IEm4200Status
    {
        Em4200ActionController MyAction;

        /// <summary>
        /// Stays false before doAwake finds the controller, and also when the object has none.
        /// </summary>
        public bool isAnger { get { return MyAction != null && MyAction.battleCondition.angerStatus == Em4200ActionController.AngerStatus.Anger; } }

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em4200ActionController>();
        }
    }
}
