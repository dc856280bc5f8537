/*
 * Watches each frame whether a target object is inside an area-hit volume and runs configured
 * actions when it enters or leaves. The target is resolved from a reference, then by ID or name,
 * and otherwise the player is used. The AreaHitManager answers the inside test. On a transition,
 * the in or out ActionParam activates or deactivates an object and a folder, starts an Fsm and
 * notifies IAreaHitAction components on this GameObject. Each param runs once unless IsLoop
 * re-arms it on the opposite transition. Done flags and update and draw flags go through
 * SaveDataManager for save and load.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;

namespace app
{
    [MenuCategory("Behavior/Level/")]
    [UpdateOrder(0)]
    public class TriggerActionAreaHit : Behavior
    {
        /// <summary>
        /// Gates both target resolution and the inside test; when false, isInArea stays false, so
        /// no action ever fires.
        /// </summary>
        [Description("GameObjectでチェック")]
        private bool _IsCheckGameObject = true;

        /// <summary>
        /// 対象のエリアヒットのGameObject
        /// </summary>
        [DataMember]
        [Description("対象のエリアヒットのGameObject")]
        private GameObjectRef _AreaHitObject = new GameObjectRef();

        /// <summary>
        /// 対象のエリアヒット
        /// </summary>
        [Description("対象のエリアヒット")]
        private AreaHitObj _AreaHit = null;

        /// <summary>
        /// チェックするGameObject
        /// </summary>
        [DataMember]
        [Description("チェックするGameObject（指定なしでプレイヤーが対象となります）")]
        private GameObjectRef _TargetGameObject = new GameObjectRef();
        /// <summary>
        /// The resolved target, which is also passed to each IAreaHitAction callback.
        /// </summary>
        protected GameObject _TargetGameObjectObj = null;

        [DataMember]
        [Description("チェックするGameObjectのIDでの指定")]
        private ObjectID _TargetGameObjectID = new ObjectID();

        /// <summary>
        /// Used together with _TargetGameObjectID when the direct reference does not resolve.
        /// </summary>
        [Description("チェックするGameObjectの名前での指定")]
        private string _TargetGameObjectName = "";

        /// <summary>
        /// エリアヒットに入った時のアクションパラメータ
        /// </summary>
        [DataMember]
        [Description("エリアヒットに入った時のアクションパラメータ")]
        private ActionParam _InActionParam = new ActionParam();

        /// <summary>
        /// エリアヒットから出た時のアクションパラメータ
        /// </summary>
        [DataMember]
        [Description("エリアヒットから出た時のアクションパラメータ")]
        private ActionParam _OutActionParam = new ActionParam();

        /// <summary>
        /// 同じGameObject内のFSMを直接ON_OFFする
        /// Backgroundにあるものはそのまま実行してみる
        /// </summary>
        [DataMember]
        [Description("同じGameObject内のFSMを直接ON_OFFする")]
        private bool IsDirectControlFsm = false;

        /// <summary>
        /// 仕掛けを一意に识别するためのGUID
        /// </summary>
        [InstanceGuid]
        public Guid SaveGUID;

        // Fields For Runtime
        private GameObject _TargetCheckGameObject = null;
        /// <summary>
        /// Inside state from the last transition; lateUpdate compares the current test against it
        /// to detect entering and leaving.
        /// </summary>
        private bool _IsInArea = false;
        /// <summary>
        /// Turned on when the target enters and off when it leaves, even when the action param has
        /// already run.
        /// </summary>
        private Fsm DirectControlFsm = null;
        /// <summary>
        /// Filled once in start from this GameObject's components.
        /// </summary>
        private List<IAreaHitAction> _AreaHitActions = new List<IAreaHitAction>();

        /// <summary>
        /// 書き込み用中間オブジェクト
        /// </summary>
        protected TriggerActionAreaHitSaveDataClass TriggerActionAreaHitSaveData;

        /// <summary>
        /// Settings for one direction (in or out), plus cached lookups and a done flag that is
        /// saved and restored.
        /// </summary>
        [Serializable]
        public class ActionParam
        {
            [Description("接触時に実行するFSMオブジェクト")]
            public GameObjectRef FsmTargetObj = new GameObjectRef();
            /// <summary>
            /// Cached after the first successful lookup, so later runs skip the search.
            /// </summary>
            [Hide]
            public GameObject FsmTargetObjObj = null;
            /// <summary>
            /// Fallback lookup used when FsmTargetObj does not resolve.
            /// </summary>
            [Description("接触時に実行するFSMオブジェクトの名前")]
            public ObjectManager.SelectableContainerObjectName FsmTargetObjContainer = new ObjectManager.SelectableContainerObjectName();

            // 指定のGameObjectのActivateを行いたかったけど、このGameObjectの名前での指定
            [Description("ActivateするGameObject")]
            public GameObjectRef ActivateObject = new GameObjectRef();
            [Hide]
            public GameObject ActivateObjectObj = null;
            [Description("ActivateするGameObjectの名前")]
            public ObjectManager.SelectableContainerObjectName ActivateObjContainer = new ObjectManager.SelectableContainerObjectName();
            /// <summary>
            /// Chooses whether the object is switched on or off.
            /// </summary>
            [Description("ActivateするGameObjectをActivate/Deactivate")]
            public bool ActivateObjectActivate = true;

            // 指定のFolderのActivateを行いたかったけどfindFolderさせていまいちだった
            [Description("ActivateするFolderの名前")]
            public string ActivateFolderName = "";
            /// <summary>
            /// Looked up again by name on every run, so this only holds the most recent result.
            /// </summary>
            [Hide]
            public Folder ActivateFolder = null;
            [Description("ActivateするFolderをActivate/Deactivate")]
            public bool ActivateFolderActivate = true;

            /// <summary>
            /// When set, this param's done flag is cleared on the opposite transition, so it runs
            /// on every entry or exit instead of only the first.
            /// </summary>
            [Description("オーダーリスト/ActivateObjectのループ実行する？")]
            public bool IsLoop = false;
            /// <summary>
            /// When set, loading clears the done flag instead of restoring it, so the action can
            /// run again after a load.
            /// </summary>
            [Description("ゲームロード＆チャプタージャンプ時に以前と同じInOut状態でももう一度実行する？")]
            public bool IsLoadReset = false;

            /// <summary>
            /// Set after a run; while true, actionExec skips the param.
            /// </summary>
            public bool IsDoneExec { get; set; } // 実行済みのフラグ
        }

        /// <summary>
        /// The save object has to exist before lateUpdate, which writes into it every frame.
        /// Registration with SaveDataManager and ObjectManager is undone in onDestroy.
        /// </summary>
        public override void awake()
        {
            TriggerActionAreaHitSaveData = new TriggerActionAreaHitSaveDataClass();

            if (GameObject.Folder != null)
            {
                TriggerActionAreaHitSaveData.FolderName = GameObject.Folder.Path;
            }

            SingletonBehavior<SaveDataManager>.Instance.setSaveDataTriggerActionAreaHit(this);

            TriggerActionAreaHitSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
            TriggerActionAreaHitSaveData.IsDraw = GameObject.DrawSelf;

            // オブジェクト管理リストに登録
            SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.TriggerActionAreaHit, this);
        }

        /// <summary>
        /// Each singleton is checked for null first, since either may already be gone while objects
        /// are being destroyed.
        /// </summary>
        public override void onDestroy()
        {
            if (SingletonBehavior<SaveDataManager>.Instance != null)
            {
                // ゲームマネージャーの唯一の参照のセーブクラスにこのクラスのポインタのセットを削除
                SingletonBehavior<SaveDataManager>.Instance.getSaveDataTriggerActionAreaHit(this);
            }

            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                // オブジェクト管理リストに削除
                SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.TriggerActionAreaHit, this);
            }
        }

        /// <summary>
        /// 開始
        /// </summary>
        public override void start()
        {
            // The area hit is resolved only here; if the reference has no target at start,
            // _AreaHit stays null for the life of the component.
            if (_AreaHit == null)
            {
                if (_AreaHitObject.IsEmpty == false && _AreaHitObject.Target != null)
                {
                    // エリアヒットオブジェクトの参照を保持
                    _AreaHit = _AreaHitObject.Target.getComponent<AreaHitObj>();
                }
            }

            if (IsDirectControlFsm)
            {
                // Found only when IsDirectControlFsm is set, so otherwise the in and out handling
                // never toggles it.
                DirectControlFsm = GameObject.getSameComponent<via.fsm.Fsm>();
            }

            // GameObjectをチェックする場合での参照先の設定
            setTargetCheckGameObject();
            // Starting outside means a target already inside fires the in action on the first
            // lateUpdate.
            _IsInArea = false;

            // 同じGameObject内のIAreaHitActionを集める
            foreach (var comp in GameObject.Components)
            {
                // Every component on this GameObject that implements IAreaHitAction is collected
                // and later notified in list order.
                var action = comp as IAreaHitAction;
                if (action != null) _AreaHitActions.Add(action);
            }
        }

        /// <summary>
        /// Called every lateUpdate, so resolution is retried until a target is found; once
        /// _TargetCheckGameObject is set, it is never resolved again.
        /// </summary>
        private void setTargetCheckGameObject()
        {
            // GameObjectをチェックするかどうか
            if (_IsCheckGameObject)
            {
                // まだチェック先のGameObjectの参照を保持してない場合
                if (_TargetCheckGameObject == null)
                {
                    GameManager.getGameObject(_TargetGameObject, ref _TargetGameObjectObj);
                    if (_TargetGameObjectObj == null)
                    {
                        // A null result from the ID or name lookup falls through to the player; if
                        // no player exists yet, both stay null and the next frame retries.
                        if (GameManager.getCharacter(_TargetGameObjectID, _TargetGameObjectName, ref _TargetGameObjectObj) == null)
                        {
                            // 指定が見つからなければプレイヤーを対象にする
                            _TargetGameObjectObj = GameManager.getPlayer();
                        }
                    }

                    if (_TargetGameObjectObj != null)
                    {
                        // チェックするGameObjectの参照を保持
                        _TargetCheckGameObject = _TargetGameObjectObj;
                    }
                }
            }
        }

        /// <summary>
        /// The update and draw flags are copied into the save data before the pause check, so they
        /// stay current even while paused.
        /// </summary>
        public override void lateUpdate()
        {
            TriggerActionAreaHitSaveData.IsUpdate = GameManager.getUpdateSelf(GameObject);
            TriggerActionAreaHitSaveData.IsDraw = GameObject.DrawSelf;

            if (SingletonBehavior<GameManager>.Instance.IsPause)
            {
                // ポーズ中は何もしない
                return;
            }

            // GameObjectをチェックする場合での参照先の設定
            setTargetCheckGameObject();

            // 対象がエリアにいるか
            bool isInArea = false;

            // GameObjectをチェックするかどうか
            if (_IsCheckGameObject)
            {
                // GameObjectをチェックする場合
                isInArea = isInAreaGameObject();
            }

            // エリアに入った時
            bool isAreaIn = _IsInArea ? false : isInArea;
            // エリアから出た時
            bool isAreaOut = _IsInArea ? !isInArea : false;

            // Only a change triggers work: outside then inside is an entry, inside then outside is
            // an exit, and an unchanged state does nothing.
            if (isAreaIn || isAreaOut)
            {
                onAreaInOut(isInArea);
            }
        }

        /// <summary>
        /// Reads UpdateSelf directly, where lateUpdate asks GameManager for it.
        /// </summary>
        public virtual void setActiveMessage()
        {
            TriggerActionAreaHitSaveData.IsUpdate = GameObject.UpdateSelf;
            TriggerActionAreaHitSaveData.IsDraw = GameObject.DrawSelf;
        }

        /// <summary>
        /// 対象がエリアにいるかどうか
        /// </summary>
        private bool isInAreaGameObject()
        {
            // 対象を見つけていない場合はエリア外とする
            if (_TargetCheckGameObject == null)
            {
                // A missing target counts as outside, so if it is lost while inside, the out
                // action fires.
                return false;
            }

            // エリアヒットマネージャーに問い合わせて対象がエリアにいるかどうか
            return SingletonBehavior<AreaHitManager>.Instance.isStayAreaHitObj(_TargetCheckGameObject, _AreaHit);
        }

        /// <summary>
        /// エリアに入ったり出たりした時の処理
        /// </summary>
        private void onAreaInOut(bool isIn)
        {
            // Must come before actionExec, whose IAreaHitAction callbacks read _IsInArea to choose
            // between the in and out calls.
            _IsInArea = isIn;

            // 入った時
            if (isIn)
            {
                actionExec(_InActionParam);
                if (DirectControlFsm != null)
                {
                    DirectControlFsm.setExecute(true);
                }
            }
            else
            {
                // 出た時
                actionExec(_OutActionParam);
                if (DirectControlFsm != null)
                {
                    DirectControlFsm.setExecute(false);
                }
            }

            // ループ設定されていたら実行待機に戻す
            if (isIn)
            {
                // Entering re-arms the out param, and leaving re-arms the in param. With IsLoop on
                // the in param, entry runs it, exit re-arms it and the next entry runs it again;
                // without IsLoop it runs only on the first entry.
                if (_OutActionParam.IsLoop)
                {
                    _OutActionParam.IsDoneExec = false;
                }
            }
            else
            {
                if (_InActionParam.IsLoop)
                {
                    _InActionParam.IsDoneExec = false;
                }
            }
        }

        /// <summary>
        /// アクションの実行
        /// </summary>
        private void actionExec(ActionParam action)
        {
            // 未実行の場合
            if (action.IsDoneExec == false)
            {
                // Activateするオブジェクトの参照を保持していない場合
                if (action.ActivateObjectObj == null)
                {
                    // The direct reference is tried first and the container name second; a
                    // successful result stays cached in the param.
                    GameManager.getGameObject(action.ActivateObject, ref action.ActivateObjectObj);
                    if (action.ActivateObjectObj == null)
                    {
                        GameManager.getCharacter(null, action.ActivateObjContainer, ref action.ActivateObjectObj);
                    }
                }
                // ゲームオブジェクトのアクティベートをオンorオフする
                if (action.ActivateObjectObj != null) Util.setActive(action.ActivateObjectObj, action.ActivateObjectActivate);

                // Activateするフォルダ名が空じゃないなら
                if (action.ActivateFolderName != "")
                {
                    // The folder is searched by name on every run, so a folder that appears later
                    // is still found.
                    action.ActivateFolder = via.SceneManager.CurrentScene.findFolder(action.ActivateFolderName);
                    // フォルダをActivate/Deactivate
                    if (action.ActivateFolder != null)
                    {
                        if (action.ActivateFolderActivate)
                        {
                            SingletonBehavior<GameManager>.Instance.activateFolder(action.ActivateFolder);
                        }
                        else
                        {
                            SingletonBehavior<GameManager>.Instance.deactivateFolder(action.ActivateFolder, true);
                        }
                    }
                }

                // FSM参照を持っていない場合
                if (action.FsmTargetObjObj == null)
                {
                    GameManager.getGameObject(action.FsmTargetObj, ref action.FsmTargetObjObj);
                    if (action.FsmTargetObjObj == null)
                    {
                        GameManager.getCharacter(null, action.FsmTargetObjContainer, ref action.FsmTargetObjObj);
                    }
                }
                if (action.FsmTargetObjObj != null)
                {
                    // FSMコンポーネント
                    var fsm = action.FsmTargetObjObj.getSameComponent<Fsm>();
                    if (fsm != null)
                    {
                        // Both the in and the out param start their Fsm; neither path stops it.
                        fsm.setExecute(true);
                    }
                }

                // The callbacks run only when this param has not run yet, so a done, non-looping
                // param also skips them.
                _AreaHitActions.ForEach(triggerAction => { if (_IsInArea) triggerAction.actionInAreaHit(_TargetGameObjectObj); else triggerAction.actionOutAreaHit(_TargetGameObjectObj); });

                action.IsDoneExec = true;
            }
        }

        #region セーブ＆ロード処理

        /// <summary>
        /// TriggerActionAreaHit セーブデータクラス
        /// </summary>
        [Serializable]
        public class TriggerActionAreaHitSaveDataClass : ICloneable
        {
            /// <summary>
            /// Copied from the component's InstanceGuid field when save data is requested.
            /// </summary>
            public Guid SaveGUID;

            // GameManagerで管理するもの
            public string FolderName = "";

            // 他のBehaviorで管理するもの
            public bool IsUpdate = true;
            public bool IsDraw = true;

            // SaveDataManagerで個々のオブジェクトから適時取得するもの
            public bool In_IsDoneExec;
            public bool Out_IsDoneExec;

            /// <summary>
            /// A shallow copy is enough, since every field is a value type or a string.
            /// </summary>
            public TriggerActionAreaHitSaveDataClass Clone()
            {
                return (TriggerActionAreaHitSaveDataClass)MemberwiseClone();
            }

            object ICloneable.Clone()
            {
                return Clone();
            }
        }

        /// <summary>
        /// 書き込み用のTriggerActionAreaHitセーブデータ取得
        /// </summary>
        public virtual TriggerActionAreaHitSaveDataClass getTriggerActionAreaHitSaveData()
        {
            // 書き込み用中間オブジェクトに入っていなければここで
            if (TriggerActionAreaHitSaveData == null) TriggerActionAreaHitSaveData = new TriggerActionAreaHitSaveDataClass();

            // GUID
            TriggerActionAreaHitSaveData.SaveGUID = SaveGUID;

            // GameManagerで管理するもの
            if (GameObject.Folder != null)
            {
                TriggerActionAreaHitSaveData.FolderName = GameObject.Folder.Path;
            }

            // SaveDataManagerで個々のオブジェクトから適時取得するもの
            TriggerActionAreaHitSaveData.In_IsDoneExec = _InActionParam.IsDoneExec;
            TriggerActionAreaHitSaveData.Out_IsDoneExec = _OutActionParam.IsDoneExec;

            // The same instance is returned on every call and changes with later calls; Clone
            // gives a detached copy.
            return TriggerActionAreaHitSaveData;
        }

        /// <summary>
        /// ロードしたTriggerActionAreaHitセーブデータ適用
        /// </summary>
        public virtual void setTriggerActionAreaHitSaveData(TriggerActionAreaHitSaveDataClass savedata)
        {
            // GUID は終わっているので何もしない

            // GameManagerで管理するもの
            GameManager.setUpdateSelf(GameObject, savedata.IsUpdate);
            // The stored flags are applied back to this GameObject, while the inside state itself
            // is not restored.
            GameObject.DrawSelf = savedata.IsDraw;

            // SaveDataManagerで個々のオブジェクトから適時取得するもの

            // ロードリセット設定なら
            if (_InActionParam.IsLoadReset)
            {
                // With IsLoadReset, the saved flag is ignored so the in action can fire again
                // after loading.
                _InActionParam.IsDoneExec = false;
            }
            else
            {
                _InActionParam.IsDoneExec = savedata.In_IsDoneExec;
            }

            // ロードリセット設定なら
            if (_OutActionParam.IsLoadReset)
            {
                _OutActionParam.IsDoneExec = false;
            }
            else
            {
                _OutActionParam.IsDoneExec = savedata.Out_IsDoneExec;
            }
        }

        #endregion
    }
}
