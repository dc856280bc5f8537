/*
 * Enemy order component that passes think-state changes and appear events on to the Em4200 action
 * controller on the same game object, after the base class has handled them. It reports the
 * current think state using Em4200 state names. A missing action controller is skipped.
 */
using System;
using via;
using via.attribute;
using app.AI;

namespace app
{
    using _this = Em4200Order;

    [MenuCategory("Behavior/Enemy/Em4200/")]
    public class Em4200Order : EnemyOrder, IEm4200Order
    {
        public override void setThinkState(AIThinkStateSet thinkStateSet)
        {
            base.setThinkState(thinkStateSet);

            var sActionController = GameObject.getComponent<Em4200ActionController>();
            if (sActionController != null)
            {
                sActionController.onSetThinkStateSet(thinkStateSet);
            }
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);

            var sActionController = GameObject.getComponent<Em4200ActionController>();
            var sAIThinkAppearSet = appearSet as Em4200.ThinkAppearSet;
            // Appear sets of any other type are ignored, and the appear enum value is passed as an
            // int.
            if (sAIThinkAppearSet != null && sActionController)
            {
                sActionController.onAppear((int)sAIThinkAppearSet.AppearType);
            }
        }

        protected override string getThinkStateName()
        {
            // The stored state is read as an Em4200.ThinkStateSet.Type to get its name.
            return this.think.thinkState.getStateName<Em4200.ThinkStateSet.Type>();
        }
    }
}
