/*
 * A flow-machine action that resolves the player's IPlayerOrder through GameManager and Util. It
 * sends that order a hand light power request chosen by RequestAction, then ends.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// ハンドライトのパワーを任意の状態に強制する
    /// </summary>
    [DisplayName("appFsm.HandLightPower")]
    public class HandLightPower : via.fsm.Action
    {
        enum ActionType
        {
            None,                   // なにもしない
            ForceOn,                // 強制オン
            ForceOff,               // 強制オフ
        };

        [DataMember, Description("リクエストアクション")]
        private ActionType RequestAction;

        /// <summary>
        /// アクション開始時に呼ばれる処理
        /// </summary>
        /// <param name="arg"></param>
        public override void start(ActionArg arg)
        {
            var pc = getPlayerOrder();
            if (pc != null)
            {
                // Each local ActionType maps one to one onto PlayerHandLight.PowerActionRequest.
                // None is still sent as a request rather than skipped.
                switch (RequestAction)
                {
                    case ActionType.None:
                        pc.requestHandLightPowerAction(PlayerHandLight.PowerActionRequest.None);
                        break;
                    case ActionType.ForceOn:
                        pc.requestHandLightPowerAction(PlayerHandLight.PowerActionRequest.ForceOn);
                        break;
                    case ActionType.ForceOff:
                        pc.requestHandLightPowerAction(PlayerHandLight.PowerActionRequest.ForceOff);
                        break;
                }
            }

            // The action ends even when no player or order was found, so a missing player does not
            // hold up the flow here.
            arg.notifyActionEnd();
        }

        private IPlayerOrder getPlayerOrder()
        {
            // Stays null when GameManager returns no player, which lets start skip the request.
            IPlayerOrder pc = null;

            var player = GameManager.getPlayer();
            if (player != null)
            {
                pc = Util.getCharacterOrder<IPlayerOrder>(player);
            }

            return pc;
        }
    }

}
