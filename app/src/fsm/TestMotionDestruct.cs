/*
 * FSM action that triggers a motion destruct on a target: it resolves TargetObject, finds its
 * MotionDestruct component and calls setBreak with the owning object, MotionID and 0. If the
 * target or the component is missing, start returns without ending the action.
 */
namespace app.fsm
{
    [via.attribute.Description("MotionDestructをFSMから開始する(※テストや仮実装以外で使用しないでください")]
    [via.attribute.DisplayName("appFsm.TestMotionDestruct")]
    public class TestMotionDestruct : via.fsm.Action
    {
        [via.attribute.Description("MotionDestructの対象")]
        [via.attribute.DataMember]
        private via.GameObjectRef TargetObject;
        [via.attribute.DataMember]
        [via.attribute.Description("MotionID")]
        private uint MotionID;

        public override void start(via.fsm.ActionArg arg)
        {
            via.GameObject gameObject = TargetObject.Target;
            if (gameObject == null)
            {
                return;
            }

            MotionDestruct comp = gameObject.getComponent<MotionDestruct>();
            if (comp == null)
            {
                return;
            }

            comp.setBreak(arg.OwnerGameObject, MotionID, 0f);
            arg.notifyActionEnd();
        }
    }
}
