/*
 * Takes the target directly from its GameObjectRef and finds a RigidBodyDynamics on it or on its
 * children. It clears IsSkipOnContact, activates the component and ends the action. All the work
 * happens in start, so a missing target or component is not retried by any update.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.RigidBodyDynamicsAction")]
    public class RigidbodyDynamicsAction : via.fsm.Action
    {
        [via.attribute.DescriptionAttribute("操作する対象のゲームオブジェクト")]
        public via.GameObjectRef TargetObjectRef;

        via.GameObject TargetObject;
        public override void start(via.fsm.ActionArg arg)
        {
            base.start(arg);

            TargetObject = TargetObjectRef.Target;

            if(TargetObject == null)
            {
                return;
            }

            var rigid = Util.getComponentInGameObjectOrChildren<app.Havok.RigidBodyDynamics>(TargetObject);
            if(rigid != null)
            {
                rigid.IsSkipOnContact = false;
                rigid.startActivate();
                arg.notifyActionEnd();
            }
        }
    }

}
