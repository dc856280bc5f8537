/*
 * Runs a manual interaction that acts as soon as it is used and closes itself shortly afterwards.
 * setInteract does nothing while a session is active. Otherwise it targets the parent object if
 * there is one, registers with InteractManager unless IsNoManage is set and calls successInteract.
 * It then runs the optional extras, starting an InteractEventAction on another object and
 * requesting a save, before FsmExecute. lateUpdate ends the session after the 0.5 s KeyWait or,
 * when waiting was chosen, once the event action stops interacting; InteractClose may then stop
 * and hide this object.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// UI系
    /// </summary>
    public class InteractSendFsm : InteractObjectBase
    {
        /// <summary>
        /// おまけ機能の内容
        /// </summary>
        [Serializable]
        public class ExtraParam
        {
            /// <summary>
            /// setInteract uses the event object only when the reference is non-empty, has a live
            /// target and that target holds an InteractEventAction.
            /// </summary>
            [DescriptionAttribute("インタラクトイベントを行うGameObject")]
            public via.GameObjectRef InteractEventGameObj;
            /// <summary>
            /// An empty name calls the action's parameterless startInteract instead of the named
            /// one.
            /// </summary>
            [DescriptionAttribute("インタラクトイベント名")]
            public string InteractEventName = string.Empty;
            /// <summary>
            /// When true, lateUpdate ends the session when the action's isInteract turns false,
            /// instead of when KeyWait runs out.
            /// </summary>
            public bool InteractEventWaitEnd = false;
            [DescriptionAttribute("メニューセーブを行う")]
            public bool IsMenuSaveExec = false;
        }

        [DescriptionAttribute("おまけ機能")]
        public ExtraParam ExtraCommand = new ExtraParam();

        /// <summary>
        /// _InteractEventWaitEnd is set true only after _InteractEventAction was found non-null, so
        /// lateUpdate can read isInteract without a null check.
        /// </summary>
        private bool _InteractEventWaitEnd = false;
        private InteractEventAction _InteractEventAction = null;

        /// <summary>
        /// Private but marked DataMember; it is read only by InteractClose.
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("インタラクト終了後、このインタラクトを無効化する")]
        private bool _IsDeactivateAtInteractEnd = false;

        /// <summary>
        /// 初期化時
        /// </summary>
        protected override void doAwake()
        {
            _InteractCategory = Category.ManualInteract;
            _InteractType = Type.ManualSendFsmEvent;

            base.doAwake();
        }
        
        /// <summary>
        /// プレイヤー判定用
        /// </summary>
        /// <param name="userObject"></param>
        public override void setInteract(via.GameObject userObject)
        {
            //検索中の場合は回避　IsDetailSearchは外部で見させていない
            if (!IsDetailSearch)
            {
				_UserObject = userObject;

				//親オブジェクトを対象とする
				_SearchObject = this.GameObject;
                // Without a parent, the object itself is searched.
                if (this.GameObject.Transform.Parent != null)
                {
                    _SearchObject = this.GameObject.Transform.Parent.GameObject;
                }
                IsDetailSearch = true;
                // With IsNoManage set, InteractManager is neither claimed here nor released in
                // lateUpdate.
                if (IsNoManage == false)
                {
                    InteractManager.IsNowInteract = true;
                    InteractManager.NowInteractObject = this;
                }
                // Half a second before lateUpdate ends the session, when no event wait applies.
                this.KeyWait = 0.5f;
                _InteractEventWaitEnd = false;
                // 追加処理
                // 成功時のファンクション処理
                successInteract();

                // おまけ処理
                if( ExtraCommand != null )
                {
                    if (!ExtraCommand.InteractEventGameObj.IsEmpty &&
                         ExtraCommand.InteractEventGameObj.Target != null)
                    {
                        _InteractEventAction = ExtraCommand.InteractEventGameObj.Target.getComponent<InteractEventAction>();
                        if (_InteractEventAction != null)
                        {
                            if (string.IsNullOrEmpty(ExtraCommand.InteractEventName))
                            {
                                _InteractEventAction.startInteract();
                            }
                            else
                            {
                                _InteractEventAction.startInteract(ExtraCommand.InteractEventName);
                            }

                            if (ExtraCommand.InteractEventWaitEnd)
                            {
                                // Cleared at the start of each use, so only a use that chooses
                                // waiting waits on the action's isInteract instead of KeyWait.
                                _InteractEventWaitEnd = true;
                            }
                        }
                    }

                    if(ExtraCommand.IsMenuSaveExec)
                    {
                        // When OptionManager reports PS4, the save goes through SaveDataManager
                        // with this object; otherwise the in-game save menu is opened.
                        if (OptionManager.isPlatformPS4())
                        {
                            SaveDataManager.Instance.saveFileMenuRequest(this.GameObject);
                        }
                        else
                        {
                            MenuManager.Instance.openSaveMenu(SaveMenu.ModeDef.SaveInGame);
                        }
                    }
                }

                FsmExecute();
            }
        }

        /// <summary>
        /// lateUpdateだと判定が遅すぎて消しそびれ発生する
        /// </summary>
        public override void lateUpdate()
        {
            waitFsmExecuteCheck();
            if (IsDetailSearch)
            {
                bool IsEnd = false;
                if (_InteractEventWaitEnd)
                {
                    // While waiting on the action, KeyWait is ignored, so the session lasts
                    // exactly as long as the action's interaction does.
                    if (!_InteractEventAction.isInteract)
                    {
                        IsEnd = true;
                    }
                }
                else if (KeyWait <= 0.0f)
                {
                    IsEnd = true;
                }

                if (IsEnd)
                {
                    // InteractClose runs first; even when it disables this object, the session
                    // flags and the manager are still released in this call.
                    InteractClose();
                    IsDetailSearch = false;
                    if (IsNoManage == false)
                    {
                        InteractManager.IsNowInteract = false;
                        InteractManager.NowInteractObject = null;
                        InteractManager.KeyWait = 1;
                    }
                }
            }

            // KeyWait stops counting once it reaches zero or just below.
            if (KeyWait > 0)
            {
                KeyWait -= via.Application.ElapsedSecond;
            }
            base.lateUpdate();
        }

        /// <summary>
        /// インタラクト終了
        /// </summary>
        protected void InteractClose()
        {
            if (_IsDeactivateAtInteractEnd)
            {
                // Both updating and drawing of this object are switched off only when
                // _IsDeactivateAtInteractEnd is set.
                this.GameObject.UpdateSelf = false;
                this.GameObject.DrawSelf = false;
            }
        }
        /// <summary>
        /// インタラクト強制終了
        /// </summary>
        public override void ForcedTermination()
        {
            // Applies the deactivate setting before the base termination.
            InteractClose();
            base.ForcedTermination();
        }
    }
}
