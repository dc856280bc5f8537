/*
 * Em8540 action controller. On awake it caches status and motion manager and registers the Idle,
 * Damage and Dead command actions. Damage requests are discarded. A dead request either sets a
 * motion FSM flag or issues the Dead command, depending on a status setting.
 */
using System;
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540ActionController : EnemyActionController
    {
        protected override void doAwake()
        {
            base.doAwake();

            MyStatus = GameObject.getComponent<Em8540Status>();
            MotionManager = GameObject.getComponent<MotionManager>();

            MyCommandActionContainer.add<Em8540.Action.Idle>();
            MyCommandActionContainer.add<Em8540.Action.Damage>();
            MyCommandActionContainer.add<Em8540.Action.Dead>();
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            // Damage reactions are dropped: pending damage is forgotten and no command action is
            // requested.
            forgetDamage();
        }

        protected override void requestDeadAction()
        {            
            // When the status marks motion as driven by an external task, death is signalled
            // through the bIsDead motion FSM boolean instead of the Dead command action.
            if (MyStatus.isSetMotionExternalTask)
            {
                uint hash = MotionDelegate.makeHash("bIsDead");
                MotionManager.setBoolToMotionFsmVariable(hash, true, 0, true);
            }
            else
            {
                myCommandActionController.requestCommandAction(new ActionCode(Em8540.Action.ActionNo.Dead));
            }
            // Runs after either branch, so pending damage is cleared on death too.
            forgetDamage();
        }

        private Em8540Status MyStatus;
        private MotionManager MotionManager;
    }
}
