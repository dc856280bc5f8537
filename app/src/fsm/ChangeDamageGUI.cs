/*
 * Sets the player's damage GUI to full color or monochrome according to SetSaturationType and ends
 * the action. processCore runs in start and again on each update until the action ends. While no
 * player object exists, it returns early and the action keeps running.
 */
using System;
using System.Runtime.Serialization;
using DataMember = via.attribute.DataMemberAttribute;
using via;
using via.fsm;
using via.attribute;
using via.motion;

namespace app.fsm {
    [DisplayName("appFsm.ChangeDamageGUI")]
    public class ChangeDamageGUI : via.fsm.Action {

        /// <summary>
        /// 設定したい彩度の種類
        /// </summary>
        private enum SaturationType {
            /// <summary>
            /// NotSet leaves the GUI unchanged; the action still ends once a player object is
            /// found.
            /// </summary>
            NotSet,     //未設定
            FullColor,  //フルカラー
            Monochrome, //モノクロ
        }

        //モノクロにするかどうか
        [DataMember, DisplayName("設定したい彩度の種類")]
        SaturationType SetSaturationType = SaturationType.NotSet;

        public override void start(ActionArg arg) {
            processCore(arg);
        }

        public override void update(ActionArg arg) {
            if (arg.DoneAction == false) {
                processCore(arg);
            }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="arg"></param>
        private void processCore(via.fsm.ActionArg arg) {
            //自分
            GameObject onObject = GameManager.getPlayer();
            if (onObject == null) {
                return;
            }

            // When the player object has no IPlayerOrder, nothing is changed, but the action ends
            // anyway.
            var onPlayer = app.Util.getCharacterOrder<app.IPlayerOrder>(onObject);
            if (onPlayer != null) {
                switch (SetSaturationType) {
                    case SaturationType.FullColor: onPlayer.setDamageGUIMonochrome(false); break;
                    case SaturationType.Monochrome: onPlayer.setDamageGUIMonochrome(true); break;
                }
            }

            //終了する
            arg.notifyActionEnd();
        }
    }
}
