/*
 * Closes the motion group scope on the owner's SmoothAnimator when the action starts. The animator
 * is looked up once and then cached. If the end request reports no open scope, a warning names the
 * owner MotionFsm's current state. The action never ends itself, and update and end do nothing.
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
    [DisplayName("appFsm.MotionGroupScopeEnd")]
    internal class MotionGroupScopeEnd : via.fsm.Action
    {
        private SmoothAnimator SmoothAnim;
        public override void start(ActionArg arg)
        {
            // The cache is kept across starts, so the animator found first is reused.
            if (SmoothAnim == null) 
            { 
                // 同じコンポーネント構成になっていることを前提条件にする
                SmoothAnim = arg.OwnerGameObject.getComponent<SmoothAnimator>();
            }

            if (SmoothAnim != null)
            {
                // A false result means the end had no open scope to match. It is only logged.
                if (!SmoothAnim.requestMotionGroupScopeEnd())
                {
                    MotionFsm fsm = arg.OwnerComponent as MotionFsm;
                    // The warning is written only when the owner component is a MotionFsm.
                    if (fsm != null)
                    {
                        debug.warningLine("不正なMotionGroupScopeEnd: " + fsm.getCurrentState(arg.HandleID));
                    }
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
