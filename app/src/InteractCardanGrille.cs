/*
 * Runs an item-use interaction as a per-frame state machine. setInteract starts it, and lateUpdate
 * advances NowState, with states waiting on the inventory menu, a Cancel press or the shared
 * KeyWait countdown. If an ItemSelectReaction on this object or its parent accepts the chosen
 * item, the main camera moves before the object and a card slides in. A message and guide icon
 * then stay up until Cancel, after which the card slides out and the camera eases back. A canceled
 * or refused item goes straight to NotSuccessExit. InteractClose undoes player, camera, menu and
 * light changes for both exits and ForcedTermination.
 */
using System;

namespace app {
    /// <summary>
    /// アイテムが必要でFsmに絡むインタラクト。
    /// 複雑。
    /// </summary>
    public class InteractCardanGrille : app.InteractObjectBase {
        /// <summary>
        /// Filled in doAwake from the children and this object itself. Each entry's IsInteract is
        /// set true in startInteract and false in InteractClose.
        /// </summary>
        private System.Collections.Generic.List<LightDetailSearch> LightDetailSearchList = new System.Collections.Generic.List<LightDetailSearch>();
        /// <summary>
        /// Prepared by WwiseInit in doStart and played once in startInteract.
        /// </summary>
        public InteractObjectBase.SePlayParam WwiseInteractSe = new InteractObjectBase.SePlayParam();

        /// <summary>
        /// Text shown by dispMessage once the card is in place, with Guid.Empty passed as the
        /// second text ID.
        /// </summary>
        [via.attribute.DescriptionAttribute("カルダングリル成功メッセージID")]
        [via.attribute.MessageIdAttribute]
        public System.Guid CardMessageID = System.Guid.Empty;

        private float DispGetWait = 3f;

        /// <summary>
        /// The success path goes Init, MainMove, SuccessInit, SuccessCameraMove, SuccessCardIn,
        /// SuccessWait, SuccessEnd, Close, Exit. A failed selection goes from MainMove to
        /// NotSuccessExit. NotStart is only the initial value, since startInteract always resets to
        /// Init.
        /// </summary>
        public enum CardanState {
            NotStart = 0,
            Init = 1,
            MainMove = 2,
            SuccessInit = 3,
            SuccessCameraMove = 4,
            SuccessCardIn = 5,
            SuccessWait = 6,
            SuccessEnd = 7,
            NotSuccess = 8,
            Close = 9,
            Exit = 10,
            NotSuccessExit = 11,
        }
        private InteractCardanGrille.CardanState NowState = InteractCardanGrille.CardanState.NotStart;

        /// <summary>
        /// Set true in mainMove when the selected item is accepted, and reset to false in doAwake
        /// and startInteract.
        /// </summary>
        [via.attribute.HideAttribute]
        public bool ReturnSuccess = false;

        /// <summary>
        /// Becomes true when the card reaches its end position and again when the interaction
        /// closes. It is reset to false at start.
        /// </summary>
        [via.attribute.HideAttribute]
        public bool IsReturn = false;

        //プレイヤー視点ON/OFF
        private bool PlayerCameraEnabledBack = true;
        //プレイヤー左右回転ON/OFF
        private bool PlayerUpperVerticalEnabledBack = true;

        //カメラ移動初期化
        public via.vec3 CameraPosInit = new via.vec3(0.0f, 0.0f, 0.7f);
        //VR時のカメラ移動初期化
        public via.vec3 VrCameraPosInit = new via.vec3(0.0f, 0.0f, 0.7f);

        /// <summary>
        /// Roll, pitch and yaw in degrees, converted with deg2rad and composed with the search
        /// object's world rotation. With the zero default, the camera takes the object's rotation
        /// unchanged.
        /// </summary>
        public via.vec3 CameraAngleInit = new via.vec3();

