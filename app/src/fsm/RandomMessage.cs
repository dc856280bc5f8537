/*
 * Shows messages picked at random from a configured list, one at a time, with a random pause
 * between them. start arms the interval timer with no wait, and each update runs setMessage when
 * the timer is due. The timer is armed again with a random gap only once the message handle
 * reports it has ended, so the pause runs from the end of one message to the start of the next. An
 * optional count ends the action after that many firings.
 */
using via;
using via.fsm;
using via.attribute;
namespace app.fsm
{
    [DisplayName("appFsm.RandomMessage")]
    public class RandomMessage : Action
    {
        [DataMember]
        [DescriptionAttribute("サウンドが終わるまで表示（サウンドシステム側の終了コールバックを使う）")]
        private bool IsDispUntilSoundEnd;

        [DescriptionAttribute("メッセージを表示させる間隔")]
        [DataMember]
        private float IntervalStart = 1.0f;
        [DescriptionAttribute("メッセージを表示させる間隔")]
        [DataMember]
        private float IntervalEnd = 5.0f;

        private TinyTimer IntervalTimer = new TinyTimer();

        [DataMember]
        [DescriptionAttribute("連続で同じメッセージを表示しない")]
        private bool IsSameMessageDisable;

        /// <summary>
        /// Index shown last. It is -1 before any pick, so the repeat guard in setMessage accepts
        /// any first index.
        /// </summary>
        private int NowMessageIndex = -1;

        [DataMember]
        [DescriptionAttribute("指定回数表示したらActionEndさせる(0ならActionEndしない)")]
        private int MessageDispNum;
        /// <summary>
        /// Counts timer firings, including firings whose entry produced no message.
        /// </summary>
        private int DispCounter;

        public class Message
        {
            [MessageIdAttribute]
            [DescriptionAttribute("表示するメッセージID")]
            public System.Guid MessageID = System.Guid.Empty;

            [DescriptionAttribute("表示時間")]
            public float DispTime = 5.0f;
        }

        [DataMember]
        private System.Collections.Generic.List<Message> MessageList = new System.Collections.Generic.List<Message>();



        /// <summary>
        /// Handle of the message currently on screen; null while waiting for the next one.
        /// </summary>
        private MessageSystem.Handle NowHandle;

        public override void start(ActionArg arg)
        {
            if (MessageList == null)
            {
                arg.notifyActionEnd();
                return;
            }
            if (MessageList.Count == 0)
            {
                arg.notifyActionEnd();
            }
            // A range with IntervalStart not below IntervalEnd ends the action, as does an empty
            // list; only a null list returns early.
            if(IntervalStart >= IntervalEnd)
            {
                arg.notifyActionEnd();
            }

            // Zero duration, so no random interval comes before the first message.
            IntervalTimer.set(0.0f, false, TinyTimer.Mode.Up);
            DispCounter = 0;
            NowMessageIndex = -1;
        }

        private int getRandomIndex()
        {
            // With a single entry the index is fixed at 0 without calling the random helper.
            if(MessageList.Count == 1)
            {
                return 0;
            }
            return Util.getRandI(0, MessageList.Count - 1);
        }

        public override void update(ActionArg arg)
        {
            // The timer is cleared as soon as it fires, so it fires once per interval and is armed
            // again only after the shown message ends.
            if (IntervalTimer.isSet && IntervalTimer.checkUpdate(false))
            {
                IntervalTimer.clear();
                setMessage();

                if (MessageDispNum > 0)
                {
                    DispCounter++;
                    // Example: MessageDispNum 3 ends the action on the third firing; 0 skips
                    // counting, so the count never ends the action.
                    if(DispCounter >= MessageDispNum)
                    {
                        arg.notifyActionEnd();
                    }
                }
            }

            if (NowHandle != null)
            {
                if (NowHandle.IsEnd())
                {
                    // 次メッセージ表示まで時間を置く
                    IntervalTimer.set(Util.getRandF(IntervalStart, IntervalEnd), false, TinyTimer.Mode.Up);
                    NowHandle = null;
                }
            }
        }


        /// <summary>
        /// Clears the handle first; a null entry or an empty MessageID leaves it null, so nothing
        /// is shown for this firing.
        /// </summary>
        private void setMessage()
        {
            NowHandle = null;

            int tmpIndex = getRandomIndex();
            // 前回と同じメッセージを表示しない設定が有効で
            if (IsSameMessageDisable)
            {
                // ランダム結果が前回のインデックスと一緒なら
                while (tmpIndex == NowMessageIndex && MessageList.Count > 1)
                {
                    // 別のインデックスを再取得する
                    tmpIndex = getRandomIndex();
                }
            }
            NowMessageIndex = tmpIndex;

            var Message = MessageList[tmpIndex];
            if(Message != null)
            {
                if (Message.MessageID != System.Guid.Empty)
                {
                    DrawMessageParam Param = new DrawMessageParam();
                    // The message lasts either until its sound ends or for the entry's DispTime;
                    // this method never sets both.
                    if (IsDispUntilSoundEnd)
                    {
                        Param.IsDispUntilSoundEnd = IsDispUntilSoundEnd;
                    }
                    else
                    {
                        Param.DispTime = Message.DispTime;
                    }
                    NowHandle = MessageSystem.Instance.drawMessage(Message.MessageID, Param, true);
                }
            }
        }
    }
}
