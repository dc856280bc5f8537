/*
 * Flow-machine actions for interactable objects and global ints. InteractEventSet starts an
 * interact event and mirrors its start and end into global bools. InteractParamSet and
 * InteractPause change state on the target's InteractObjectBase. InteractStart triggers the
 * interaction as the player. InteractTest sets a flag once a chosen success condition holds, and
 * IntSet writes a fixed int. The interact actions retry their target lookup in update while it
 * fails, so they keep working if the target appears later.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.userdata;

namespace app.fsm
{
    /// <summary>
    /// インタラクトのイベントを再生する
    /// </summary>
    [FsmDisplayName("InteractEventSet Name={InteractEventName}")]
    [DisplayName("appFsm.InteractEventSet")]
    public class InteractEventSet : via.fsm.Action
    {
        public GameObjectRef GameObj;
        /// <summary>
        /// Cached target. Null means the lookup has not succeeded yet, which makes update call
        /// setInit again.
        /// </summary>
        protected GameObject GameObjObj;

        [Description("再生するイベント名　InteractEventSettingのGameObject名")]
        public String InteractEventName;

        /// <summary>
        /// This ID and container are the fallback lookup passed to GameManager.getCharacter when
        /// GameObj resolves to nothing.
        /// </summary>
        [DataMember]
        private ObjectID GameObjID = new ObjectID();

        [DataMember]
        private ObjectManager.SelectableContainerObjectName GameObjContainer = new ObjectManager.SelectableContainerObjectName();

        [GlobalUserDataId, Description("イベント開始時にセットするBool変数")]
        public Guid EventStartBoolId;

        [Description("イベント開始時にセットするBool値")]
        public bool EventStartBoolValue = false;


        [GlobalUserDataId, Description("イベント終了時にセットするBool変数")]
        public Guid EventEndFsmBoolId;

        [Description("イベント終了時にセットするBool値")]
        public bool EventEndFsmBoolValue = false;

        [Description("イベントの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        /// <summary>
        /// When set, setInit clears the target character's event action instead of starting an
        /// interaction.
        /// </summary>
        [Description("EventActionを中断。加茂くんにだけ一時的に利用が許される。")]
        public bool 加茂くん専用 = false;

        private InteractEventAction InteractEventAction;
        private InteractEventAction.Handle InteractEventHandle;
        /// <summary>
        /// Set by the event's end callback, or by update once the action is done. While it is true,
        /// both callbacks return early, so a late start callback does not write the start bool.
        /// </summary>
        private bool IsInteractEventEnd;

        /// <summary>
        /// アクション開始時に呼ばれる処理
        /// </summary>
        /// <param name="arg"></param>
        public override void start(ActionArg arg)
        {
            // Reset before setInit, because the callbacks attached there do nothing while this
            // flag is true.
            IsInteractEventEnd = false;
            setInit(arg);
        }
        //FSMが動く時に画像のターゲットがない場合があるので、ここで再セット。見つからない場合は再セットする
        public override void update(ActionArg arg)
        {
            // After the action has ended, marking the event as ended makes any handler still
            // attached from this run do nothing.
            if (arg.DoneAction)
            {
                IsInteractEventEnd = true;
                return;
            }

            // setInit runs again each frame while the target is unresolved, and the interaction
            // starts on the frame the target resolves.
            if (GameObjObj == null)
            {
                setInit(arg);
            }

            if (IsInteractEventEnd == true)
            {
                // The end bool is written only on this waiting path. With NoWaitActionEnd set, the
                // event's end writes no global bool.
                if (NoWaitActionEnd == false)
                {
                    GameManager.setFsmGlobalBoolValueId(EventEndFsmBoolId, EventEndFsmBoolValue, GameManager.getUserVariablesHub(arg));
                    arg.notifyActionEnd();
                }
            }
        }

        public override void end(ActionArg arg)
        {
            base.end(arg);
            // Clearing and dropping the handle means a later start builds a fresh one. The null
            // check covers runs where no handle was made, such as when the target was never found.
            if (InteractEventHandle != null)
            {
                InteractEventHandle.clear();
                InteractEventHandle = null;
            }
        }

        private void setInit(ActionArg arg)
        {
            // The GameObjectRef is tried first, and the ID and container pair is the fallback.
            GameManager.getGameObject(GameObj, ref GameObjObj);

            if (GameObjObj == null)
            {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }

            if (GameObjObj != null)
            {
                //加茂くんだけ使える強制中止
                if (加茂くん専用)
                {
                    ICharacterOrder characterOrder = Util.getCharacterOrder<ICharacterOrder>(GameObjObj);
                    if (characterOrder != null)
                    {
                        // No handle or callback is created on this path, so IsInteractEventEnd
                        // becomes true only once the action is done.
                        characterOrder.clearEventAction();
                    }
                }
                else
                {

                    InteractEventAction = GameObjObj.getComponent<InteractEventAction>();
                    if (InteractEventAction != null)
                    {
                        // A null, empty or whitespace-only name uses the startInteract overload
                        // that takes no name.
                        if (String.IsNullOrWhiteSpace(InteractEventName))
                        {
                            InteractEventHandle = InteractEventAction.startInteract();
                        }
                        else
                        {
                            InteractEventHandle = InteractEventAction.startInteract(InteractEventName);
                        }
                        // The start callback writes the start bool through the variables hub of
                        // the arg captured at this call.
                        InteractEventHandle.OnStartHandler += () =>
                        {
                            if (IsInteractEventEnd)
                            {
                                return;
                            }
                            GameManager.setFsmGlobalBoolValueId(EventStartBoolId, EventStartBoolValue, GameManager.getUserVariablesHub(arg));
                        };
                        InteractEventHandle.OnEndHandler += () =>
                        {
                            if (IsInteractEventEnd)
                            {
                                return;
                            }
                            IsInteractEventEnd = true;
                        };
                    }
                }

                // This early end happens right after the request, including on the
                // clear-event-action path, and only once the target has been found.
                if (NoWaitActionEnd == true)
                {
                    arg.notifyActionEnd();
                }
            }
        }
    }
    /// <summary>
    /// インタラクトのパラメーターをセットする
    /// </summary>
    [Description("指定したインタラクトにパラメーターセット")]
    [DisplayName("appFsm.InteractParamSet")]
    public class InteractParamSet : via.fsm.Action
    {
        public GameObjectRef InteractObj;
        protected GameObject InteractObjObj;

        /// <summary>
        /// NoChange leaves ForceDisp as it is, because the switch below has no case for it.
        /// </summary>
        public enum FarIconForceDispParam
        {
            NoChange,
            On,
            Off
        }
        [Description("遠距離BののOnOff")]
        public FarIconForceDispParam FarIconForceDisp;

        private InteractObjectBase _InteractCompo;

        public override void start(ActionArg arg)
        {
            coreAction(arg);
        }
        /// <summary>
        /// update retries coreAction each frame until it succeeds and ends the action.
        /// </summary>
        public override void update(ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                coreAction(arg);
            }
        }

        private void coreAction(ActionArg arg)
        {
            // The target is resolved only through the GameObjectRef, with no character fallback.
            // An unresolved target returns without ending, so update retries next frame.
            GameManager.getGameObject(InteractObj, ref InteractObjObj);

            if (InteractObjObj == null)
            {
                return;
            }

            _InteractCompo = InteractObjObj.getComponent<InteractObjectBase>();
            if (_InteractCompo != null)
            {
                switch (FarIconForceDisp)
                {
                    case FarIconForceDispParam.On:
                        _InteractCompo.FarIconDisp.ForceDisp = true;
                        break;
                    case FarIconForceDispParam.Off:
                        _InteractCompo.FarIconDisp.ForceDisp = false;
                        break;
                }
            }
            else
            {
                // A target without InteractObjectBase logs an error and returns without ending, so
                // update logs the error again every frame.
                debug.errorLine(arg.OwnerGameObject, "インタラクトのコンポーネントが無い！！ ");
                return;
            }
            arg.notifyActionEnd();
        }

    }
    [Description("指定したインタラクトのポーズ")]
    [DisplayName("appFsm.InteractPause")]
    public class InteractPause : via.fsm.Action
    {
        public GameObjectRef InteractObj;
        protected GameObject InteractObjObj;
        [Description("チェック有りでポーズON、チェック無しでポーズOFF")]
        public bool PauseOn = true;

        [DataMember]
        private ObjectManager.SelectableContainerObjectName InteractObjContainer = new ObjectManager.SelectableContainerObjectName();

        private InteractObjectBase _InteractCompo;

        public override void start(ActionArg arg)
        {
            coreAction(arg);
        }
        public override void update(ActionArg arg)
        {
            if (!arg.DoneAction)
            {
                coreAction(arg);
            }
        }

        private void coreAction(ActionArg arg)
        {
            GameManager.getGameObject(InteractObj, ref InteractObjObj);

            if (InteractObjObj == null)
            {
                // The fallback passes a null ID along with the container, unlike InteractEventSet,
                // which passes its own ObjectID.
                GameManager.getCharacter(null, InteractObjContainer, ref InteractObjObj);
            }

            if (InteractObjObj == null)
            {
                return;
            }

            _InteractCompo = InteractObjObj.getComponent<InteractObjectBase>();
            if (_InteractCompo != null)
            {
                // PauseOn true disables the interaction and false enables it. The action ends on
                // the same frame the value is set.
                _InteractCompo.IsEnable = !PauseOn;
            }
            else
            {
                debug.errorLine(arg.OwnerGameObject, "インタラクトのコンポーネントが無い！！ ");
                return;
            }
            arg.notifyActionEnd();
        }
    }
    [DisplayName("appFsm.InteractStart")]
    [Description("インタラクトを実行する")]
    public class InteractStart : via.fsm.Action
    {
        public GameObjectRef InteractObj;
        protected GameObject InteractObjObj;
        public enum StartTypeParam
        {
            Normal,
            SwitchOn,
            SwitchOff
        }
        [Description("実行タイプ")]
        public StartTypeParam StartType;

        [DataMember]
        private ObjectManager.SelectableContainerObjectName InteractObjContainer = new ObjectManager.SelectableContainerObjectName();

        [Description("インタラクトの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        private InteractObjectBase _InteractCompo;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }
        //FSMが動く時に画像のターゲットがない場合があるので、ここで再セット。見つからない場合は再セットする
        public override void update(ActionArg arg)
        {
            // Once the action has ended, update does nothing more, so the interaction is not
            // triggered again.
            if (arg.DoneAction)
            {
                return;
            }

            // setInit runs again only while the target is unresolved. After the target resolves,
            // the interaction has been triggered once and later frames only poll.
            if (InteractObjObj == null)
            {
                setInit(arg);
            }

            if (NoWaitActionEnd == false)
            {
                // Waiting ends on the first update where IsDetailSearch is false, which may be the
                // first update after triggering.
                if (_InteractCompo != null)
                {
                    if (_InteractCompo.IsDetailSearch == false)
                    {
                        arg.notifyActionEnd();
                    }
                }
            }
        }

        /// <summary>
        /// 色々な下準備
        /// </summary>
        /// <param name="arg"></param>
        private void setInit(ActionArg arg)
        {
            GameManager.getGameObject(InteractObj, ref InteractObjObj);

            if (InteractObjObj == null)
            {
                GameManager.getCharacter(null, InteractObjContainer, ref InteractObjObj);
            }

            if (InteractObjObj == null)
            {
                return;
            }

            _InteractCompo = InteractObjObj.getComponent<InteractObjectBase>();
            if (_InteractCompo != null)
            {
                // For a switch interactable, Normal uses the overload without a state, while
                // SwitchOn and SwitchOff force the state. Other interactables ignore StartType.
                InteractSwitch _IS = _InteractCompo as InteractSwitch;
                if (_IS)
                {
                    switch (StartType)
                    {
                        default:
                            _IS.setInteract(GameManager.getPlayer());
                            break;
                        case StartTypeParam.SwitchOn:
                            _IS.setInteract(GameManager.getPlayer(), true);
                            break;
                        case StartTypeParam.SwitchOff:
                            _IS.setInteract(GameManager.getPlayer(), false);
                            break;
                    }
                }
                else
                {
                    _InteractCompo.setInteract(GameManager.getPlayer());
                }
            }
            else
            {
                // Without the component, InteractObjObj stays cached, so update neither calls
                // setInit again nor ends the action, because _InteractCompo is null.
                debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                return;
            }

            if (NoWaitActionEnd == true)
            {
                arg.notifyActionEnd();
            }
        }
    }

    /// <summary>
    /// インタラクトの状態により次にいくかテストする
    /// </summary>
    [DisplayName("appFsm.InteractTest")]
    public class InteractTest : via.fsm.Action
    {
        public GameObjectRef InteractObj;
        protected GameObject InteractObjObj;
        public enum TestTypeParam
        {
            Normal,
            SwitchOn,
            SwitchOff,
            EndInteract,
            DoorPush,
            DoorInteract,
            SearchEvent_0,
            SearchEvent_1,
            SearchEvent_2,
            SearchEvent_3
        }
        [Description("チェックタイプ")]
        public TestTypeParam TestType;

        [GlobalUserDataId, Description("チェック結果をセットするフラグ")]
        public Guid SetFlag;

        [Description("チェック結果をセットするフラグをクリアするか")]
        public bool ClearFlag;


        private InteractObjectBase _InteractCompo = null;                           // インタラクトのコンポーネント
        private InteractSwitch _InteractSwitch = null;                                 // 失敗成功の判定対象2
        /// <summary>
        /// Typed views of _InteractCompo, each null when the component is not of that type.
        /// </summary>
        private InteractDoor _InteractDoor = null;
        private InteractDetailSearch _InteractDetailSearch = null;

        [DataMember]
        private ObjectManager.SelectableContainerObjectName InteractObjContainer = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// The success count read when setInit found the component. A later count that differs from
        /// it means an interaction succeeded after the baseline was taken.
        /// </summary>
        private int startNum;
        public override void start(ActionArg arg)
        {
            setInit(arg);
            // Clearing runs after setInit, so the flag is reset even when the target has not been
            // found yet.
            if (ClearFlag == true && SetFlag != Guid.Empty)
            {
                GameManager.setFsmGlobalBoolValueId(SetFlag, false, GameManager.getUserVariablesHub(arg));
            }
        }
        //FSMが動く時に画像のターゲットがない場合があるので、ここで再セット。見つからない場合は再セットする
        public override void update(ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }

            if (InteractObjObj == null)
            {
                // If the target resolves only here, startNum is read now, so successes before this
                // frame are not counted.
                setInit(arg);
            }



            // Nothing is tested until the component is found, and the checks below run on every
            // update until one passes.
            if (_InteractCompo != null)
            {
                bool isSucc = false;
                if (_InteractSwitch)
                {

                    switch (TestType)
                    {
                        // On a switch, Normal and the door and search types all pass as soon as
                        // the success count moves.
                        default:
                            if (startNum != _InteractCompo.InteractSuccessCount)
                            {
                                isSucc = true;
                            }
                            break;
                        // SwitchOn and SwitchOff test the current switch state rather than a
                        // change, so a switch already in that state passes on the first update.
                        case TestTypeParam.SwitchOn:
                            if (_InteractSwitch.NowSwitchOn == true)
                            {
                                isSucc = true;
                            }
                            break;
                        case TestTypeParam.SwitchOff:
                            if (_InteractSwitch.NowSwitchOn == false)
                            {
                                isSucc = true;
                            }
                            break;
                        case TestTypeParam.EndInteract:
                            if (startNum != _InteractCompo.InteractSuccessCount && _InteractCompo.IsDetailSearch == false)
                            {
                                isSucc = true;
                            }
                            break;
                    }


                }
                else
                {
                    // Non-switch targets first need a new success. After that, Normal, SwitchOn
                    // and SwitchOff pass at once, and the door and search types apply their own
                    // extra test.
                    if (startNum != _InteractCompo.InteractSuccessCount)
                    {
                        switch (TestType)
                        {
                            default:
                                isSucc = true;
                                break;
                            case TestTypeParam.EndInteract:
                                if (_InteractCompo.IsDetailSearch == false)
                                {
                                    isSucc = true;
                                }
                                break;
                            // DoorPush and DoorInteract split a door success by whether it came
                            // from a push. A non-door target never passes either of them.
                            case TestTypeParam.DoorPush:
                                if (_InteractDoor != null && _InteractDoor.isInteractSuccessByPush == true)
                                {
                                    isSucc = true;
                                }
                                break;
                            case TestTypeParam.DoorInteract:
                                if (_InteractDoor != null && _InteractDoor.isInteractSuccessByPush == false)
                                {
                                    isSucc = true;
                                }
                                break;
                            // The search event types ask the detail search component about event
                            // slots 0 to 3.
                            case TestTypeParam.SearchEvent_0:
                                if (_InteractDetailSearch != null && _InteractDetailSearch.isInteractSuccessSearchEvent(0) == true)
                                {
                                    isSucc = true;
                                }
                                break;
                            case TestTypeParam.SearchEvent_1:
                                if (_InteractDetailSearch != null && _InteractDetailSearch.isInteractSuccessSearchEvent(1) == true)
                                {
                                    isSucc = true;
                                }
                                break;
                            case TestTypeParam.SearchEvent_2:
                                if (_InteractDetailSearch != null && _InteractDetailSearch.isInteractSuccessSearchEvent(2) == true)
                                {
                                    isSucc = true;
                                }
                                break;
                            case TestTypeParam.SearchEvent_3:
                                if (_InteractDetailSearch != null && _InteractDetailSearch.isInteractSuccessSearchEvent(3) == true)
                                {
                                    isSucc = true;
                                }
                                break;
                        }
                    }
                }
                if (isSucc == true)
                {
                    // Only true is written here. The flag is set to false only by ClearFlag in
                    // start.
                    if (SetFlag != Guid.Empty)
                    {
                        GameManager.setFsmGlobalBoolValueId(SetFlag, true, GameManager.getUserVariablesHub(arg));
                    }
                    //インラクトが成功したらフラグをセットして先に進む
                    arg.notifyActionEnd();
                }
            }
        }


        /// <summary>
        /// 色々な下準備
        /// </summary>
        /// <param name="arg"></param>
        private void setInit(ActionArg arg)
        {
            GameManager.getGameObject(InteractObj, ref InteractObjObj);

            if (InteractObjObj == null)
            {
                GameManager.getCharacter(null, InteractObjContainer, ref InteractObjObj);
            }

            if (InteractObjObj == null)
            {
                return;
            }

            _InteractCompo = InteractObjObj.getComponent<InteractObjectBase>();
            if (_InteractCompo != null)
            {
                // All three casts come from the same component, so each field is null unless the
                // component is of that type.
                _InteractSwitch = _InteractCompo as InteractSwitch;
                _InteractDoor = _InteractCompo as InteractDoor;
                _InteractDetailSearch = _InteractCompo as InteractDetailSearch;
                startNum = _InteractCompo.InteractSuccessCount;
             }
            else
            {
                // Without the component, the target stays cached and update does not retry the
                // lookup.
                debug.errorLine("インタラクトのコンポーネントが無い！！ " + arg.OwnerGameObject.Name);
                return;
            }
        }
    }

    /// <summary>
    /// GlobalUserDataで計算
    /// </summary>
    [DisplayName("appFsm.IntSet")]
    [FsmDisplayName("IntSet SetNum={SetNum}")]
    public class IntSet : via.fsm.Action
    {
        [GlobalUserDataId, Description("セットされるIntフラグ(u32,Uint32)")]
        public Guid IntFlag;

        [Description("セットする数")]
        public int SetNum = 0;

        public override void start(ActionArg arg)
        {
            setInit(arg);
        }

        private void setInit(ActionArg arg)
        {
            if (IntFlag != Guid.Empty)
            {
                // SetNum overwrites the stored value. An empty ID writes nothing, and the action
                // ends on start either way.
                GameManager.setFsmGlobalIntValueId(IntFlag, SetNum, GameManager.getUserVariablesHub(arg));
            }

            arg.notifyActionEnd();
        }
    }
}