        /// <summary>
        /// Camera pose captured in SuccessInit and eased back to in Exit. It only holds a value
        /// once SuccessInit has run.
        /// </summary>
        private via.vec3 _BackupCameraPos;
        private via.Quaternion _BackupCameraRot;
        /// <summary>
        /// True while the guide icon from dispGuideIcon is open, so SuccessWait, Close and
        /// InteractClose close it at most once.
        /// </summary>
        private bool IsOpenUI = false;
        private WwiseContainerApp MyWwiseContainerApp;

        /// <summary>
        /// Opened in Init. mainMove polls it and sets it to null once the menu has closed, so the
        /// result is handled only once.
        /// </summary>
        private MenuHandle _InventoryMenuHandle;
        /// <summary>
        /// Filled through the out parameter of openSelectItemMenu and read by selectedProcess after
        /// the menu closes.
        /// </summary>
        private InventoryMenu.SelectItemResult _ItemSelectResult;

        /// <summary>
        /// Local positions for CardItemObjObj. The card appears at the start offset, eases toward
        /// the end offset in SuccessCardIn and back toward the start in SuccessEnd.
        /// </summary>
        public via.vec3 CardPosOffsetStart = new via.vec3(0.0f, -0.5f, 0.5f);
        public via.vec3 CardPosOffsetEnd = new via.vec3(0.0f, 0.0f, 0.01f);
        public via.GameObjectRef CardItemObj;

        /// <summary>
        /// Resolved from CardItemObj in doStart. It may stay null, which the card animation steps
        /// check for.
        /// </summary>
        private via.GameObject CardItemObjObj;

        /// <summary>
        /// Set in SuccessInit once the camera and player controls are taken over. InteractClose
        /// restores them only when it is true, so the failed path leaves the player untouched.
        /// </summary>
        private bool IsCameraChange;

        /// <summary>
        /// Gathers LightDetailSearch components from the children and from this object itself. It
        /// also caches the Wwise container and clears the result flags before the base awake runs.
        /// </summary>
        protected override void doAwake() {
            _InteractCategory = InteractObjectBase.Category.ManualInteract;
            _InteractType = InteractObjectBase.Type.ManualCardan;
            _SearchObject = GameObject;
            MyWwiseContainerApp = _SearchObject.getComponent<WwiseContainerApp>();
            app.Util.getComponentsInChildren<LightDetailSearch>(_SearchObject, LightDetailSearchList);
            LightDetailSearch lds = _SearchObject.getComponent<LightDetailSearch>();
            if (lds != null) {
                LightDetailSearchList.Add(lds);
            }
            //リセット
            ReturnSuccess = false;
            IsReturn = false;
            IsDispTargetKeyHelp = true;
            base.doAwake();
        }

        /// <summary>
        /// Ignored while IsDetailSearch is set, so a second request during a running interaction
        /// does not restart it.
        /// </summary>
        public override void setInteract(via.GameObject userObject) {
            if (!IsDetailSearch) {
                _UserObject = userObject;
                startInteract(_UserObject);
            }
        }

        /// <summary>
        /// 操作開始
        /// </summary>
        private void startInteract(via.GameObject userObject) {
            // Clears the result flags and IsCameraChange so a repeat run starts clean, and so
            // InteractClose won't restore controls that were never taken.
            IsReturn = false;
            ReturnSuccess = false;
            NowState = CardanState.Init;
            _MainCamera = app.SingletonBehavior<app.CameraManager>.Instance.mainCamera;
            _MainCameraObj = _MainCamera.GameObject;
            IsCameraChange = false;
            if (LightDetailSearchList.Count > 0) {
                foreach (var lds in LightDetailSearchList) {
                    lds.IsInteract = true;
                }
            }
            IsDetailSearch = true;
            // Registers this object as the current interaction in the static InteractManager
            // fields. Both exit states clear them again.
            InteractManager.IsNowInteract = true;
            InteractManager.NowInteractObject = this;
            WwisePlaySE(WwiseInteractSe);
            successInteract();
            FsmExecute();
            // Opens the detail-search GUI in State.Nothing and stores its handle on the
            // InteractManager instance. dispMessage later switches it to ExpOnly, and closeMessage
            // or InteractClose closes it.
            app.SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle = app.SingletonBehavior<app.MenuManager>.Instance.openDetailSearchGUI(DetailSearchGUI.State.Nothing);
            // KeyWait is the countdown every timed state checks. lateUpdate subtracts
            // ElapsedSecond from it after the switch each frame.
            KeyWait = 0.5f;
        }

