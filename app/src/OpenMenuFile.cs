/*
 * Shows a debug text on screen every update and ends the FSM action once about three seconds have
 * passed; start resets the countdown and update lets isCloseMenu draw and count down.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app{
    // ゲームのファイルのメニュー（仮：まだ未完成のため、まだ使わないでください。）
    [DisplayName("appFsm.OpenMenuFile")]
    public class OpenMenuFile : via.fsm.Action {
        private float _DispTimeCounter;

        public override void start(ActionArg arg){
            _DispTimeCounter = 3f;
        }

        public override void update(ActionArg arg){
            if( isCloseMenu() ){
                arg.notifyActionEnd();
            }
        }

        /// <summary>
        /// Draws the text, then subtracts the frame's elapsed seconds; e.g. with 1/60 s frames, 3
        /// reaches 0 after 180 updates and the method returns true.
        /// </summary>
        private bool isCloseMenu(){
            via.gui.debug.drawString("ファイルのメニュー（仮）表示中\n3秒間で消えます。", new Point( 50, 200 ), new Size( 30, 30 ), Color.White );
            _DispTimeCounter -= Application.ElapsedSecond;
            return ( _DispTimeCounter <= 0f );
        }
    }
}
