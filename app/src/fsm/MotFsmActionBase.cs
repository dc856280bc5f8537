/*
 * Base class for motion-FSM actions. getOwnerObject returns the action's owner GameObject, but
 * when the owning component is a MotionJackFsm it returns that component's TargetGameObject
 * instead.
 */
using via;

namespace app.fsm
{
    /// <summary>
    /// MotFSM用アクションの基底クラス
    /// </summary>
    public abstract class MotFsmActionBase : via.fsm.Action
    {
        // =================================================
        /// オーナーのGameObjectを取得
        /// @param arg FSMアクション情報
        protected GameObject getOwnerObject(via.fsm.ActionArg arg)
        {
            GameObject ownerObj = arg.OwnerGameObject;
            Component ownerComponent = arg.OwnerComponent;
            if (ownerComponent is via.motion.MotionJackFsm)
            {
                via.motion.MotionJackFsm motionJackFsm = ownerComponent as via.motion.MotionJackFsm;
                ownerObj = motionJackFsm.TargetGameObject;
            }
            return ownerObj;
        }
    }
}