        /// <summary>
        /// ガイドアイコンを表示
        /// </summary>
        private void dispGuideIcon() {
            // Opens a guide icon by ID and records that it is open in IsOpenUI.
            app.GuideIcon.SettingData settingData = new app.GuideIcon.SettingData();
            settingData.GuideID = "guide3";
            app.SingletonBehavior<app.MenuManager>.Instance.openGuideIcon(settingData, "");
            IsOpenUI = true;
        }

        /// <summary>
        /// 遅延更新
        /// </summary>
        public override void lateUpdate() {
            // The state machine only advances while an interaction is running, but the timers
            // below count down every frame regardless.
            if (IsDetailSearch) {
                switch (NowState) {
                    //初期化
                    case CardanState.Init:
                        // The selection result arrives later through _ItemSelectResult. This state
                        // lasts one frame before handing over to MainMove.
                        _InventoryMenuHandle = SingletonBehavior<MenuManager>.Instance.openSelectItemMenu(out _ItemSelectResult, false);
                        NowState = CardanState.MainMove;
                        break;
                    case CardanState.MainMove:
                        mainMove();
                        break;
                    case CardanState.SuccessInit:
                        {
                            // Tells InteractClose that the player and camera must be restored.
                            IsCameraChange = true;
                            //カメラ初期値保存
                            _BackupCameraPos = _MainCameraObj.Transform.Position;
                            _BackupCameraRot = _MainCameraObj.Transform.Rotation;

                            //プレイヤーの操作を無効化
                            app.SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
                            app.SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);
                            // プレイヤーの視点操作を無効化
                            via.GameObject player = GameManager.getPlayer();
                            PlayerCamera playerCameraCmp = player.getComponent<PlayerCamera>();
                            if (playerCameraCmp != null) {
                                // The previous Enabled values are saved so InteractClose puts back
                                // whatever the components had. Hiding the player with DrawSelf
                                // false is undone there as well.
                                PlayerCameraEnabledBack = playerCameraCmp.Enabled;
                                playerCameraCmp.Enabled = false;
                                player.DrawSelf = false;
                                //左右操作を無効化
                                var cmp = player.getComponent<PlayerUpperVerticalRotate>();
                                PlayerUpperVerticalEnabledBack = cmp.Enabled;
                                cmp.Enabled = false;
                            }
                            // VR時追加命令
                            if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                                //Vrフェードイン演出開始
                                app.SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractCardanPuzzle");
                                // Paired with vrEndCameraOverride in InteractClose. While it is
                                // active, the camera states push each pose through
                                // vrUpdateCameraPosition and vrUpdateCameraRotation.
                                vrStartCameraOverride();
                            }
                        }
                        // KeyWait is not reset here, so the 0.5 s set in mainMove also times the
                        // camera move that follows.
                        NowState = CardanState.SuccessCameraMove;
                        break;
                    case CardanState.SuccessCameraMove:
                        {
                            //視点補間移動
                            via.mat4 rotMat = _SearchObject.Transform.WorldMatrix;
                            // CameraPosInit is an offset in the search object's local space,
                            // transformed by its world matrix. With unit scale, (0, 0, 0.7) lands
                            // 0.7 along the object's local z axis. VrCameraPosInit replaces it in
                            // stereo mode.
                            via.vec3 cameraPosTarget = via.vector.transformCoord(CameraPosInit, rotMat);
                            if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                                cameraPosTarget = via.vector.transformCoord(VrCameraPosInit, rotMat);
                            }
                            // Blends the current position with the target at weight 0.85 every
                            // frame so the camera eases in. The exact pose is set once KeyWait
                            // runs out.
                            _MainCameraObj.Transform.Position = via.vector.lerp(cameraPosTarget, _MainCameraObj.Transform.Position, 0.85f);

                            //回転
                            via.mat4 rotMat2 = _SearchObject.Transform.WorldMatrix;
                            via.Quaternion rot = via.quaternion.makeRotationRollPitchYaw(app.MathEx.deg2rad(CameraAngleInit));
                            rot = via.quaternion.mul(rot, via.matrix.rotateQuaternion(rotMat2));
                            _MainCameraObj.Transform.Rotation = via.quaternion.lerp(rot, _MainCameraObj.Transform.Rotation, 0.85f);

                            // After about 0.5 s, roughly 30 frames at 60 fps, the camera snaps to
                            // the target and the card appears at its start offset. A new 0.5 s
                            // wait then begins for the slide-in.
                            if (KeyWait <= 0) {
                                _MainCameraObj.Transform.Position = cameraPosTarget;
                                _MainCameraObj.Transform.Rotation = rot;
                                if (CardItemObjObj != null) {
                                    app.Util.setActive(CardItemObjObj, true);
                                    CardItemObjObj.Transform.LocalPosition = CardPosOffsetStart;
                                }
                                KeyWait = 0.5f;
                                NowState = CardanState.SuccessCardIn;

                                //Vrフェードイン演出終了
                                if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                                    app.SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractCardanPuzzle");
                                }
                            }

