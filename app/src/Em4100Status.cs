using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em4100/")]
    public class Em4100Status : MoldedStatus, IEm4100Status
    {
        Em4100ActionController MyAction;

        /// <summary>
        /// Set by the sequence track; once set it stays on (see Em4100ActionController).
        /// </summary>
        public bool isTestRay { get { return MyAction != null && MyAction.battleCondition.isTestRay; } }

        protected override void doAwake()
        {
            base.doAwake();
            MyAction = GameObject.getComponent<Em4100ActionController>();
        }
    }
}
