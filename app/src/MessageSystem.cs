/*
 * Shows subtitle and conversation messages, plays the voice tied to each message, and starts
 * facial motion on the character who speaks it. drawMessage resolves text, sound trigger, speaker
 * and display priority from message-table parameters, picks a label slot, records a DispParam in
 * the shared _DispParam list, and returns a Handle that wraps that same DispParam. Each late
 * update handles any pending end-all request, pauses or resumes the GUI objects, and, when the
 * game is not paused, advances every entry's timer and ends the ones whose time, sound or speaker
 * is finished. Every read or change of _DispParam in this class except
 * isExistDisplayedMessageSpecifySpeaker takes a lock on the list. doStart must run before any
 * display, because it creates the GUI instances that the label lookups read.
 */
namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/System/")]
    public class MessageSystem : SingletonBehavior<MessageSystem>
    {
        [via.attribute.DescriptionAttribute("GUIプレハブのリスト")]
        [via.attribute.DataMemberAttribute]
        private System.Collections.Generic.List<MessageSystem.GUIGameObject> GUIGameObjectList = new System.Collections.Generic.List<MessageSystem.GUIGameObject>();

        [via.attribute.DataMemberAttribute]
        [via.attribute.DescriptionAttribute("言語別の設定データ")]
        private UILanguageSettings UILanguageSettings;

        [via.attribute.DescriptionAttribute("表示する限界距離")]
        [via.attribute.DataMemberAttribute]
        private float _DispLimitDist = 15f;

        [via.attribute.DescriptionAttribute("フェイシャル用のオブジェクトとメッセージIDをリンクさせる")]
        [via.attribute.DataMemberAttribute]
        private app.FacialObjectLinkData FacialObjectLinkData;

        [via.attribute.DescriptionAttribute("タグ置換データ")]
        [via.attribute.DataMemberAttribute]
        private System.Collections.Generic.List<app.MessageSystem.MessageTagReplaceDataElement> MessageTagReplaceDataList;

        //--- 画面に表示しない、音だけのメッセージを処理する
        public bool DebugSwitchNoMessageDisp = false;

        /// <summary>
        /// When set, a failed voice trigger writes an error line with the message ID; this flag has
        /// no effect on display or timing.
        /// </summary>
        [via.attribute.DataMemberAttribute]
        private bool _DebugSwOutputSoundPlayError = false;

        //--------------------------------
        // プロパティ
        //

        public bool isOptionCaptionEnable
        {
            get
            {
                return this.IsOptionCaptionEnable;
            }
            set
            {
                this.IsOptionCaptionEnable = value;
            }
        }

        /// <summary>
        /// 会話メッセージかどうか
        /// </summary>
        /// <param name="messageId"></param>
        public static bool isInteractMessage(System.Guid messageId)
        {
            // An empty ID, or a message with no MsgType string parameter, counts as
            // non-conversation. Only the exact string "Interact" returns true, so drawMessage
            // sends such messages to the conversation label.
            if (messageId == System.Guid.Empty)
                return false;

            if (via.gui.message.hasParamString(messageId, app.MessageSystem.UserParamName.MsgType) == false)
                return false;

            var paramMsgType = via.gui.message.getParamString(messageId, app.MessageSystem.UserParamName.MsgType);
            if (paramMsgType == "Interact")
                return true;

            return false;
        }

        /// <summary>
        /// Backing field for isOptionCaptionEnable. messageDispUpdate reads it every frame and
        /// shows or hides each non-conversation label to match, so a change takes effect on the
        /// next update without touching messages directly.
        /// </summary>
        private bool IsOptionCaptionEnable = true;

        /// <summary>
        /// Returns false and leaves alignment untouched when no language settings are assigned.
        /// Otherwise the result and value come from the language settings, which
        /// OnMessageLanguageChanged keeps pointed at the current language.
        /// </summary>
        public bool tryGetLetterAlignment(ref via.gui.LetterAlignment alignment)
        {
            if (this.UILanguageSettings == null)
                return false;

            return this.UILanguageSettings.tryGetLetterAlignment(ref alignment);
        }

        /// <summary>
        /// Wraps the same DispParam object stored in _DispParam. Flags the update loop or the sound
        /// callback set on that object show up through the handle. After the entry leaves the list,
        /// the handle still reads the final state.
        /// </summary>
        public class Handle
        {
            public DispParam Param { get; set; }
            public Handle(DispParam param)
            {
                this.Param = param;
            }

            /// <summary>
            /// Checks run in order. A forced end wins. Next, a message waiting for its sound
            /// reports that sound's end. A zero DispEndTime means no time limit. The last check is
            /// an exact float equality between TimeCount and DispEndTime, unlike the greater-than
            /// test in isEndMessage.
            /// </summary>
            public bool IsEnd()
            {
                if (this.Param.IsForceEnded)
                    return true;

                if (this.Param.IsCheckSePlayEnd)
                    return this.Param.IsSePlayEnd;

                if (this.Param.DispEndTime == 0.0f) // 表示終了無効
                    return false;

                return this.Param.TimeCount == this.Param.DispEndTime;
            }
        }

        /// <summary>
        /// 全てのメッセージ表示を終了させる
        /// </summary>
        private bool _RequestEndAllMsg = false;
        /// <summary>
        /// Sets a flag only. endAllMessage runs at the start of the next doLateUpdate, before the
        /// pause check, so the request takes effect even while the game is paused.
        /// </summary>
        public void requestEndAllMessage()
        {
            _RequestEndAllMsg = true;
        }

        /// <summary>
        /// 表示中メッセージパラメータのリスト
        /// </summary>
        private System.Collections.Generic.List<app.MessageSystem.DispParam> _DispParam = new System.Collections.Generic.List<MessageSystem.DispParam>();

        /// <summary>
        /// 表示メッセージのパラメータになるクラス
        /// </summary>
        public class DispParam
        {
            /// <summary>
            /// Zero in DispEndTime means "no timed end": IsEnd returns false, and isEndMessage
            /// skips the time check unless sound-end waiting is active.
            /// </summary>
            public const float DispEndTime_Disable = 0.0f;

            /// <summary>
            /// The defaults treat a new entry as a multi-display subtitle with default priority
            /// that does not take part in priority comparisons. drawMessage overrides these once it
            /// knows which label the message uses.
            /// </summary>
            public DispParam()
            {
                this.MsgType = MessageLabelGUI.MsgType.MultiDispSubtitle;
                this.IsEnableDispPrio = false;
                this.DispPrio = MessageSystem.DispPriority.Default;
            }

            public bool IsUseGUIPreset { get; set; }
            public bool IsDispedMessage { get; set; }
            public System.Guid MessageID { get; set; }
            public string DispString { get; set; }
            public uint SeTrgID { get; set; }
            public via.GameObject Speaker { get; set; }
            public via.Behavior SpeakerComponent { get; set; }
            public app.MessageSettings.PresetData Settings { get; set; }
            public bool IsCheckSePlayEnd { get; set; }
            public float DispEndTime { get; set; }
            public bool IsSePlayEnd { get; set; }
            public bool IsSePlay { get; set; }
            public float TimeCount { get; set; }
            public bool IsSePlayFailed { get; set; }
            public bool IsForceEnded { get; set; } // 強制終了フラグ
            public app.MessageSystem.DialogueNotifyData DialogueNotify { get; set; }
            public app.MessageLabelGUI.MsgType MsgType { get; set; }
            public MessageGUI MessageGUIComponent = null;
            public MessageLabelGUI MessageLabel = null;
            public MessageLabelGUI.Handle MessageLabelHandle = null;

            public bool IsEnableDispPrio { get; set; }

            public MessageSystem.DispPriority DispPrio { get; set; }
        }

        /// <summary>
        /// Holds speaker and listener dialogue info in pairs, each entry with its component.
        /// DispParam.DialogueNotify has this type.
        /// </summary>
        public class DialogueNotifyData
        {
            public app.DialogueInfo.Element SpeakerInfo { get; set; }
            public app.DialogueInfo SpeakerComponent { get; set; }
            public app.DialogueInfo.Element ListenerInfo { get; set; }
            public app.DialogueInfo ListenerComponent { get; set; }
        }

        /// <summary>
        /// アプリケーション開始時
        /// </summary>
        protected override void doStart()
        {
            // Order matters: GUI instances must exist before label lookups, tag replacement data
            // is chosen once per platform, and the language settings are applied now because the
            // event below fires only on later changes.
            initGUIGameObjectList();
            setMessageTagReplaceData();
            OnMessageLanguageChanged();

            SingletonBehavior<OptionManager>.Instance.OnMessageLanguageChanged += OnMessageLanguageChanged;
        }

        /// <summary>
        /// Unsubscribes the language-change handler registered in doStart. The null check skips
        /// this when no OptionManager instance is available.
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (SingletonBehavior<OptionManager>.Instance != null)
            {
                // イベント登録解除
                SingletonBehavior<OptionManager>.Instance.OnMessageLanguageChanged -= OnMessageLanguageChanged;
            }
        }

        /// <summary>
        /// メッセージ関連言語が変わったら適用すべき言語別データを再設定する
        /// </summary>
        private void OnMessageLanguageChanged()
        {
            // Does nothing without language settings, so tryGetLetterAlignment then keeps
            // reporting false.
            if (this.UILanguageSettings != null)
            {
                this.UILanguageSettings.setCurrentSetting();
            }
        }

        //------------------------------------------------
        // タグ置換データ
        //

        /// <summary>
        /// 使用するタグ置換データのデータ
        /// </summary>
        private app.MessageTagReplaceData UseMessageTagReplaceData = null;

        /// <summary>
        /// タグ置換データを設定する
        /// </summary>
        private void setMessageTagReplaceData()
        {
            // プラットフォームによってデータを変える
            string desc = System.Enum.GetName(typeof(PlatformNames), PlatformNames.Default);
            // The checks are not exclusive. A later match overwrites an earlier one, so if several
            // platform checks were true, PC would win over XboxOne, and XboxOne over PS4. With
            // none true, the name for PlatformNames.Default is used.
            if (OptionManager.isPlatformPS4())
            {
                desc = System.Enum.GetName(typeof(PlatformNames), PlatformNames.PS4);
            }
            if (OptionManager.isPlatformXBOXONE())
            {
                desc = System.Enum.GetName(typeof(PlatformNames), PlatformNames.XboxOne);
            }
            if (OptionManager.isPlatformPC())
            {
                desc = System.Enum.GetName(typeof(PlatformNames), PlatformNames.PC);
            }

            // 取得したからにはセットアップを行う
            this.UseMessageTagReplaceData = getMessageTagReplaceData(desc);
            // The data is set up once here. If setup leaves it invalid, the field is cleared, and
            // processMessageDisp falls back to passing no replaced text.
            if (this.UseMessageTagReplaceData != null)
            {
                this.UseMessageTagReplaceData.setup();

                // After this, UseMessageTagReplaceData is either null or data that reported itself
                // valid after setup.
                if (this.UseMessageTagReplaceData.isValid == false)
                    this.UseMessageTagReplaceData = null;
            }
        }

        /// <summary>
        /// 識別名からタグ置換データを取得する
        /// </summary>
        /// <param name="desc"></param>
        private app.MessageTagReplaceData getMessageTagReplaceData(string desc)
        {
            // Returns the first element whose Desc exactly equals the platform name, so duplicate
            // entries for one platform after the first are ignored. Returns null when nothing
            // matches.
            foreach (MessageTagReplaceDataElement dataElement in this.MessageTagReplaceDataList)
            {
                if (dataElement.isDesc(desc))
                    return dataElement.replaceData;
            }

            return null;
        }

        /// <summary>
        /// すべてのメッセージを終了させる
        /// </summary>
        private void endAllMessage()
        {
            // Ends every entry immediately ("DISABLE") and stops any sound still playing. The list
            // is cleared after the loop, not inside it, because changing a List during foreach
            // throws.
            lock (this._DispParam)
            {
                foreach (var param in this._DispParam)
                {
                    processEndMessage(param, true, "DISABLE");
                }

                this._DispParam.Clear();
            }
        }

        /// <summary>
        /// GUIオブジェクトリストを初期化
        /// </summary>
        private void initGUIGameObjectList()
        {
            // Instantiates each configured prefab at this object's position, only for entries that
            // don't yet have a MessageGUI component.
            foreach (GUIGameObject i in this.GUIGameObjectList)
            {
                if (i.MessageGUIComponent == null)
                {
                    i.createGUIInstance(this.GameObject.Transform.Position);
                }
            }
        }

        /// <summary>
        /// GUIオブジェクトリストの更新と描画を停止状態にする
        /// </summary>
        private void pauseGUIGameObjectList()
        {
            // Stops updating and drawing each GUI object, saving its current DrawSelf in
            // DrawSelfOld first, so resume restores a hidden object as hidden instead of forcing
            // it visible.
            foreach (GUIGameObject i in this.GUIGameObjectList)
            {
                var guiObject = i.GUIGameObj;
                if (guiObject != null)
                {
                    guiObject.UpdateSelf = false;
                    // Must be saved before DrawSelf is cleared on the next line; otherwise
                    // DrawSelfOld would always be false.
                    i.DrawSelfOld = guiObject.DrawSelf;
                    guiObject.DrawSelf = false;
                }
            }
        }

        /// <summary>
        /// GUIオブジェクトリストの更新と描画の停止状態を解除する
        /// ※元の状態に戻す
        /// </summary>
        private void resumeGUIGameObjectList()
        {
            foreach (GUIGameObject i in this.GUIGameObjectList)
            {
                var guiObject = i.GUIGameObj;
                if (guiObject != null)
                {
                    guiObject.UpdateSelf = true;
                    // Restores the draw state saved by pauseGUIGameObjectList. Resuming without a
                    // prior pause uses whatever DrawSelfOld holds, which is false for an object
                    // never paused.
                    guiObject.DrawSelf = i.DrawSelfOld;
                }
            }
        }

        /// <summary>
        /// The pause-trigger ON/OFF flags switch GUI object updating and drawing. While IsPause
        /// holds, the method returns before the timer update, so no message times out or is removed
        /// during a pause.
        /// </summary>
        protected override void doLateUpdate()
        {
            // すべてのメッセージを終了させる
            if (_RequestEndAllMsg)
            {
                endAllMessage();
                _RequestEndAllMsg = false;
            }

            // ゲーム一時停止
            if (GameManager.Instance.IsPauseTriggerON)
            {
                pauseGUIGameObjectList();
            }
            else if (GameManager.Instance.IsPauseTriggerOFF)
            {
                resumeGUIGameObjectList();
            }

            // ゲームが一時停止中なら何もしない
            if (GameManager.Instance.IsPause)
                return;

            updateDistVisible();

            messageDispUpdate();
        }

        /// <summary>
        /// 表示コンポーネント名を取得
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getPresetName(System.Guid messageID, app.DrawMessageParam param)
        {
            // Messages with empty text get the Effort preset; everything else gets SubTitle. Only
            // SubTitle leads to label setup in drawMessage, so an Effort message is recorded and
            // may play sound but gets no label handle. The param argument does not affect the
            // result.
            var dispString = via.gui.message.@get(messageID);
            if (dispString == "")
                return app.MessageSystem.PresetName.Effort;

            return app.MessageSystem.PresetName.SubTitle;
        }

        /// <summary>
        /// メッセージの発話者を取得する
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="specifySpeaker">呼び出し側で指定された発話者</param>
        private via.GameObject getSpeaker(System.Guid messageId, via.GameObject specifySpeaker)
        {
            // An empty message ID has no parameters, so the caller's speaker is returned directly.
            if (messageId == System.Guid.Empty)
                return specifySpeaker;

            string customDataSpeaker;
            getCustomDataSpeaker(messageId, out customDataSpeaker);

            // オブジェクトラベル指定の場合はオブジェクトから探す
            if (!string.IsNullOrWhiteSpace(customDataSpeaker) && customDataSpeaker.StartsWith("OL_"))
            {
                // A SpeakCharaID starting with "OL_" names an object label. The Etc group is
                // searched first, then Prop. Whatever that search returns, null included, is
                // returned without falling back to the linked or caller-given speaker.
                var labelObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, customDataSpeaker), null);
                if (labelObject == null)
                {
                    labelObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, customDataSpeaker), null);
                }

                return labelObject;
            }

            // The second choice is the character linked to this message name in the facial link
            // data. The caller's speaker is used only when no link exists.
            var linkedSpeaker = getSpeakerObjectFromMessageID(messageId);
            if (linkedSpeaker != null)
                return linkedSpeaker;

            return specifySpeaker;
        }

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="messageID">表示メッセージのID</param>
        /// <param name="param">メッセージ表示に使用するパラメータ</param>
        /// <param name="isUseGUIPreset">GUIプリセットを使用して表示するか</param>
        /// <returns>メッセージ表示定数のクラス</returns>
        public app.MessageSystem.Handle drawMessage(System.Guid messageID, DrawMessageParam param, bool isUseGUIPreset = true)
        {
            // A null param becomes a default DrawMessageParam, so every later read of param is
            // safe to make.
            if (param == null)
                param = new app.DrawMessageParam();

            // パラメータを設定
            string dispString = null;
            uint soundTrgID;
            // Resolves the text and sound trigger, using caller overrides where flagged. A null
            // result returns a null handle and records nothing.
            var settings = createPresetData(messageID, param, out dispString, out soundTrgID);
            if (settings == null)
            {
                return null;
            }

            var ret_handle = (MessageSystem.Handle)null;

            // Several helpers called below lock _DispParam again. C# Monitor locks are re-entrant
            // on the same thread, so these nested locks do not block.
            lock (this._DispParam)
            {
                // トリガ再生の場合、総再生時間でメッセージ表示を切りたい
                if (messageID != System.Guid.Empty &&
                    param.IsEnableTimeTagEnd == true)
                {
                    // When time-tag ending is enabled and the message has a total time above zero,
                    // the display switches from waiting for the sound to a fixed duration. For
                    // example, a total time of 3.5 sets DispTime to 3.5 and clears
                    // IsDispUntilSoundEnd. A total time of 0 leaves param unchanged.
                    var messageTime = via.gui.message.getTotalTime(messageID);
                    if (messageTime > 0.0f)
                    {
                        param.IsDispUntilSoundEnd = false;
                        param.DispTime = messageTime;
                    }
                }

                // 会話用メッセージかどうか
                bool isInteractMsg = isInteractMessage(messageID);

                // キャラクターを探す(優先度: [SpeakCharaIDで指定のオブジェクト  >  メッセージ名にリンクされたキャラクター  >  引数の発話者])
                var speakerGameObj = getSpeaker(messageID, param.SpeakerGameObject);

                //--- 表示パラメータ生成 ---
                var dispParam = new DispParam();

                // 表示コンポーネントは存在する場合のみ
                if (isUseGUIPreset)
                {
                    // 表示コンポーネント名を取得
                    string presetName = getPresetName(messageID, param);

                    // Label setup happens only for the SubTitle preset; other presets leave
                    // MessageLabel and MessageLabelHandle null.
                    if (presetName == app.MessageSystem.PresetName.SubTitle)
                    {
                        if (isInteractMsg)
                        {
                            // 会話は前の会話終了
                            endInteractMessage();

                            // 会話テクスチャラベルを使って表示(MessageLabelはイベント・会話用)
                            dispParam.MessageLabel = getMessageLabelGUI(presetName); // 同じ名前
                            // Only one conversation message is kept: endInteractMessage has just
                            // faded out the first active Interact entry, and the new one takes the
                            // conversation UI slot.
                            dispParam.MessageLabelHandle = dispParam.MessageLabel.getInteractMessageUI();

                            dispParam.MsgType = app.MessageLabelGUI.MsgType.Interact;
                        }
                        else
                        {
                            // Read from the message's Priority string parameter. Missing or
                            // unparsable values give Default (100).
                            var priority = getDispPriority(messageID);

                            if (priority == MessageSystem.DispPriority.EventMultiDisp)
                            {
                                // イベント用字幕はいったん表示している字幕をすべて終了
                                endSubtitleMessage();

                                // An EventMultiDisp message replaces the same speaker's earlier
                                // multi-display subtitle and reuses its UI handle, so each speaker
                                // keeps one slot. A new empty slot is taken only when that speaker
                                // had none.
                                var subtitleUI = endMessageSpecifySpeaker(speakerGameObj);

                                // 汎用字幕表示
                                dispParam.MessageLabel = getMessageLabelGUI(presetName);
                                dispParam.MsgType = app.MessageLabelGUI.MsgType.MultiDispSubtitle;
                                if (subtitleUI != null)
                                {
                                    dispParam.MessageLabelHandle = subtitleUI;
                                }
                                else
                                {
                                    dispParam.MessageLabelHandle = dispParam.MessageLabel.getEmptyMultiSubMessageUI();
                                }
                            }
                            else
                            {
                                // Returns the still-null handle without recording anything when an
                                // active labelled entry has a higher priority or is
                                // EventMultiDisp. Equal priority does not block: the older serial
                                // subtitle is ended next and replaced.
                                if (isDispHighPrioritySubtitle(priority))
                                {
                                    // 現在表示している字幕より優先度が低いため表示しない
                                    return ret_handle;
                                }
                                //---
                                // 直列字幕表示(メッセージ表示とテクスチャは一対一対応する)
                                endSubtitleMessage();

                                // A serial subtitle has one display per texture. The previous
                                // Subtitle entry was ended just above, and the new one takes the
                                // single message UI from getMessageUI.
                                dispParam.MessageLabel = getMessageLabelGUI(presetName);
                                dispParam.MessageLabelHandle = dispParam.MessageLabel.getMessageUI();

                                dispParam.MsgType = app.MessageLabelGUI.MsgType.Subtitle;
                            }
                        }

                        // MessageLabelの取得に失敗したらとりあえずログ表示
                        if (dispParam.MessageLabelHandle == null)
                        {
                            // Only logs. The entry is still recorded without a handle, so
                            // processMessageDisp skips text display, and sound and timing proceed
                            // as usual.
                            via.debug.errorLine("MessageSystem:テキストを表示するラベルの取得に失敗！正常にメッセージが表示されません。[メッセージID:" + via.gui.message.getName(messageID) + "]");
                        }
                    }
                }

                dispParam.IsUseGUIPreset = isUseGUIPreset;
                dispParam.MessageID = messageID;
                dispParam.DispString = dispString;
                dispParam.SeTrgID = soundTrgID;

                dispParam.Speaker = speakerGameObj;
                dispParam.SpeakerComponent = param.SpeakerComponent;
                dispParam.Settings = settings.clone();

                // 再生終了フラグ
                if (param.IsDispUntilSoundEnd)
                {
                    // Waiting for the sound end starts with DispEndTime at zero. processSound then
                    // replaces it with the message's total time (or 10 seconds) as an upper bound,
                    // or with 2 seconds if the trigger failed.
                    dispParam.IsCheckSePlayEnd = true;
                    dispParam.DispEndTime = 0.0f;
                }
                else
                {
                    dispParam.DispEndTime = param.DispTime;
                }

                var speakerID = (string)null;
                getCustomDataSpeaker(messageID, out speakerID);

                // Only entries with a label handle take part in priority checks. An entry without
                // one keeps Default and is skipped by isDispHighPrioritySubtitle.
                dispParam.IsEnableDispPrio = (dispParam.MessageLabelHandle != null);
                dispParam.DispPrio = dispParam.IsEnableDispPrio ? getDispPriority(messageID) : DispPriority.Default;

                // 表示パラメータをリストに格納
                this._DispParam.Add(dispParam);

                // The handle is created before execDispMessage, because the sound-trigger callback
                // and the facial motion request both work with this same DispParam and handle.
                var handle = new MessageSystem.Handle(dispParam);

                // メッセージ表示
                var isDispMsg = execDispMessage(dispParam);
                // Facial motion starts only when display began on this call and a GUI preset is
                // used.
                if (isDispMsg && dispParam.IsUseGUIPreset)
                {
                    var isFacialMotion = true;

                    // For an entry without a label, facial motion is skipped when the same speaker
                    // already has a labelled message active. The new entry, with its null label,
                    // is already in the list but is not counted by that check.
                    if (dispParam.MessageLabel == null)
                    {
                        if (isExistDisplayedMessageSpecifySpeaker(speakerGameObj))
                        {
                            isFacialMotion = false;
                        }
                    }

                    if (isFacialMotion == true)
                    {
                        setFacialMotion(dispParam, handle);
                    }
                }

                //---
                ret_handle = handle;
            }

            return ret_handle;
        }

        /// <summary>
        /// Returns true as soon as an active labelled entry is EventMultiDisp or has a numerically
        /// higher priority than the given one. For example, active Event (400) against new
        /// Monologue (200) gives 400 &gt; 200, true, and the new message is blocked. Active
        /// Monologue against new Event gives false, and the new one is shown.
        /// </summary>
        private bool isDispHighPrioritySubtitle(MessageSystem.DispPriority priority)
        {
            bool isDispHighPriority = false;

            lock (this._DispParam)
            {
                foreach (var param in this._DispParam)
                {
                    if (param == null)
                        continue;

                    if (param.IsEnableDispPrio == false)
                        continue;

                    // EventMultiDisp is -1, below every other value, so the plain comparison would
                    // never let it block. It is therefore treated as blocking any incoming
                    // subtitle.
                    if (param.DispPrio == MessageSystem.DispPriority.EventMultiDisp)
                    {
                        isDispHighPriority = true;
                        break;
                    }

                    // The loop overwrites the result with each compared entry but breaks on the
                    // first true, so the result is true if any eligible entry outranks the given
                    // priority.
                    isDispHighPriority = param.DispPrio > priority;
                    if (isDispHighPriority)
                        break;
                }
            }

            return isDispHighPriority;
        }

        /// <summary>
        /// メッセージを終了する
        /// </summary>
        /// <param name="handle">メッセージ表示定数のクラス</param>
        /// <param name="isImmediate">すぐに終了するのか(false だとフェードアウトしてから終了)</param>
        public void endMessage(MessageSystem.Handle handle, bool isImmediate = true)
        {
            // A handle that already reports an end is not faded again. Either way, the entry is
            // then marked ended and taken out of the list, so the update loop no longer touches
            // it. The isImmediate argument does not change this behaviour.
            if (handle.IsEnd() == false)
            {
                processEndMessage(handle.Param, true, "FADE_OUT");
            }

            // Setting this flag makes Handle.IsEnd return true from now on, whatever the sound or
            // timer state.
            handle.Param.IsForceEnded = true;

            lock (this._DispParam)
            {
                this._DispParam.Remove(handle.Param);
            }
        }

        /// <summary>
        /// メッセージ表示とサウンド再生を開始する
        /// </summary>
        /// <param name="dispParam"></param>
        /// <returns>今回表示を開始したか</returns>
        private bool execDispMessage(MessageSystem.DispParam dispParam)
        {
            // IsDispedMessage makes display and sound start at most once per entry; a repeat call
            // returns false without doing anything.
            if (dispParam.IsDispedMessage)
                return false;

            dispParam.IsDispedMessage = true;

            if (dispParam.IsUseGUIPreset)
            {
                processMessageDisp(dispParam);
            }

            processSound(dispParam);

            return true;
        }

        /// <summary>
        /// ラベルへメッセージ表示を開始する(タグ置換データがあれば置換後の文字列を使う)
        /// </summary>
        /// <param name="p"></param>
        private void processMessageDisp(MessageSystem.DispParam p)
        {
            // Entries without a label handle (non-SubTitle preset, or a failed label lookup) show
            // no text.
            if (p.MessageLabelHandle == null)
                return;

            // With valid tag replacement data, the message's source text is run through the
            // replacement and the result is passed to the label. Otherwise null is passed for the
            // text, along with the message ID.
            if (this.UseMessageTagReplaceData != null)
            {
                var sourceString = via.gui.message.@get(p.MessageID);
                string replacedString = null;
                this.UseMessageTagReplaceData.processReplace(sourceString, out replacedString);

                p.MessageLabel.startDisp(p.MessageLabelHandle, p.MessageID, replacedString, p.Speaker);
                return;
            }

            p.MessageLabel.startDisp(p.MessageLabelHandle, p.MessageID, null, p.Speaker);
        }

        /// <summary>
        /// サウンド再生と、それに合わせた表示終了時間の設定
        /// </summary>
        /// <param name="p"></param>
        private void processSound(MessageSystem.DispParam p)
        {
            // A sound trigger ID of zero means no sound. This is also what createPresetData
            // returns for an empty message ID without an override, so the timing set earlier in
            // drawMessage stays as is.
            if (p.SeTrgID == 0)
                return;

            playSoundRow(p.MessageID, p.SeTrgID, p.Speaker, p.SpeakerComponent, p);
            p.IsSePlay = true;

            // IsSePlayFailed can already be true here, because playSoundRow sets it at once when
            // the speaker, its Wwise container or the trigger is missing.
            if (p.IsSePlayFailed && p.IsCheckSePlayEnd)
            {
                // 再生に失敗したら一定時間で表示を終了する
                p.DispEndTime = 2f;

                // The text color is re-applied from the settings on this failure path, on both the
                // label and the GUI component when present.
                if (p.MessageLabelHandle != null)
                {
                    p.MessageLabel.setTextColor(p.MessageLabelHandle, p.Settings.FontColor);
                }

                if (p.MessageGUIComponent != null)
                {
                    p.MessageGUIComponent.TextElement.Color = p.Settings.FontColor;
                }

                // Turning sound-end waiting off makes isEndMessage use the plain timer, so the
                // text ends once TimeCount passes 2 seconds.
                p.IsCheckSePlayEnd = false;

                if (this._DebugSwOutputSoundPlayError)
                {
                    via.debug.errorLine("ボイス再生に失敗！[ メッセージID:" + p.MessageID + " ]");
                }
            }
            else if (p.IsCheckSePlayEnd)
            {
                // 再生終了待ちの上限としてメッセージの総時間を使う
                p.DispEndTime = via.gui.message.getTotalTime(p.MessageID);
                // A total time of zero would end the message on the first update (TimeCount > 0),
                // so a 10-second cap is used instead.
                if (p.DispEndTime == 0.0f)
                {
                    p.DispEndTime = 10f;
                }
            }
        }

        /// <summary>
        /// メッセージの表示更新
        /// </summary>
        private void messageDispUpdate()
        {
            // Ended entries are collected and removed after the loop, because removing from
            // _DispParam inside its own foreach would throw.
            System.Collections.Generic.List<app.MessageSystem.DispParam> removeList = new System.Collections.Generic.List<MessageSystem.DispParam>();

            lock (this._DispParam)
            {
                foreach (var param in this._DispParam)
                {
                    var isRemoveLater = false;

                    //超簡易表示の場合
                    if (!param.IsUseGUIPreset)
                    {
                        // Entries without a GUI preset have no label, so their text is drawn again
                        // on every update through the debug string call while they remain in the
                        // list.
                        drawMessageRow(param.DispString, param.Settings);
                    }

                    // 経過時間カウント
                    param.TimeCount += via.Application.ElapsedSecond;

                    // 制限時間で表示終了
                    isRemoveLater = isEndMessage(param);
                    if (isRemoveLater)
                    {
                        processEndMessage(param, false, "FADE_OUT");

                        // 再生終了リストに登録
                        removeList.Add(param);
                    }

                    // 会話中はオプションの字幕表示設定だとオフにしない
                    if (param.MessageLabel != null &&
                        param.MsgType != MessageLabelGUI.MsgType.Interact)
                    {
                        // Non-conversation labels follow the caption option every frame;
                        // conversation labels are left visible regardless. This also runs for an
                        // entry ended in this same pass, after its fade-out was requested.
                        param.MessageLabel.setVisible(param.MessageLabelHandle, this.isOptionCaptionEnable);
                    }
                }

                // Entries ended above are dropped here. The handle's DispParam keeps IsForceEnded
                // set, so the caller still sees the end.
                foreach (var remove in removeList)
                {
                    this._DispParam.Remove(remove);
                }
            }
        }

        /// <summary>
        /// メッセージ表記をする限界距離をロード
        /// </summary>
        /// <returns></returns>
        private float getDispLimitDist()
        {
            // Returns the configured distance, 15 unless changed in data.
            var dist = this._DispLimitDist;
            return dist;
        }

        /// <summary>
        /// メッセージの表示更新
        /// </summary>
        private void updateDistVisible()
        {
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="isForceEndSe">SE再生を強制的に終了させるか</param>
        private void processEndMessage(MessageSystem.DispParam endMessageParam, bool isForceEndSe, string playState = "FADE_OUT")
        {
            // メッセージコンポーネントが有効、GUIコンポーネントが存在する、現在の再生パラメータを指している場合
            if (endMessageParam.IsUseGUIPreset && endMessageParam.MessageGUIComponent != null)
            {
                // The GUI component is ended only if it still points at this entry, so ending an
                // old message does not cut off a newer one shown on the same component.
                if (endMessageParam.MessageGUIComponent.DispParm == endMessageParam)
                {
                    endMessageParam.MessageGUIComponent.setDispEnd();
                }
            }

            // 汎用メッセージ終了
            if (endMessageParam.MessageLabelHandle != null)
            {
                // playState is passed to the label: update-driven ends and replaced messages use
                // "FADE_OUT", while endAllMessage uses "DISABLE".
                endMessageParam.MessageLabel.endDisp(endMessageParam.MessageLabelHandle, playState);
            }

            //---
            // 音が鳴っている場合のみ強制終了
            if (isForceEndSe && endMessageParam.IsSePlay && (endMessageParam.IsSePlayEnd == false && endMessageParam.IsSePlayFailed == false))
            {
                // 音を止める
                endPlaySound(endMessageParam.Speaker, endMessageParam.SeTrgID);
            }

            // Set unconditionally, so every ended entry reports IsEnd true through its handle.
            endMessageParam.IsForceEnded = true;
        }

        /// <summary>
        /// Stops the trigger on the speaker's Wwise container. Without a speaker or a container
        /// there is nothing to stop, and the call returns quietly.
        /// </summary>
        private void endPlaySound(via.GameObject speakerGameObj, uint triggerid)
        {
            if (speakerGameObj == null)
                return;

            var wwiseContainer = speakerGameObj.getComponent<app.WwiseContainerApp>();
            if (wwiseContainer == null)
                return;

            wwiseContainer.stopTriggered(triggerid);
        }

        /// <summary>
        /// 表示中のメッセージが終了しているか
        /// </summary>
        /// <param name="p"></param>
        private bool isEndMessage(MessageSystem.DispParam p)
        {
            // When waiting for sound, the entry ends when the sound ends, when it fails, or when
            // TimeCount passes DispEndTime. For example, with DispEndTime 10, a voice still
            // playing after 10 seconds is cut off on the next update.
            if (p.IsCheckSePlayEnd)
            {
                // 再生終了まで表示させる
                if (p.IsSePlayEnd)
                {
                    return true;
                }
                //再生に失敗したら終了
                if (p.IsSePlayFailed)
                {
                    return true;
                }
                // 無限ループに陥らないように再生時間を加算させる
                if (p.TimeCount > p.DispEndTime)
                {
                    return true;
                }
            }
            else if (p.DispEndTime != 0.0f) // 表示終了時間の設定が有効な状態
            {
                // トリガ再生など
                if (p.TimeCount > p.DispEndTime)
                {
                    return true;
                }
            }

            // Whatever the timing state, an entry whose speaker object is no longer valid ends on
            // the next update.
            if (p.Speaker != null)
            {
                if (p.Speaker.Valid == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 指定した話者のメッセージを表示しているか
        /// </summary>
        /// <param name="speaker"></param>
        /// <returns></returns>
        private bool isExistDisplayedMessageSpecifySpeaker(via.GameObject speaker)
        {
            // Matches on speaker identity and counts only labelled entries. Unlike the other list
            // readers, it does not take the lock itself, so callers outside drawMessage would have
            // to hold it.
            foreach (var param in _DispParam)
            {
                if (param.Speaker != speaker)
                    continue;

                if (param.MessageLabel == null)
                    continue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定した発話者のメッセージを終了し、そのメッセージで使用していたUI情報を取得する
        /// </summary>
        /// <param name="speaker"></param>
        /// <returns></returns>
        private app.MessageLabelGUI.Handle endMessageSpecifySpeaker(via.GameObject speaker)
        {
            // Finds the first labelled MultiDispSubtitle entry for this speaker, fades it out, and
            // removes it. It returns that entry's UI handle so drawMessage can put the new text in
            // the same slot. Returns null when the speaker has no such entry.
            MessageSystem.DispParam param = null;

            lock (this._DispParam)
            {
                foreach (var p in _DispParam)
                {
                    if (p.Speaker != speaker)
                        continue;

                    if (p.MessageLabel == null)
                        continue;

                    // Entries of other types, such as Subtitle or Interact, for the same speaker
                    // are left alone.
                    if (p.MsgType != app.MessageLabelGUI.MsgType.MultiDispSubtitle)
                        continue;

                    param = p;
                    break;
                }

                if (param == null)
                    return null;

                processEndMessage(param, true, "FADE_OUT");

                // 終了リストに登録
                _DispParam.Remove(param);
            }

            // The handle is read after the entry has left the list; endDisp was already requested
            // on it, and the caller starts a new display on it right away.
            return param.MessageLabelHandle;
        }

        /// <summary>
        /// 会話メッセージを終了する
        /// </summary>
        private void endInteractMessage()
        {
            // Collects at most one entry because of the break below. Any later Interact entries
            // stay active.
            System.Collections.Generic.List<app.MessageSystem.DispParam> removeList = new System.Collections.Generic.List<MessageSystem.DispParam>();

            lock (this._DispParam)
            {
                foreach (var param in _DispParam)
                {
                    // 汎用メッセージ有り
                    if (param.MessageLabel == null)
                        continue;

                    if (param.MsgType != app.MessageLabelGUI.MsgType.Interact)
                        continue;

                    processEndMessage(param, true, "FADE_OUT");

                    // 終了リストに登録
                    removeList.Add(param);

                    // The break ends the scan after the first match, so the collected list holds a
                    // single entry at most.
                    break;
                }

                foreach (var remove in removeList)
                {
                    this._DispParam.Remove(remove);
                }
            }
        }

        /// <summary>
        /// 直列字幕を終了する
        /// </summary>
        private void endSubtitleMessage()
        {
            // Fades out the first labelled Subtitle entry so a new serial subtitle can take the
            // single message UI.
            System.Collections.Generic.List<app.MessageSystem.DispParam> removeList = new System.Collections.Generic.List<MessageSystem.DispParam>();

            lock (this._DispParam)
            {
                foreach (var param in _DispParam)
                {
                    // 汎用メッセージ有り
                    if (param.MessageLabel == null)
                        continue;

                    if (param.MsgType != app.MessageLabelGUI.MsgType.Subtitle)
                        continue;

                    processEndMessage(param, true, "FADE_OUT");

                    // 終了リストに登録
                    removeList.Add(param);

                    // Only the first Subtitle entry is ended; drawMessage keeps a single one
                    // active, because each new serial subtitle removes the previous one here.
                    break;
                }

                foreach (var remove in removeList)
                {
                    this._DispParam.Remove(remove);
                }
            }
        }

        /// <summary>
        /// プリセットデータを作成
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="param"></param>
        /// <param name="outDispString"></param>
        /// <param name="outSoundID"></param>
        private app.MessageSettings.PresetData createPresetData(System.Guid messageID, app.DrawMessageParam param, out string outDispString, out uint outSoundID)
        {
            // Starts from a new PresetData with its own defaults and applies each override only
            // when its flag is set on param. As written it never returns null.
            app.MessageSettings.PresetData presetdata = null;

            if (presetdata == null)
                presetdata = new app.MessageSettings.PresetData();

            if (param.IsOverwritePos)         // 各プロパティのオーバーライドに対応
                presetdata.Pos = param.Pos;

            if (param.IsOverwriteScale)
                presetdata.Scale = param.Scale;

            if (param.IsOverwriteSize)
                presetdata.Size = param.Size;

            if (param.IsOverwriteFontColor)
                presetdata.FontColor = param.FontColor;
            
            // With no override, the text comes from the message table; drawMessageRow uses it for
            // preset-free entries.
            if (param.IsOverwriteDispString)
                outDispString = param.DispString;
            else
                outDispString = via.gui.message.@get(messageID);

            // With no override, an empty message ID gives sound ID 0, which processSound treats as
            // "no sound".
            if (param.IsOverwriteSoundID)
                outSoundID = param.SoundTrgID;
            else
                outSoundID = (messageID != System.Guid.Empty) ? via.gui.message.getSoundID(messageID) : 0;

            return presetdata;
        }

        /// <summary>
        /// 超簡易メッセージ表示
        /// </summary>
        /// <param name="dispString">表示する文字列</param>
        /// <param name="preset">プリセットデータ</param>
        private void drawMessageRow(string dispString, app.MessageSettings.PresetData preset)
        {
            //--- 超簡易表示 ---
            // 文字サイズをピクセルに変換
            int infoheight = (preset.Size > 0 ? preset.Size : (int)via.SceneManager.MainView.Size.w); // ウィンドウ横幅
            // The pixel height is the base size times the scale. For example, Size 0 on a
            // 1920-wide view with Scale 0.02 gives infoheight 1920 and imgheight 38 (38.4
            // truncated); Size 40 with Scale 1.5 gives 60. The same value is used for width and
            // height.
            int imgheight = (int)(infoheight * preset.Scale);

            // 文字の位置をピクセルに変換
            via.vec2 convPos = getScreenRate2Pixel(preset.Pos);

            // これらを使って初期化
            via.gui.debug.drawString(dispString, new via.Point(convPos.x, convPos.y), new via.Size(imgheight, imgheight), preset.FontColor);
        }


        /// <summary>
        /// 発話者の声再生処理(サウンドを利用しているのでメッセージIDを参照している。メッセージIDが無いと再生が出来ない)
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="soundID"></param>
        /// <param name="speaker"></param>
        /// <param name="dispParam"></param>
        private void playSoundRow(System.Guid messageID, uint soundID, via.GameObject speaker, via.Behavior speakerComponent, MessageSystem.DispParam dispParam)
        {
            // Any missing piece (speaker, Wwise container, or a trigger the container doesn't
            // have) marks the sound as failed at once, and processSound then caps the display at 2
            // seconds.
            if (speaker)
            {
                var wwiseContainer = speaker.getComponent<app.WwiseContainerApp>();
                if (wwiseContainer != null)
                {
                    if (wwiseContainer.exists(soundID))
                    {
                        // The callback marks the sound as ended and records whether the request
                        // was valid. isEndMessage and Handle.IsEnd read these flags on later
                        // updates.
                        wwiseContainer.trigger(soundID, requestInfo =>
                        {
                            dispParam.IsSePlayEnd = true;
                            dispParam.IsSePlayFailed = !requestInfo.IsValid;
                        });
                        return;
                    }
                }
            }
            dispParam.IsSePlayFailed = true;
        }


        /// <summary>
        /// 画面の割合値をピクセルに変換
        /// </summary>
        /// <param name="posRate"></param>
        /// <returns></returns>
        private via.vec2 getScreenRate2Pixel(via.vec2 posRate)
        {
            // Positions are fractions of the main view. For example, (0.5, 0.9) on a 1920x1080
            // view gives (960, 972).
            via.vec2 posPx;
            posPx.x = posRate.x * via.SceneManager.MainView.Size.w;
            posPx.y = posRate.y * via.SceneManager.MainView.Size.h;
            return posPx;
        }

        /// <summary>
        /// プリセット名で検索して対応するMessageGUIを取得する
        /// </summary>
        /// <param name="presetName">探したいコンポーネントの名前</param>
        /// <returns>MessageGUIComponent</returns>
        private MessageGUI getMessageGUI(string presetName)
        {
            // Returns the MessageGUI of the first entry with this preset name, or null when none
            // matches or the instance has no such component.
            foreach (GUIGameObject param in this.GUIGameObjectList)
            {
                if (presetName != param.GUIPresetName)
                {
                    continue;
                }

                return param.MessageGUIComponent;
            }

            return null;
        }

        /// <summary>
        /// プリセット名で検索して対応するMessageLabelGUIを取得する
        /// </summary>
        /// <param name="presetName">探したいコンポーネントの名前</param>
        /// <returns>MessageLabelGUI</returns>
        private MessageLabelGUI getMessageLabelGUI(string presetName)
        {
            // Returns the first matching entry's MessageLabelGUI. drawMessage calls methods on the
            // result directly, so a SubTitle entry with a label component is expected in
            // GUIGameObjectList.
            foreach (GUIGameObject param in this.GUIGameObjectList)
            {
                if (presetName != param.GUIPresetName)
                {
                    continue;
                }

                return param.MessageLabelComponent;
            }

            return null;
        }

        /// <summary>
        /// メッセージユーザーデータに指定されているキャラクターIDを取得
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="outCustomDataSpeaker"></param>
        private void getCustomDataSpeaker(System.Guid messageID, out string outCustomDataSpeaker)
        {
            // Always assigns the out value. An empty ID, or a missing SpeakCharaID parameter,
            // gives an empty string, which getSpeaker treats as "not specified".
            if (messageID == System.Guid.Empty)
            {
                outCustomDataSpeaker = "";
                return;
            }

            var hasParam = via.gui.message.hasParamString(messageID, app.MessageSystem.UserParamName.SpeakCharaID);
            outCustomDataSpeaker = hasParam ? via.gui.message.getParamString(messageID, app.MessageSystem.UserParamName.SpeakCharaID) : "";
        }

        /// <summary>
        /// 滑舌用のオブジェクトをメッセージIDで取得する
        /// </summary>
        /// <param name="messageID"></param>
        private via.GameObject getSpeakerObjectFromMessageID(System.Guid messageID)
        {
            // A message without a name, or no link data, gives null, and getSpeaker then falls
            // back to the caller's speaker.
            var messageName = via.gui.message.getName(messageID);

            if (string.IsNullOrEmpty(messageName))
                return null;

            if (this.FacialObjectLinkData == null)
                return null;

            return this.FacialObjectLinkData.getCharacter(messageName);
        }

        /// <summary>
        /// フェイシャルを再生
        /// </summary>
        /// <param name="dispParam"></param>
        /// <param name="handle"></param>
        private void setFacialMotion(DispParam dispParam, Handle handle)
        {
            var messageID = dispParam.MessageID;
            var speaker = dispParam.Speaker;
            var messageName = via.gui.message.getName(messageID);

            if (string.IsNullOrEmpty(messageName))
                return;

            if (speaker == null)
                return;

            // No facial motion starts for a speaker that isn't updating, for an object tagged
            // "Player", or for objects outside the Enemy and EventChara groups.
            if (speaker.Update == false)
                return;

            if (speaker.Tag == "Player")
                return;

            var objectLabel = speaker.getComponent<ObjectLabel>();
            if (objectLabel == null || objectLabel.objectID == null)
                return;

            switch (objectLabel.objectID.group)
            {
                case Group.Enemy:
                case Group.EventChara:
                    break;
                default:
                    return;
            }

            var basicid = -1;

            // A FaceMotionID parameter on the message wins over the link data: that motion loops
            // from the message's start frame and receives the message handle.
            if (isExistFacialBasicID(messageID, out basicid))
            {
                var startFrame = this.getFacialMotionStartFrame(messageID);
                this.setFacialMotionBasic(basicid, startFrame, speaker, handle);
                return;
            }

            if (this.FacialObjectLinkData == null)
                return;

            string listName;
            var motionID = 0;

            // In the link-data case, the motion list name and ID come from the message name. The
            // motion plays once from frame 0 with no end time and no handle.
            if (!this.FacialObjectLinkData.findMotionListName(messageName, out listName, out motionID))
                return;

            var receiver = this.getFaceMotionReceiver(speaker);
            if (receiver != null)
            {
                var endTime = -1f;
                var isLoop = false;
                var startFrame = 0f;

                receiver.requestMotionFromMessageSystem(listName, (uint)motionID, startFrame, endTime, isLoop, null);
            }
        }

        /// <summary>
        /// メッセージ表示パラメータにモーション情報があり、それを使って表示するのか判定
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="faceMotionID"></param>
        public bool isExistFacialBasicID(System.Guid messageID, out int faceMotionID)
        {
            // Starts at -1, so a missing parameter or a negative stored value both return false.
            faceMotionID = -1;

            if (via.gui.message.hasParamInt(messageID, UserParamName.FaceMotionID))
            {
                faceMotionID = via.gui.message.getParamInt(messageID, UserParamName.FaceMotionID);
            }

            if (faceMotionID < 0)
                return false;

            return true;
        }

        /// <summary>
        /// The start frame is stored as an integer parameter and returned as a float; it is 0 when
        /// absent.
        /// </summary>
        public float getFacialMotionStartFrame(System.Guid messageID)
        {
            if (via.gui.message.hasParamInt(messageID, UserParamName.FaceMotionStartFrame))
                return via.gui.message.getParamInt(messageID, UserParamName.FaceMotionStartFrame);

            return 0.0f;
        }

        /// <summary>
        /// フェイシャルを再生メッセージIDが指定されている場合に使う
        /// </summary>
        /// <param name="motionID"></param>
        /// <param name="startFrame"></param>
        /// <param name="speaker"></param>
        /// <param name="handle"></param>
        private void setFacialMotionBasic(int motionID, float startFrame, via.GameObject speaker, Handle handle)
        {
            var motionTarget = speaker;
            if (motionTarget != null)
            {
                var motionHelper = this.getFaceMotionReceiver(motionTarget);
                if (motionHelper != null)
                {
                    var loop = true;
                    var endTime = -1f;

                    // The basic facial motion loops with end time -1 and receives the handle, so
                    // the receiver gets the message's Handle along with the request.
                    motionHelper.requestMotionFromMessageSystem(app.FaceMotionReceiver.MotionListFacialBasic, (uint)motionID, startFrame, endTime, loop, handle);
                }
            }
        }

        /// <summary>
        /// キャラクターゲームオブジェクトからフェイシャル再生用コンポーネントを取得する
        /// </summary>
        /// <param name="body"></param>
        private app.FaceMotionReceiver getFaceMotionReceiver(via.GameObject body)
        {
            // Returns the receiver component or null; callers skip facial motion on null.
            var receiver = body.getComponent<app.FaceMotionReceiver>();
            if (receiver == null)
            {
                return null;
            }

            return receiver;
        }

        /// <summary>
        /// 表示優先度を取得
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        private MessageSystem.DispPriority getDispPriority(System.Guid msgId)
        {
            // An empty ID, a missing Priority parameter, or a blank one gives Default.
            if (msgId == System.Guid.Empty)
                return MessageSystem.DispPriority.Default;

            bool hasParamPriority = via.gui.message.hasParamString(msgId, MessageSystem.UserParamName.Priority);
            var priority = hasParamPriority ? via.gui.message.getParamString(msgId, MessageSystem.UserParamName.Priority) : "";
            if (string.IsNullOrWhiteSpace(priority))
                return MessageSystem.DispPriority.Default;


            DispPriority dispPriority;
            // The string is parsed as an enum member name, such as "Event" giving 400 or
            // "EventMultiDisp" giving -1. Enum.TryParse also accepts numeric strings. Anything
            // that fails to parse gives Default.
            if (!System.Enum.TryParse<DispPriority>(priority, out dispPriority))
                return MessageSystem.DispPriority.Default;

            return dispPriority;
        }


        /// <summary>
        /// 表示優先度
        /// </summary>
        public enum DispPriority
        {
            /// <summary>
            /// Larger numbers outrank smaller ones in isDispHighPrioritySubtitle.
            /// </summary>
            Default        = 100,
            Monologue      = 200,
            EnemyVoice     = 300,
            Event          = 400,
            /// <summary>
            /// -1 is not a rank. It marks event subtitles that take the multi-display path in
            /// drawMessage and, while active, block all incoming serial subtitles.
            /// </summary>
            EventMultiDisp = -1,
        }


        /// <summary>
        /// シーンに必要なGUIのクラスリスト
        /// </summary>
        public class GUIGameObject
        {
            /// <summary>
            /// GUIの名前
            /// </summary>
            public string GUIPresetName = "";

            /// <summary>
            /// GUIの参照先
            /// </summary>
            public via.Prefab GUIPrefabObj = new via.Prefab();

            /// <summary>
            /// インスタンスしたGUI
            /// </summary>
            [via.attribute.Hide()]
            public via.GameObject GUIGameObj;

            /// <summary>
            /// 描画のON/OFFを記録しておくフラグ
            /// </summary>
            public bool DrawSelfOld { get; set; }

            /// <summary>
            /// GUIのコンポーネント
            /// </summary>
            [via.attribute.Hide()]
            public MessageGUI MessageGUIComponent;

            /// <summary>
            /// Filled by createGUIInstance from the instantiated object; getMessageLabelGUI returns
            /// it for label lookups.
            /// </summary>
            [via.attribute.Hide()]
            public MessageLabelGUI MessageLabelComponent;

            /// <summary>
            /// Instantiates the prefab only once per entry, but reads both components again on
            /// every call. The instance is parented to the menu GUI root when one exists. With no
            /// prefab, nothing is created and both component fields stay as they were.
            /// </summary>
            public void createGUIInstance(via.vec3 position)
            {
                if (this.GUIPrefabObj != null)
                {
                    // インスタンスしていない場合のみ
                    if (this.GUIGameObj == null)
                    {
                        this.GUIGameObj = this.GUIPrefabObj.instantiate(position);
                    }

                    if (this.GUIGameObj != null)
                    {
                        this.MessageGUIComponent = this.GUIGameObj.getComponent<MessageGUI>();
                        this.MessageLabelComponent = this.GUIGameObj.getComponent<MessageLabelGUI>();

                        // rootプレハブが指定されている場合は親子付けをしたいね！(これをもとにスケーリングされる)
                        if (SingletonBehavior<MenuManager>.Instance.GUIRoot != null)
                        {
                            // When no GUI root exists, the instance stays unparented at the given
                            // position.
                            Util.connectParent(SingletonBehavior<MenuManager>.Instance.GUIRoot, this.GUIGameObj, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a platform name with tag replacement data; setMessageTagReplaceData picks the
        /// element whose Desc matches the current platform.
        /// </summary>
        private class MessageTagReplaceDataElement
        {
            /// <summary>
            /// プリセット名
            /// </summary>
            [via.attribute.DescriptionAttribute("識別名")]
            [via.attribute.TextEnumSelector("DescPresetNames")]
            [via.attribute.DataMemberAttribute]
            private string Desc = "";

            /// <summary>
            /// リストに表示するプリセット名のリスト
            /// </summary>
            [via.attribute.BrowsableAttribute(false)]
            [via.attribute.IgnoreDataMemberAttribute]
            public string[] DescPresetNames
            {
                // Offers the PlatformNames member names as the choices for Desc. Renaming a member
                // stops matching of stored Desc strings, because the lookup compares against
                // Enum.GetName.
                get
                {
                    return System.Enum.GetNames(typeof(app.MessageSystem.PlatformNames));
                }
            }

            /// <summary>
            /// タグ置換データ
            /// </summary>
            [via.attribute.DescriptionAttribute("タグ置換データ")]
            [via.attribute.DataMemberAttribute]
            private app.MessageTagReplaceData MessageTagReplaceData;

            /// <summary>
            /// 識別名が一致するか
            /// </summary>
            /// <param name="str"></param>
            /// <returns></returns>
            public bool isDesc(string str)
            {
                // string.Equals does an exact, case-sensitive ordinal comparison.
                return string.Equals(this.Desc, str);
            }

            /// <summary>
            /// 置換データ取得
            /// </summary>
            public MessageTagReplaceData replaceData
            {
                get
                {
                    return this.MessageTagReplaceData;
                }
            }
        }

        /// <summary>
        /// プラットフォーム名識別
        /// </summary>
        public enum PlatformNames
        {
            /// <summary>
            /// デフォルト
            /// </summary>
            Default = 0,

            /// <summary>
            /// プレステ4
            /// </summary>
            PS4,

            /// <summary>
            /// Xbox One
            /// </summary>
            XboxOne,

            /// <summary>
            /// PC
            /// </summary>
            PC,
        }

        /// <summary>
        /// ユーザーパラメータ名
        /// </summary>
        private static class UserParamName
        {
            /// <summary>
            /// Keys read from message parameters: MsgType, SpeakCharaID, and Priority as strings,
            /// FaceMotionID and FaceMotionStartFrame as integers.
            /// </summary>
            public static readonly string MsgType = "MsgType";

            /// <summary>
            /// 発話者を取得するためのメッセージガイド上のキー
            /// </summary>
            public static readonly string SpeakCharaID = "SpeakCharaID";

            /// <summary>
            /// 表示優先度
            /// </summary>
            public static readonly string Priority = "Priority";

            /// <summary>
            /// モーション指定キー(IDにした場合はこれ使用)
            /// </summary>
            public static readonly string FaceMotionID = "FaceMotionID";

            public static readonly string FaceMotionStartFrame = "FaceMotionStartFrame";
        }

        /// <summary>
        /// フォントスタイル種類
        /// </summary>
        private static class PresetName
        {
            /// <summary>
            /// SubTitle must equal the GUIPresetName of a configured GUI object for label lookups
            /// to succeed.
            /// </summary>
            public static readonly string SubTitle = "SubTitle";
            public static readonly string Effort = "Effort";
        }
    }
}
