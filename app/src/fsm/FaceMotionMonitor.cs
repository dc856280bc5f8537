using System;
using via;
using via.attribute;
using via.fsm;
using via.motion;

namespace app.fsm
{
    /// <summary>
    /// 顔の再生するアニメーションの監視
    /// </summary>
    [DisplayName("appFsm.FaceMotionMonitor")]
    [DescriptionAttribute("使用禁止：（顔に流すアニメーションの監視）")]
    public class FaceMotionMonitor : via.fsm.Action
    {
    }
}
