/*
 * Resolves which GameObject an FSM action should act on: the owner object by default, or the jack
 * FSM's target object when the owning component is a MotionJackFsm.
 */
using via;
using via.motion;
using via.fsm;
using via.render;
using via.attribute;

namespace app.fsm
{
    public static class FsmUtil
    {
        public static GameObject getOwnerObject(ActionArg arg)
        {
            GameObject obj = arg.OwnerGameObject;

            Component owner = arg.OwnerComponent;
            if (owner is MotionJackFsm)
            {
                MotionJackFsm jackFsm = owner as MotionJackFsm;
                obj = jackFsm.TargetGameObject;
            }

            return obj;
        }
    }
}
