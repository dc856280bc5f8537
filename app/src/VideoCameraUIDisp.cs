/*
 * FSM action that opens the video camera UI in Start mode when the switch is ON, or closes it when
 * OFF, then ends in the same start call.
 */
using app;

namespace app
{
    //ビデオカメラのUIの表示/非表示 する
    public class VideoCameraUIDisp : via.fsm.Action
    {
        public enum Switch
        {
            ON,
            OFF,
        }

        [via.attribute.DataMember]
        [via.attribute.Description("ON=表示、OFF=非表示")]
        private Switch _DispSwitch;


        public override void start(via.fsm.ActionArg arg)
        {
            if (_DispSwitch == Switch.ON)
            {
                SingletonBehavior<MenuManager>.Instance.openVideoCameraUI(VideoCameraUI.ModeDef.Start /*起動モード*/);
            } else {
                SingletonBehavior<MenuManager>.Instance.closeVideoCameraUI();
            }


            // Ends right after the request, so the action never stays running waiting for the UI.
            arg.notifyActionEnd();
        }





    }
}
