/*
 * Em8550 action controller. It registers only the Idle command action, caches the status, and
 * clears the status's appeared flag on each appear. Damage is forgotten without a reaction, dead
 * requests do nothing, and finishDead passes its arguments straight to the base.
 */
using System;
using via;
using via.attribute;
using app;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8550/")]
    public class Em8550ActionController : EnemyActionController
    {
        protected override void doAwake()
        {
            base.doAwake();

            MyCommandActionContainer.add<Em8550.Action.Idle>();

            MyStatus = GameObject.getCharacterStatus<Em8550Status>();
        }

        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);
            // Cleared after the base appear handling, so isAppeared reads false right after an
            // appear until other code sets it.
            MyStatus.isAppeared = false;
        }

        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        protected override void requestDamageAction(EnemyActionController.ResistResultSet resultSet)
        {
            forgetDamage();
        }

        protected override void requestDeadAction()
        {
        }

        protected Em8550Status MyStatus;
    }
}