                            // In VR the blended pose is pushed to the override every frame,
                            // including the frame it snaps.
                            if(app.vr.VrManager.IsStereoModeWithInstanceCheck)
                            {
                                vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
                                vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
                            }
                        }
                        break;
                    case CardanState.SuccessCardIn:
                        if (CardItemObjObj != null) {
                            // The card eases toward CardPosOffsetEnd each frame and is placed
                            // exactly there when the wait ends.
                            CardItemObjObj.Transform.LocalPosition = via.vector.lerp(CardPosOffsetEnd, CardItemObjObj.Transform.LocalPosition, 0.85f);
                        }
                        if (KeyWait <= 0) {
                            // Shows the message, then opens the guide icon. SuccessWait has no
                            // time limit and waits only for Cancel.
                            dispMessage();
                            if (CardItemObjObj != null) {
                                CardItemObjObj.Transform.LocalPosition = CardPosOffsetEnd;
                            }
                            dispGuideIcon();
                            IsReturn = true;
                            NowState = CardanState.SuccessWait;
                        }
                        break;
                    case CardanState.SuccessWait:
                        // On the UI Cancel command, closes the message window and the guide icon
                        // and starts the 0.5 s slide-out.
                        if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true)) {
                            closeMessage();
                            if (IsOpenUI) {
                                SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
                                IsOpenUI = false;
                            }
                            NowState = CardanState.SuccessEnd;
                            KeyWait = 0.5f;
                        }
                        break;
                    case CardanState.SuccessEnd:
                        if (CardItemObjObj != null) {
                            // The card eases back toward CardPosOffsetStart and is deactivated
                            // when the wait ends.
                            CardItemObjObj.Transform.LocalPosition = via.vector.lerp(CardPosOffsetStart, CardItemObjObj.Transform.LocalPosition, 0.85f);
                        }
                        if (KeyWait <= 0) {
                            // Cardを消去
                            app.Util.setActive(CardItemObjObj, false);
                            NowState = CardanState.Close;
                        }
                        break;
                    case CardanState.NotSuccess:
                        if (KeyWait <= 0) {
                            NowState = CardanState.NotSuccessExit;
                        }
                        break;

                    case CardanState.Close:
                        if (IsOpenUI) {
                            SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
                            IsOpenUI = false;
                        }
                        // Starts the final 0.5 s wait. In VR it also starts a fade that
                        // InteractClose ends.
                        KeyWait = 0.5f;
                        NowState = CardanState.Exit;
                        if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                            //Vrフェードアウト演出開始
                            app.SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractCardanPuzzle");
                        }
                        break;

                    case CardanState.Exit:
                        // Eases back toward the pose saved in SuccessInit. Unlike
                        // SuccessCameraMove, there is no final snap to the saved pose before
                        // control returns.
                        _MainCameraObj.Transform.Position = via.vector.lerp(_BackupCameraPos, _MainCameraObj.Transform.Position, 0.85f);
                        _MainCameraObj.Transform.Rotation = via.quaternion.lerp(_BackupCameraRot, _MainCameraObj.Transform.Rotation, 0.85f);
                        if (KeyWait <= 0) {
                            // InteractClose must run while IsDetailSearch is still true, because
                            // it does nothing otherwise. Clearing the flag first would skip
                            // restoring the player and camera.
                            InteractClose();
                            IsReturn = true;
                            IsDetailSearch = false;
                            InteractManager.IsNowInteract = false;
                            InteractManager.NowInteractObject = null;
                            InteractManager.KeyWait = 1;
                        }
                        if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                            vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
                            vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
                        }
                        break;
                    case CardanState.NotSuccessExit:
                        // Failure path, finished in a single frame with no camera work.
                        // IsCameraChange is still false here, so InteractClose leaves the player
                        // controls alone.
                        InteractClose();
                        IsReturn = true;
                        IsDetailSearch = false;
                        InteractManager.IsNowInteract = false;
                        InteractManager.NowInteractObject = null;
                        InteractManager.KeyWait = 1;
                        break;
                }
            }

            // Counts down in seconds and may go slightly below zero, which the <= 0 checks accept.
            // With ElapsedSecond near 0.0167 at 60 fps, a 0.5 s wait lasts about 30 frames.
            if (KeyWait > 0) {
                KeyWait -= via.Application.ElapsedSecond;
            }
            if (DispGetWait > 0) {
                DispGetWait -= via.Application.ElapsedSecond;
            }
            base.lateUpdate();
        }

        /// <summary>
        /// Waits for the item menu to close, then decides once. An accepted item sets ReturnSuccess
        /// and a 0.5 s wait before SuccessInit, while a canceled or refused item goes to
        /// NotSuccessExit.
        /// </summary>
        public void mainMove() {
            if (IsDetailSearch) {
                if (_InventoryMenuHandle != null) {
                    if (_InventoryMenuHandle.isClosed()) {
                        _InventoryMenuHandle = null;
                        if (selectedProcess()) {
                            ReturnSuccess = true;
                            KeyWait = 0.5f;
                            NowState = CardanState.SuccessInit;
                        }
                        else {
                            NowState = CardanState.NotSuccessExit;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// アイテム選択時の処理を実行
        /// </summary>
        private bool selectedProcess() {
            // Canceling the menu counts as failure without looking for a reaction component.
            if (_ItemSelectResult.IsCanceled) {
                return false;
            }

            // Without an ItemSelectReaction the selection fails and an error line is logged.
            ItemSelectReaction itemReaction = getItemSelectReaction(GameObject);
            if (itemReaction == null) {
                via.debug.errorLine("FSM InventoryItemSelect:設定されているGameObjectにItemSelectReactionビヘイビアが見つかりませんでした。正常にアイテム選択が動作しません。");
                return false;
            }

            // IsCanceled is already false at this point, so itemID is the selected item's data ID.
            // Only Result.Success from tryUseItem counts as accepted.
            string itemID = _ItemSelectResult.IsCanceled ? string.Empty : _ItemSelectResult.SelectedItemDataID;
            var reactionResult = itemReaction.tryUseItem(itemID);

            return reactionResult == app.ItemSelectReaction.Result.Success;
        }

        /// <summary>
        /// オブジェクトからItemSelectReactionビヘイビアを探して取得
        /// </summary>
        private app.ItemSelectReaction getItemSelectReaction(via.GameObject gobj) {
            // Searches this object and then its direct parent only, so a component further up the
            // hierarchy is not found.
            app.ItemSelectReaction itemReaction = gobj.getComponent<app.ItemSelectReaction>();
            if (itemReaction != null) {
                return itemReaction;
            }

            via.Transform parentTransform = gobj.Transform.Parent;
            via.GameObject pararentGobj = parentTransform != null ? parentTransform.GameObject : null;
            if (pararentGobj != null) {
                itemReaction = pararentGobj.getComponent<app.ItemSelectReaction>();
                if (itemReaction != null) {
                    return itemReaction;
                }
            }
            return null;
        }

        private void dispMessage() {
            System.Guid id = System.Guid.Empty;
            id = CardMessageID;
            // No message is shown if the detail-search handle is null or already closed.
            if (SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle == null) {
                return;
            }

            if (SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.isClose()) {
                return;
            }

            DetailSearchGUI dsGui = SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.getMenu<DetailSearchGUI>();
            if (dsGui) {

                checkAndCallNarrativeSound(app.InteractObjectBase.NarrativeSoundType.Message);

                DetailSearchGUI.State state = app.DetailSearchGUI.State.ExpOnly;
                // The GUI state is changed only when it differs from ExpOnly, then the message
                // text is set.
                if (state != dsGui.NowState) {
                    dsGui.setState(state);
                }

                dsGui.setText(id, System.Guid.Empty);
            }
        }

        private void closeMessage() {
            if (SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle != null) {
                if (SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.isClose()) {
                    return;
                }

                // Setting the shared handle to null after requestClose lets InteractClose and
                // dispMessage see that no window is open.
                SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.requestClose();
                SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle = null;
            }
        }

        /// <summary>
        /// Triggerを使用してSEを再生
        /// </summary>
        private void triggerSE(string triggerIdName) {
            if (triggerIdName != "" && MyWwiseContainerApp != null) {
                MyWwiseContainerApp.trigger(triggerIdName);
            }
        }

        /// <summary>
        /// Prepares the interaction sound and resolves the card reference into CardItemObjObj after
        /// the base start.
        /// </summary>
        protected override void doStart() {
            base.doStart();
            WwiseInit(WwiseInteractSe);
            app.GameManager.getGameObject(CardItemObj, ref CardItemObjObj);
        }

        /// <summary>
        /// インタラクト終了
        /// </summary>
        protected void InteractClose() {
            // Cleared on every call, even when no interaction is running.
            InventoryMenu.ItemSelectingFlag = false;
            // All other cleanup happens only while an interaction is running, so a call after it
            // has ended does nothing more.
            if (IsDetailSearch)
            {
                IsReturn = true;
                // Restores the saved Enabled values and draws the player again, but only if
                // SuccessInit took control.
                if (IsCameraChange)
                {
                    //プレイヤーの操作を有効に戻す
                    if (_MainCameraObj != null){
                        SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Interact);
                        SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
                    }
                    var player = GameManager.getPlayer();
                    var playerCameraCmp = player.getComponent<PlayerCamera>();
                    if (playerCameraCmp != null) {
                        playerCameraCmp.Enabled = PlayerCameraEnabledBack;
                        player.DrawSelf = true;
                        //左右操作を有効に戻す
                        var cmp = player.getComponent<PlayerUpperVerticalRotate>();
                        cmp.Enabled = PlayerUpperVerticalEnabledBack;
                    }
                    if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
                        app.SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractCardanPuzzle");
                        vrEndCameraOverride();
                    }
                    IsCameraChange = false;
                }

                // Closes the detail-search window if closeMessage has not already done so.
                if (SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle != null) {
                    if (!SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.isClose()) {
                        SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle.requestClose();
                        SingletonBehavior<InteractManager>.Instance.DetailSearchMenuHandle = null;
                    }
                }

                // Releases the LightDetailSearch flags set in startInteract.
                if (LightDetailSearchList.Count > 0) {
                    foreach (var lds in LightDetailSearchList) {
                        lds.IsInteract = false;
                    }
                }

                app.Util.setActive(CardItemObjObj, false);
                if (IsOpenUI) {
                    SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
                    IsOpenUI = false;
                }
            }
        }

        /// <summary>
        /// 強制終了
        /// </summary>
        public override void ForcedTermination() {
            // Runs the same cleanup as a normal exit before the base termination.
            InteractClose();
            base.ForcedTermination();
        }
    }
}/////////////// end of file
