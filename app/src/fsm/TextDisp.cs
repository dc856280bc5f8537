/*
 * FSM action that draws a text string through MessageSystem and, unless told not to wait, ends
 * once the message handle reports it finished. start fills a DrawMessageParam from the public
 * fields and stores the returned handle; update polls that handle. With empty Text on a first run
 * nothing is drawn and no handle is stored, so only NoWaitActionEnd ends the action.
 */
using System;

namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.TextDisp")]
    public class TextDisp : via.fsm.Action
    {
        public string Text = "";
        [via.attribute.Slider(0f, 1f)]
        public float FontScale = 0.05f;
        public via.Color StrColor = via.Color.Green;
        public float DispTimeMax = 1f;
        public bool IsCentering = false;

        // 表示座標
        [via.attribute.Slider(0f, 1f)]
        public float Left;
        [via.attribute.Slider(0f, 1f)]
        public float Top;

        [via.attribute.Hide]
        public float DispTimeNow = 0f;

        [via.attribute.Description("メッセージ表示の終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        private TinyTextDisp.Param TinyTextParam = new TinyTextDisp.Param();
        private DrawMessageParam DispSetting = new DrawMessageParam();

        private MessageSystem.Handle _MsgHandle;
        private MessageSystem.Handle _CheckEndMsgHandle;

        
        public override void start(via.fsm.ActionArg arg)
        {
            if (Text != "") 
            {
                // 全て書き戻し（LastMsgHandle初期化のために強制的に書き換える）
                DispSetting.SpeakerGameObject = arg.OwnerGameObject;
                DispSetting.SpeakerComponent = null;
                DispSetting.IsOverwriteDispString = true;
                DispSetting.DispString = Text;
                DispSetting.DispTime = DispTimeMax;
                DispSetting.FontColor = StrColor;
                DispSetting.Scale = FontScale;
                via.vec2 pos = new via.vec2(Left, Top);
                // Centering keeps Top but recomputes Left, taking each character as FontScale
                // times the view width and shifting the string left by half its total width.
                // Example: width 1920, FontScale 0.05 and 4 characters give sizeX 96, calcX 960 -
                // 192 = 768, and pos.x 0.4.
                if (IsCentering)
                {
                    //文字が画面の中央に出来る限り近くなるような計算　↓
                    float sizeX = via.SceneManager.MainView.Size.w * FontScale;
                    float calcX = via.SceneManager.MainView.Size.w * 0.5f - Text.Length * sizeX * 0.5f;
                    pos.x = calcX / via.SceneManager.MainView.Size.w;
                }
                DispSetting.Pos = pos;

                // An empty Guid is passed because the string to show comes from DispString with
                // IsOverwriteDispString set.
                _MsgHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(Guid.Empty, DispSetting, false);
                _CheckEndMsgHandle = _MsgHandle;
            }

            // The action ends here while the message keeps displaying.
            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }

        /// <summary>
        /// Polls the stored handle each frame; once it reports end the action finishes.
        /// </summary>
        public override void update(via.fsm.ActionArg arg)
        {
            if (_CheckEndMsgHandle != null)
            {
                if (_CheckEndMsgHandle.IsEnd())
                {
                    arg.notifyActionEnd();
                }
            }
        }
    }
}
