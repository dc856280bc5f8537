/*
 * Ends the action as soon as it starts, after writing a trace line with the control type and
 * TargetId; Enable and Disable differ only in that trace text.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

namespace app.fsm
{
    [DisplayName("appFsm.MapDestination")]
    public class MapDestination : via.fsm.Action
    {
        public enum ControlTypes
        {
            Enable,
            Disable
        };
        [Description("制御タイプ(Enable=表示　Disable=非表示)")]
        public ControlTypes ControlType = 0;

        [Description("ID")]
        public String TargetId = "";

        [Description("対象マップ")]
        public MapManager.MapSheetDef TargetMap;

        [Description("アイコン表示座標")]
        public vec2 IsSetMoveSpeedRate = new vec2(0f, 0f);

        public override void start(ActionArg arg)
        {
            // A ControlType outside the two members writes no trace but still ends the action.
            switch (ControlType)
            {
                case ControlTypes.Enable:
                    debug.traceLine("ControlTypes.Enable:" + TargetId);
                    break;
                case ControlTypes.Disable:
                    debug.traceLine("ControlTypes.Disable:" + TargetId);
                    break;
            }
            arg.notifyActionEnd();
        }

    }
}
