/*
 * Draws a message through MessageSystem with the settings from DispSetting. Unless NoWaitActionEnd
 * is set, the action keeps running until the returned handle reports that the message has ended.
 * start writes its overrides into the DispSetting instance and into MessageID, so those changes
 * stay on this action object.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// メッセージの表示リクエスト。
    /// </summary>
    [DisplayName("appFsm.MessageDisp")]
    public class MessageDisp : via.fsm.Action
    {
        [MessageId]
        public Guid MessageID;

        [Description("メッセージ表示設定\nプリセットに上書きされる。\n何も指定なしでメッセージに設定されている\nプリセットそのまま使用。")]
        public DrawMessageParam DispSetting = new DrawMessageParam();
        [Description("ボイスが終わるまで自動的に表示し続ける？")]
        public bool IsDispUntilSoundEnd;
        [Description("表示し続ける秒数。\n-1を指定するとずっと表示される。\nIs Disp Until Sound EndがOFFの場合のみ有効。")]
        public float DispTime = 0;
        [Description("メッセージIDを使用しない")]
        public bool IsNotUseMessageID;
        [Description("プリセットを使用しない")]
        public bool IsNotUsePreset;
        [Description("メッセージ表示のTIMEタグからの表示終了時間取得を無効にする")]
        public bool DisableTimeTagEndDisp = true;
        
        [HideAttribute]
        public string DispString;
        [Description("メッセージ表示の終了を待たずにActionEndする")]
        public bool NoWaitActionEnd;
        
        private MessageSystem.Handle _MsgHandle = null;
        private MessageSystem.Handle _CheckEndMsgHandle = null;

        public override void start(ActionArg arg)
        {
            // With IsNotUseMessageID set, MessageID is cleared and the message is still drawn;
            // otherwise an empty MessageID ends the action without drawing anything.
            if (IsNotUseMessageID)
            {
                MessageID = Guid.Empty;
            }
            else if (MessageID == Guid.Empty)
            {
                arg.notifyActionEnd();    	// アクション終了
                return;
            }

            if (DispSetting.SpeakerGameObject == null)
            {
                DispSetting.SpeakerGameObject = arg.OwnerGameObject;
            }
            if (DispSetting.SpeakerComponent == null)
            {
                DispSetting.SpeakerComponent = null;
            }
            // With DispTime 0 and IsDispUntilSoundEnd off, the preset's display settings stay
            // untouched; a non-zero DispTime or IsDispUntilSoundEnd on copies both values into
            // DispSetting.
            if (IsDispUntilSoundEnd || DispTime != 0)
            {
                DispSetting.IsDispUntilSoundEnd = IsDispUntilSoundEnd;
                DispSetting.DispTime = DispTime;
            }
            if (DisableTimeTagEndDisp)
            {
                DispSetting.IsEnableTimeTagEnd = false;
            }

            // The third argument turns preset use on unless IsNotUsePreset is set.
            _MsgHandle = MessageSystem.Instance.drawMessage(MessageID, DispSetting, !IsNotUsePreset);
            if (!NoWaitActionEnd) _CheckEndMsgHandle = _MsgHandle;
            else arg.notifyActionEnd();    	// アクション終了
        }

        public override void update(ActionArg arg)
        {
            if (!NoWaitActionEnd)
            {
                bool isEnd = false;
                // A null handle counts as finished, so if no handle was returned the action ends
                // on the next update.
                if (_CheckEndMsgHandle != null) isEnd = _CheckEndMsgHandle.IsEnd();
                else isEnd = true;

                if (isEnd)
                {
                    arg.notifyActionEnd();    	// アクション終了
                }
            }
        }

    }
}
