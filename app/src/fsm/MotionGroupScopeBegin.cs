/*
 * On start, asks the owner's SmoothAnimator to begin a motion group scope for the current state of
 * the owning MotionFsm. update and end do nothing, and this code never ends the action.
 */
using System;
using via;
using via.motion;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// 2023/09/27現在。モーショングループのスコープをセットします。
    /// モーショングループが優先度等の管理情報を持っており、
    /// このスコープの間は、シーケンスチェンジ禁止や、再生優先度の上書き等を行うようにします。
    /// </summary>
    [DisplayName("appFsm.MotionGroupScopeBegin")]
    internal class MotionGroupScopeBegin : via.fsm.Action
    {
        private SmoothAnimator SmoothAnim;

        public override void start(ActionArg arg)
        {
            // The animator is looked up only while the cached field is still null.
            if (SmoothAnim == null)
            {
                SmoothAnim = arg.OwnerGameObject.getComponent<SmoothAnimator>();
            }

            if (SmoothAnim != null)
            {
                // If the owning component is not a MotionFsm, no scope is requested.
                MotionFsm fsm = arg.OwnerComponent as MotionFsm;
                if (fsm != null)
                {
                    SmoothAnim.requestMotionGroupScopeBegin(fsm.getCurrentState(arg.HandleID));
                }
            }
        }
        public override void update(ActionArg arg)
        {
        }
        public override void end(ActionArg arg)
        {
        }
    }
}
