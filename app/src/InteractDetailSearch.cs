/*
 * Runs a close-up inspection of an object: it takes over the player's camera and movement,
 * remembers where the object was, and keeps it floating in front of the camera while the sticks
 * turn it. startInteract sets up a session by backing up transforms, adjusting the camera view
 * scale and mesh render flags, resolving nested interact targets and opening one of four UI modes.
 * While IsDetailSearch holds, lateUpdate positions and rotates the object, drives depth of field,
 * evaluates search events and decides when to close. InteractClose undoes what startInteract
 * changed. A search event becomes active when a chosen model axis faces the camera within a
 * margin, and it can then run an FSM, show a prompt, open a file message or hand control to a
 * nested interact.
 */
using System;
using System.Collections.Generic;
using via.attribute;
using via;
using via.movie;
using via.render;
using app.vr;

namespace app
{
    public class InteractDetailSearch : InteractObjectBase
    {
        [Hide]
        public float RotateSpeed = 2f;
        /// <summary>
        /// Camera-space offset at which the object floats outside VR. Its y component is zeroed
        /// when a session starts, so only x and z take effect.
        /// </summary>
        public vec3 PositionOffset = new vec3(0, 1.2f, -1f);
        /// <summary>
        /// In stereo mode this is added to VrSettings.Instance.DetailSearchOffset, and that sum
        /// replaces PositionOffset entirely.
        /// </summary>
        public vec3 VrPositionOffset = vec3.Zero;

        /// <summary>
        /// The object's world position and rotation at session start, written back by
        /// InteractClose.
        /// </summary>
        private vec3 _BackupPos = new vec3();
        private Quaternion _BackupRot = new Quaternion();
        /// <summary>
        /// Local rotation of _RotJoint at session start, restored on close because free rotation
        /// can change it.
        /// </summary>
        private Quaternion _BackupJointRot = new Quaternion();
        /// <summary>
        /// Filled from the search object and its children at start; render flags set on these
        /// meshes are reverted in InteractClose.
        /// </summary>
        private List<Mesh> MeshList = new List<Mesh>();

        /// <summary>
        /// When true, the object is turned to the camera's rotation combined with InitRotation at
        /// start. InitRotation is in degrees and is also used every frame in VR and in item-get
        /// mode.
        /// </summary>
        public bool EnableInitRotation = false;
        public vec3 InitRotation = new vec3(0, 0, 0);

        [Description("アイテム名のメッセージを表示するだけ")]
        public bool IsItemNameMessageOnly = false;

        [Description("アイテム名のメッセージID")]
        [MessageId]
        public Guid ItemNameMessageID = Guid.Empty;

        [DisplayName("OldMessageID")]
        public Guid MessageID = Guid.Empty;

        [Description("ファイル表示用メッセージID")]
        [MessageId]
        public Guid FileMessageID = Guid.Empty;

        /// <summary>
        /// Countdown in seconds. Item-get mode sets it to 3.2, and once it reaches zero the session
        /// closes.
        /// </summary>
        private float DispGetWait = 3f;

        private Guid SubFileMessageID = Guid.Empty;

        [Description("特定の角度を見た時のイベント")]
        [DataMember]
        private List<SearchEventParam> _SearchEvent = new List<SearchEventParam>();
        /// <summary>
        /// The event whose axis faces the camera this frame, recomputed by updateRotEvent and null
        /// when none qualifies.
        /// </summary>
        private SearchEventParam _ActiveSearchEvent = null;

        /// <summary>
        /// Record which key-help setting is on screen, so the prompt opens once instead of every
        /// frame and reopens only when the setting changes.
        /// </summary>
        private bool IsNowDispKeyHelp = false;
        private KeyHelpPlayable.SettingData IsNowDispKeyHelpType = null;

        public InteractObjectBase.SePlayParam WwiseInteractSe = new InteractObjectBase.SePlayParam();

        /// <summary>
        /// Smoothed world position of the object. It starts at the original position, so the object
        /// glides from where it was rather than jumping.
        /// </summary>
        private vec3 _BackupPos2 = new vec3();

        /// <summary>
        /// Selects item-get mode, where the object stays camera-aligned and closes on button or
        /// timer, unless the session was forced.
        /// </summary>
        public bool IsItemGet = false;
        /// <summary>
        /// The offset actually used this session, chosen from PositionOffset or the VR settings at
        /// start.
        /// </summary>
        private vec3 _NowOffset = new vec3();

        [Description("カメラのViewScaleを変更(描画優先がおかしい場合以外は0.0にしてください)")]
        [Slider(0f, 1f)]
        public float ViewScale = 0f;
        /// <summary>
        /// The camera's view scale saved at start. It is restored only when nonzero, so a saved
        /// value of 0 is not written back.
        /// </summary>
        private float _BackupViewScale = 0f;

        /// <summary>
        /// The last focus distance computed, reused as the starting point of the depth-of-field
        /// fade-out on close.
        /// </summary>
        private float DoFFocusDistance = 1f;

        /// <summary>
        /// Multiplier applied to the camera-to-object distance for focus. It defaults to 0.35 and
        /// is otherwise taken from ViewScale or the camera's current scale.
        /// </summary>
        private float DofMultipleParam = 0.35f;

        /// <summary>
        /// The first joint with the looked-up name found among the meshes. When present,
        /// positioning and stick rotation pivot around it instead of the object's origin.
        /// </summary>
        private Joint _RotJoint = null;

        /// <summary>プレイヤー状態取得変数</summary>
        private PlayerStatus PlStatus = null;

        private InteractObjectBase SubInteractComp = null;
        /// <summary>
        /// Set when a PauseWaitInteract sub-interact starts; while true, lateUpdate returns early
        /// and does no positioning, closing or timer countdown. Only startInteract clears it.
        /// </summary>
        private bool SubInteractPause = false;

        /// <summary>
        /// Marks a session started through forceDetailSearch, which skips the sound, inventory
        /// insertion and the item-get path.
        /// </summary>
        private bool ForceDetailSearch = false;

        private bool IsFileMode = false;

        /// <summary>
        /// True while a search event's file menu is open; lateUpdate then only watches that menu
        /// and the message panel.
        /// </summary>
        private bool IsSubFileDisp = false;

        private MenuHandle SubFileMessageMenuHandle = null;

        /// <summary>
        /// Accumulated stick rotation in VR, reset to identity at each start.
        /// </summary>
        private Quaternion VrStickRotation = Quaternion.Identity;

        /// <summary>
        /// Kept so that openGuideIcon(null) can reopen the last guide shown.
        /// </summary>
        private GuideIcon.SettingData GuideIconSetting = null;

        private DOFController DofControllerCompo = null;

        /// <summary>
        /// VR target position, computed once per session from the camera at the first positioned
        /// frame.
        /// </summary>
        private vec3 VrCurrentOffset = vec3.Zero;

        private bool IsOffsetInit = false;

        /// <summary>
        /// Camera world matrix captured at VR start; the object's base orientation in VR derives
        /// from it.
        /// </summary>
        private mat4 VrInitMat = mat4.Identity;

        /// <summary>
        /// Model-space axis of the search object that is compared against the camera direction.
        /// </summary>
        private enum SearchEventRotAxis
        {
            X,
            Y,
            Z,
        }

        /// <summary>
        /// Plus flips the dot product, so the axis pointing the opposite way is the one that must
        /// face the camera.
        /// </summary>
        private enum SearchEventRotAxisSign
        {
            Plus,
            Minus,
        }

        /// <summary>
        /// What happens when a nested interact is triggered: EndInteract closes this session first,
        /// the NotEndInteract variants keep it running, and PauseWaitInteract freezes lateUpdate.
        /// NotEndInteract_RepeatFSM also leaves IsExecFSM unset, so the FSM runs again each time
        /// the event is entered.
        /// </summary>
        private enum SearchEventSubInteractType
        {
            EndInteract,
            NotEndInteract,
            PauseWaitInteract,
            NotEndInteract_RepeatFSM,
        }

        [Serializable]
        private class SearchEventParam
        {
            public bool IsEnable = false;

            [Description("判定する基準の軸（モデル座標系）")]
            public SearchEventRotAxis RotAxis = SearchEventRotAxis.X;

            [Description("判定する基準の軸のプラス、マイナス設定")]
            public SearchEventRotAxisSign RotAxisSign = SearchEventRotAxisSign.Minus;

            [Description("基準軸と符号から許容する角度。\n30の場合、基準軸がカメラの方をきっちり向いてる\n状態から30度の範囲で条件を満たす。")]
            public float MarginRotation = 30f;

            /// <summary>
            /// Set after the event's FSM has run once. Later entries into the event skip the FSM
            /// but still make it active.
            /// </summary>
            public bool IsExecFSM { get; set; }

            [Description("SEを再生する？")]
            public bool SEPlay;

            [Description("メッセージID")]
            [MessageId]
            public Guid MessageID = Guid.Empty;

            [Description("ファイル表示用メッセージID")]
            [MessageId]
            public Guid FileMessageID = Guid.Empty;

            [DataMember]
            public ObjectManager.SelectableContainerObjectName FsmObjContainer = new ObjectManager.SelectableContainerObjectName();
            [Description("実行するFSM")]
            public GameObjectRef FsmObj = new GameObjectRef();
            [Hide]
            public GameObject FsmObjObj = null;
            [Hide]
            public via.fsm.Fsm FsmTarget = null;

            [Hide]
            public bool IsSccessInteractButton = false;

            [Description("階層インタラクトするOBJ")]
            public GameObjectRef InteractObj;
            //内部情報のやり取りに使うGameObject
            [Hide]
            public GameObject InteractObjObj;
            /// <summary>
            /// Resolved at start from InteractObj or, failing that, from the first
            /// InteractObjectBase among its children.
            /// </summary>
            [Hide]
            public InteractObjectBase InteractObjComp;

            [Hide]
            public bool IsNowChangeMat = false;

            [Description("階層インタラクト起動時の挙動タイプ")]
            public SearchEventSubInteractType SubInteractType = SearchEventSubInteractType.EndInteract;
        }

        //被写界深度ボケ具合
        //カメラとオブジェクトのの距離 * DofMultipleParam

        protected override void doAwake()
        {
            
            if (InteractCategory != Category.ChangeInteract)
            {
                _InteractCategory = Category.ManualInteract;
            }
            _InteractType = Type.ManualDetailSearch;
            _SearchObject = this.GameObject;
            // With a parent present, the parent is the object that gets moved and rotated, so the
            // whole hierarchy is inspected together.
            if(this.GameObject.Transform.Parent != null)
            {
                _SearchObject = this.GameObject.Transform.Parent.GameObject;
            }

            // The Item is looked up on this object first and then on its parent, matching where
            // the search object may sit.
            ItemBase = this.GameObject.getComponent<Item>();
            if (ItemBase == null && this.GameObject.Transform.Parent != null)
            {
                via.GameObject parent = this.GameObject.Transform.Parent.GameObject;
                ItemBase = parent.getComponent<Item>();
            }
            base.doAwake();
        }

        /// <summary>
        /// Starts a session without the inventory slot check and marks it forced. It is ignored
        /// while a session is already running.
        /// </summary>
        public void forceDetailSearch(via.GameObject userObject)
        {
            if(IsDetailSearch == false)
            {
                ForceDetailSearch = true;
                _UserObject = userObject;
                startInteract(_UserObject);
            }
        }

        /// <summary>
        /// Normal entry point. When an Item is attached, the session starts only if
        /// InventoryManager reports a free slot; otherwise the call does nothing.
        /// </summary>
        public override void setInteract(via.GameObject userObject)
        {
            if (IsDetailSearch == false)
            {
                // Cleared on every normal start, since a previous forced session may have left it
                // set.
                ForceDetailSearch = false;
                _UserObject = userObject;
                if (ItemBase != null)
                {
                    if (InventoryManager.Instance.checkItemSlotIn(ItemBase))
                    {
                        startInteract(_UserObject);
                    }
                }
                else
                {
                    startInteract(_UserObject);
                }
            }
        }

        /// <summary>
        /// Sets up a session. The order matters: backups are taken before any transform changes,
        /// and cached sub-interact components are resolved before the UI and event logic use them.
        /// It ends by choosing exactly one UI mode.
        /// </summary>
        private void startInteract(via.GameObject userObject)
        {

            if (VrManager.IsStereoModeWithInstanceCheck == true)
            {
                var vrpad = PadManager.Instance.getPad(PadManager.PadNo.Pad1);
                // Resetting the pad orientation makes later getOrientation readings relative to
                // this moment. The camera matrix stored here anchors the VR orientation.
                vrpad.resetOrientation();
                VrStickRotation = Quaternion.Identity;
                IsOffsetInit = false;
                VrCurrentOffset = vec3.Zero;
                if (CameraManager.Instance.mainCamera != null)
                {
                    VrInitMat = CameraManager.Instance.mainCamera.GameObject.Transform.WorldMatrix;
                }

            }


            IsDetailSearch = true;

            //マネージャーに登録
            InteractManager.Instance.interactStart(this);
            InteractManager.Instance.setDetailSearchLight(true);

            SubInteractPause = false;
            SubInteractComp = null;

            //元々の位置を記憶
            _BackupPos = _SearchObject.Transform.Position;
            // Smoothing starts from the object's current place, so the first frames blend away
            // from it.
            _BackupPos2 = _BackupPos;
            _BackupRot = _SearchObject.Transform.Rotation;

            //カメラなどの処理
            _MainCamera = CameraManager.Instance.mainCamera;
            _MainCameraObj = _MainCamera.GameObject;
            //カメラ制御できないように
            PlStatus = userObject.getComponent<PlayerStatus>();
            // Camera and movement are locked on the Interact layer; InteractClose unlocks the same
            // layer.
            GameManager.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
            GameManager.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

            //DOF探査
            DofControllerCompo = _MainCameraObj.getComponent<DOFController>();
            DofMultipleParam = 0.35f;

            // The camera's scale is saved in both branches. A nonzero ViewScale field overrides
            // it, and otherwise the current camera scale becomes the DOF multiplier.
            _BackupViewScale = 0f;
            ViewScaling vscomp = _MainCameraObj.getComponent<ViewScaling>();
            if (vscomp != null)
            {
                if (ViewScale != 0f)
                {
                    _BackupViewScale = vscomp.ViewScale;
                    vscomp.ViewScale = ViewScale;
                    DofMultipleParam = ViewScale;
                }
                else
                {
                    _BackupViewScale = vscomp.ViewScale;
                    DofMultipleParam = vscomp.ViewScale;
                }
            }

            //ポストエフェクトのエッジ抽出を外す
            Util.getComponentsInGameObjectOrChildren<Mesh>(_SearchObject, MeshList);
            if (MeshList != null && MeshList.Count > 0)
            {
                foreach (var mesh in MeshList)
                {
                    if (IsItemNameMessageOnly == false)
                    {
                        mesh.IgnoreDepth = true;
                        if (ViewScale != 1f)
                        {
                            mesh.ViewSpaceScaling = true;
                        }
                        mesh.DrawShadowCast = false;
                    }
                    mesh.StreamingPriority = 0;
                    // Only the first matching joint across all meshes is kept, and its rotation is
                    // backed up for restoration.
                    if (_RotJoint == null)
                    {
                        _RotJoint = mesh.GameObject.Transform.getJointByName("_00");
                        if(_RotJoint != null)
                        {
                            _BackupJointRot = _RotJoint.Rotation;
                        }
                    }
                }
            }

            // Nested interact components are resolved once; entries that already have a component
            // are skipped.
            foreach(var inter in _SearchEvent)
            {
                if(inter != null && inter.IsEnable && inter.InteractObj.IsEmpty == false && inter.InteractObj.Target != null
                    && inter.InteractObjComp == null)
                {
                    inter.InteractObjObj = inter.InteractObj.Target;
                    inter.InteractObjComp = inter.InteractObjObj.getComponent<InteractObjectBase>();
                    if(inter.InteractObjComp == null)
                    {
                        var comps = Util.getComponentsInChildren<InteractObjectBase>(inter.InteractObjObj);
                        if (comps != null && comps.Length > 0)
                        {
                            inter.InteractObjComp = comps[0];
                        }
                    }

                }
            }
            {
                // Camera matrix at start, used for the initial rotation below.
                var cameraworld = _MainCameraObj.Transform.WorldMatrix;
            

            _NowOffset = PositionOffset;
            // Outside VR the vertical component is dropped. In stereo mode the offset comes from
            // the VR settings instead.
            _NowOffset.y = 0;
            if (VrManager.IsStereoModeWithInstanceCheck == true)
            {
                _NowOffset = VrSettings.Instance.DetailSearchOffset + VrPositionOffset;
            }

                
                // The initial rotation combines InitRotation (degrees, roll-pitch-yaw) with the
                // camera's rotation. It also applies to non-forced item-get sessions.
                if (EnableInitRotation == true || (IsItemGet && ForceDetailSearch == false))
                {
                    Quaternion offsetrot = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(InitRotation));
                    _SearchObject.Transform.Rotation = quaternion.mul(offsetrot, matrix.rotateQuaternion(cameraworld));
                }

                // Delay before close buttons are accepted, so the press that opened the session
                // does not close it at once. Item-get mode waits 0.1 s instead of 0.2 s.
                KeyWait = 0.2f;
                if(IsItemGet && ForceDetailSearch == false)
                {
                    KeyWait = 0.1f;
                }

                if(ForceDetailSearch == false)
                {
                    WwisePlaySE(WwiseInteractSe);
                }
                // The success and FSM hooks run before any mode-specific UI opens.
                successInteract();
                FsmExecute();

                // Direct inventory items close right away and go into the inventory; the early
                // return keeps any menu from opening.
                if(IsDirectInventryIn && ForceDetailSearch == false)
                {
                    ForcedTermination();
                    insertInventry(userObject);
                    return;
                }

                // Mode priority: item-name-only, then file message, then free rotation (not
                // item-get, or forced), and finally the item-get highlight.
                if (IsItemNameMessageOnly == true)
                {
                    openGuideIcon("guide3");

                    InteractManager.Instance.DetailSearchMenuHandle = MenuManager.Instance.openDetailSearchGUI(DetailSearchGUI.State.Nothing);
                    
                }
                else if(FileMessageID != Guid.Empty)
                {
                    IsFileMode = true;
                    openGuideIcon("guide25");
                    checkAndCallNarrativeSound(NarrativeSoundType.FileMessage);
                    InteractManager.Instance.DetailSearchMenuHandle = MenuManager.Instance.openFileOnlyMenu(FileMessageID);
                }
                else if (IsItemGet == false || ForceDetailSearch == true)
                {
                    // The guide shown depends on whether the item goes into the inventory after
                    // the session ends.
                    if (IsAfterInventryIn && ForceDetailSearch == false)
                    {
                        openGuideIcon("guide11");
                    }
                    else
                    {
                        openGuideIcon("guide10");
                    }
                    InteractManager.Instance.DetailSearchMenuHandle = MenuManager.Instance.openDetailSearchGUI(DetailSearchGUI.State.Nothing);
                }
                else
                {
                    // Falls back to a fixed ID when no Item is attached.
                    string id = "NoName";
                    if (ItemBase != null)
                    {
                        id = ItemBase.ItemDataID;
                    }
                    InteractManager.Instance.DetailSearchMenuHandle = MenuManager.Instance.openItemGetHighlightGUI(id);
                    MenuManager.Instance.Sound.trigger("SND_DF_ID_INVENTORY_HIGHLIGHTING");

                    // Item-get mode closes by itself once this 3.2 s countdown expires.
                    DispGetWait = 3.2f;
                }
            }
        }

        /// <summary>
        /// Per-frame driver. Several branches return early and skip the timer countdown and
        /// base.lateUpdate for that frame: an open sub-file menu, a paused sub-interact, the end of
        /// file mode, and a paused game during close.
        /// </summary>
        public override void lateUpdate()
        {
            
            //ここから更新処理
           
            if(IsDetailSearch == true)
            {
                // The ViewScale override is reapplied every frame, so other code changing the
                // camera scale does not take hold.
                if (ViewScale != 0f)
                {
                    ViewScaling vscomp = _MainCameraObj.getComponent<ViewScaling>();
                    if (vscomp != null)
                    {
                        vscomp.ViewScale = ViewScale;
                        DofMultipleParam = ViewScale;
                    }
                }
                if (DofControllerCompo != null)
                {
                    // Focus distance is the camera-to-object distance times the multiplier; for
                    // example, 0.8 m * 0.35 = 0.28.
                    DoFFocusDistance = MathEx.length(_MainCameraObj.Transform.Position - _SearchObject.Transform.Position) * DofMultipleParam;
                    var nowdof = new DOFController.DetailSearchControlData();
                    nowdof.Enabled = true;
                    nowdof.FocusDistance = DoFFocusDistance;
                    nowdof.IsFadeOut = false;
                    nowdof.FadeOutTimer = 0f;
                    DofControllerCompo.requestDetailSearchControl(nowdof);

                }

                // Damage or grapple clears the key delay, so the forced close further down can
                // happen in the same frame. Because | binds tighter than &&, both flags are
                // checked only when PlStatus exists.
                if (PlStatus != null && PlStatus.IsDamage | PlStatus.IsGrapple)
                {
                    KeyWait = 0f;
                }

                //さらに調べている時はそちらに任せる
                if (IsSubFileDisp == true)
                {
                    // When the sub-file menu closes, the last guide icon reopens through the null
                    // argument.
                    if(SubFileMessageMenuHandle == null || SubFileMessageMenuHandle.isClose() ==true)
                    {
                        IsSubFileDisp = false;
                        openGuideIcon(null);
                    }
                    updateDispMessage();
                    return;
                }
                if (SubInteractPause == true)
                {
                    return;
                }
                // Only free-rotation and item-get modes move the object.
                if(IsFileMode == false && IsItemNameMessageOnly == false)
                {
                    if (IsItemGet == false || ForceDetailSearch == true)
                    {
                        //カメラ向き基準にする
                        mat4 cameraworld = _MainCameraObj.Transform.WorldMatrix;
                        if (VrManager.IsStereoModeWithInstanceCheck == true)
                        {
                            // The VR target is computed once. It is raised by the
                            // camera-minus-object height difference times an assist rate; for
                            // example, a 0.5 m difference at rate 0.4 lifts it by 0.2.
                            if(IsOffsetInit == false)
                            {
                                float hdiff = _MainCameraObj.Transform.Position.y - _SearchObject.Transform.Position.y;
                                VrCurrentOffset = vector.transformCoord(_NowOffset, cameraworld);
                                VrCurrentOffset.y += hdiff * VrSettings.Instance.DetailSearchHeightAssistRate;
                                IsOffsetInit = true;
                            }
                            // Blends the fixed VR target with the previous smoothed position using
                            // 0.85.
                            _BackupPos2 = vector.lerp(VrCurrentOffset, _BackupPos2, 0.85f);
                            if (_RotJoint != null)
                            {
                                // Moves the whole object by the joint's offset from the target, so
                                // the joint rather than the origin lands on the target.
                                vec3 posdiff = _BackupPos2 - _RotJoint.Position;
                                _SearchObject.Transform.Position += posdiff;
                            }
                            else
                            {
                                _SearchObject.Transform.Position = _BackupPos2;
                            }
                        }
                        else
                        {
                            // Outside VR the target follows the camera every frame and goes
                            // through the same blend and joint handling.
                            vec3 newpos = vector.transformCoord(_NowOffset, cameraworld);
                            _BackupPos2 = vector.lerp(newpos, _BackupPos2, 0.85f);
                            if (_RotJoint != null)
                            {
                                vec3 posdiff = _BackupPos2 - _RotJoint.Position;
                                _SearchObject.Transform.Position += posdiff;
                            }
                            else
                            {
                                _SearchObject.Transform.Position = _BackupPos2;
                            }
                        }


                    }
                    else
                    {
                        //カメラ向き基準にする
                        mat4 cameraworld = _MainCameraObj.Transform.WorldMatrix;

                        // Item-get mode places the object directly, without smoothing.
                        vec3 newpos = vector.transformCoord(_NowOffset, cameraworld);
                        if(_RotJoint != null)
                        {
                            vec3 posdiff = newpos - _RotJoint.Position;
                            _SearchObject.Transform.Position += posdiff;
                        }
                        else
                        {
                            _SearchObject.Transform.Position = newpos;
                        }
                    }
                }

                //アイテム名表示だけモードなら
                if (IsItemNameMessageOnly == true)
                {
                    // Item-name-only mode just refreshes the message and then falls through to the
                    // close checks below.
                    updateDispMessage();
                }
                else if(IsFileMode == true)
                {
                    // File mode ends only when its menu closes or is missing. The manager state is
                    // cleared here, since this branch returns before the button-based close.
                    if (InteractManager.Instance.DetailSearchMenuHandle == null || InteractManager.Instance.DetailSearchMenuHandle.isClose() == true)
                    {
                        InteractClose();
                        closeGuideIcon("DetailSearchGUI");

                        IsDetailSearch = false;
                        InteractManager.IsNowInteract = false;
                        InteractManager.NowInteractObject = null;
                        InteractManager.KeyWait = 1;
                    }
                    updateDispMessage();
                    return;
                }
                else if (IsItemGet == false || ForceDetailSearch == true)
                {

                    //回転取得(基本回転位置は変更なしにする)
                    vec3 quat = new vec3(0, 0, 0);
                    if (getRStickX() != 0)
                    {
                        quat.y = getRStickX();
                    }
                    if (getRStickY() != 0)
                    {
                        quat.x = -getRStickY();
                    }
                    quat *= this.RotateSpeed * Application.ElapsedSecond;
                    mat4 matrot = matrix.makeRotateQuaternion(_MainCameraObj.Transform.Rotation);
                    quat = vector.transformCoord(quat, matrot);

                    vec3 quat2 = new vec3(0, 0, 0);
                    if (getLStickX() != 0)
                    {
                        quat2.z = -getLStickX();
                    }
                    quat2 *= this.RotateSpeed * Application.ElapsedSecond;
                    mat4 matrot2 = matrix.makeRotateQuaternion(_MainCameraObj.Transform.Rotation);
                    quat2 = vector.transformCoord(quat2, matrot2);

                    quat += quat2;
                    // With a joint, the rotation is built around the joint position and composed
                    // with the object's world matrix, so the object turns about the joint.
                    if (_RotJoint != null)
                    {
                        vec3 pos = _RotJoint.Position;
                        mat4 mat = MathEx.makeMatrixAnglePosition(quat, pos);
                        mat4 set = _SearchObject.Transform.WorldMatrix * mat;
                        _SearchObject.Transform.Position = MathEx.getPosition(set);
                        _SearchObject.Transform.Rotation = MathEx.getRotation(set);
                    }
                    else
                    {
                        _SearchObject.Transform.Rotation = quaternion.mul(_SearchObject.Transform.Rotation, quat);
                    }

                    // In VR the result above is overwritten: rotation = pad orientation *
                    // (InitRotation * start camera rotation) * accumulated stick rotation.
                    if (VrManager.IsStereoModeWithInstanceCheck == true)
                    {
                        var vrpad = PadManager.Instance.getPad(PadManager.PadNo.Pad1);
                        Quaternion orientation = vrpad.getOrientation();
                        updateVrStickRotation();
                        Quaternion offsetrot = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(InitRotation));
                        Quaternion initrot = offsetrot * matrix.rotateQuaternion(VrInitMat);
                        var rot = orientation * initrot * VrStickRotation;

                        _SearchObject.Transform.Rotation = rot;
                    }

                    // The active event must be chosen before the message and the prompt logic read
                    // it.
                    updateRotEvent();
                    updateDispMessage();
                    updateSearchInteractObject();

                }
                else
                {
                    //カメラ向き基準にする
                    mat4 cameraworld = _MainCameraObj.Transform.WorldMatrix;
                    Quaternion offsetrot = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(InitRotation));
                    _SearchObject.Transform.Rotation = quaternion.mul(offsetrot, matrix.rotateQuaternion(cameraworld));
                }
                // Closing is considered only after the key delay. The off button always counts,
                // the interact button and the timer count in item-get mode, and damage or grapple
                // always counts.
                if(KeyWait <= 0f)
                {
                    bool offrequest = false;
                    if(getInteractOffButton(_UserObject) == true)
                    {
                        offrequest = true;
                    }
                    if (IsItemGet == true && ForceDetailSearch == false)
                    {
                        if (getInteractButton(_UserObject) == true)
                        {
                            offrequest = true;
                        }
                        if (DispGetWait <= 0f)
                        {
                            offrequest = true;
                        }
                    }
                    if (PlStatus != null && PlStatus.IsDamage | PlStatus.IsGrapple)
                    {
                        offrequest = true;
                    }

                    if (offrequest == true)
                    {
                        // While the game is paused the close is dropped for this frame and retried
                        // once the request recurs.
                        if (GameManager.Instance.IsPause == true)
                        {
                            return;
                        }
                        InteractClose();
                        IsDetailSearch = false;
                        InteractManager.IsNowInteract = false;
                        InteractManager.NowInteractObject = null;
                        InteractManager.KeyWait = 1;
                    }
                }
            }

            // Timers count down only on frames that reach this point.
            if (KeyWait > 0f)
            {
                KeyWait -= Application.ElapsedSecond;
            }

            if (DispGetWait > 0f)
            {
                DispGetWait -= Application.ElapsedSecond;
            }

            base.lateUpdate();
        }

        /// <summary>
        /// The interact sound is initialized after base start, ready for startInteract.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            WwiseInit(WwiseInteractSe);
        }

        /// <summary>
        /// Reverses startInteract: it closes menus, restores transforms, re-enables player control,
        /// restores view scale, fades out DOF, resets mesh flags, unlocks materials and clears
        /// prompts. It does nothing outside a session, and callers clear IsDetailSearch themselves.
        /// </summary>
        protected void InteractClose()
        {
            if (IsDetailSearch == true)
            {
                InteractManager.Instance.setDetailSearchLight(false);
                //ui
                if (InteractManager.Instance.DetailSearchMenuHandle != null && InteractManager.Instance.DetailSearchMenuHandle.isClose() == false)
                {
                    // The handle is cleared after requesting close, so later frames treat the menu
                    // as gone.
                    InteractManager.Instance.DetailSearchMenuHandle.requestClose();
                    InteractManager.Instance.DetailSearchMenuHandle = null;
                }
                if(SubFileMessageMenuHandle != null && SubFileMessageMenuHandle.isClose() == false)
                {
                    SubFileMessageMenuHandle.requestClose();
                    SubFileMessageMenuHandle = null;
                }
                //元々の位置に戻す
                if (_SearchObject != null)
                {
                    _SearchObject.Transform.Position = _BackupPos;
                    _SearchObject.Transform.Rotation = _BackupRot;
                }
                if (_RotJoint != null)
                {
                    _RotJoint.Rotation = _BackupJointRot;
                }
                //カメラなどの処理
                if (_MainCameraObj != null)
                {
                    GameManager.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Interact);
                    GameManager.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);

                    // View scale is restored only when a nonzero value was saved, and the saved
                    // value is then cleared.
                    if(_BackupViewScale != 0f)
                    {
                        ViewScaling vscomp = _MainCameraObj.getComponent<ViewScaling>();
                        if (vscomp != null)
                        {
                            vscomp.ViewScale = _BackupViewScale;
                            _BackupViewScale = 0f;
                        }
                    }
                }

                if (DofControllerCompo != null)
                {
                    DOFController.DetailSearchControlData nowdof = new DOFController.DetailSearchControlData();
                    nowdof.Enabled = true;
                    nowdof.FocusDistance = DoFFocusDistance;
                    // Depth of field fades out over 0.5 s from the last focus distance instead of
                    // switching off abruptly.
                    nowdof.IsFadeOut = true;
                    nowdof.FadeOutTimer = 0.5f;
                    DofControllerCompo.requestDetailSearchControl(nowdof);
                }

                //ポストエフェクトのエッジ抽出を元に戻す
                if (MeshList != null && MeshList.Count > 0)
                {
                    foreach (var mesh in MeshList)
                    {
                        if (IsItemNameMessageOnly == false)
                        {
                            mesh.IgnoreDepth = false;
                            mesh.ViewSpaceScaling = false;
                            mesh.DrawShadowCast = true;
                        }
                        mesh.StreamingPriority = 3;
                    }
                }


                // Passing null unlocks every nested object's material that is currently locked.
                updateSearchInteractMaterial(null);
                if (IsNowDispKeyHelp == true)
                {
                    IsNowDispKeyHelp = false;
                    MenuManager.Instance.fadeOutKeyHelpPlayable();

                    MenuManager.Instance.endDispInteractPointGuide();
                }
                // After a non-forced item-get, the object is hidden unless it will go into the
                // inventory.
                if (IsItemGet == true && ForceDetailSearch == false)
                {
                    if (IsAfterInventryIn == false || ForceDetailSearch == true) 
                    {
                        Util.setActive(_SearchObject, false);
                    }
                }
                if (IsAfterInventryIn == true && ForceDetailSearch == false)
                {
                    insertInventry(_UserObject);
                }

            }
        }

        /// <summary>
        /// Restores this session's state before the base termination runs.
        /// </summary>
        public override void ForcedTermination()
        {
            InteractClose();
            base.ForcedTermination();
        }

        /// <summary>
        /// Finds the event whose axis faces the camera. Eligible events have no nested object, or
        /// one that is updating with a component that is absent or enabled, updating and not
        /// inspecting itself. A newly entered event stops the scan; a match equal to the current
        /// active event lets the scan go on, so a later match replaces it.
        /// </summary>
        private void updateRotEvent()
        {
            SearchEventParam newactive = null;
            foreach (var content in _SearchEvent)
            {
                if (content != null && content.IsEnable == true)
                {
                    if (content.InteractObjObj == null || 
                        (content.InteractObjObj.Update == true && (content.InteractObjComp == null || (content.InteractObjComp.GameObject.Update == true && content.InteractObjComp.Enabled == true && content.InteractObjComp.IsDetailSearch == false))))
                    {
                        vec3 axis;
                        switch (content.RotAxis)
                        {
                            case SearchEventRotAxis.X:
                                axis = _SearchObject.Transform.AxisX;
                                break;
                            case SearchEventRotAxis.Y:
                                axis = _SearchObject.Transform.AxisY;
                                break;
                            case SearchEventRotAxis.Z:
                            default:
                                axis = _SearchObject.Transform.AxisZ;
                                break;
                        }

                        // The camera's negative Z axis is the direction the object axis must align
                        // with.
                        vec3 cameraaxis = MathEx.getAxisZ(_MainCameraObj.Transform.WorldMatrix) * -1f;

                        float dot = vector.dot(axis, cameraaxis);
                        if (content.RotAxisSign == SearchEventRotAxisSign.Plus)
                        {
                            dot *= -1f;
                        }
                        // acos of the dot product gives the angle between the two axes. With Plus,
                        // the dot is negated first, so the opposite axis direction is measured.
                        float cos = math.acos(dot);
                        float rot = math.rad2deg(cos);

                        if (!(rot > content.MarginRotation))
                        {
                            newactive = content;
                            if (content != _ActiveSearchEvent)
                            {
                                if (content.IsExecFSM == true)
                                {
                                    break;
                                }
                                // The FSM object is resolved lazily from the reference, then from
                                // the container, and cached.
                                if (content.FsmObjObj == null)
                                {
                                    GameManager.getGameObject(content.FsmObj, ref content.FsmObjObj);
                                }
                                if (content.FsmObjObj == null)
                                {
                                    GameManager.getCharacter(null, content.FsmObjContainer, ref content.FsmObjObj);
                                }
                                FsmExecute(content.FsmObjObj);
                                // RepeatFSM events keep IsExecFSM false, so re-entering them runs
                                // the FSM again.
                                if (content.SubInteractType != SearchEventSubInteractType.NotEndInteract_RepeatFSM)
                                {
                                    content.IsExecFSM = true;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            if (newactive != null)
            {
                _ActiveSearchEvent = newactive;
            }
            else
            {
                _ActiveSearchEvent = null;
            }
        }

        /// <summary>
        /// Shows prompts for the active event and handles the interact press. Nested-object events
        /// show their target's key help and point guide; file-message events show this object's
        /// own; anything else clears the prompt.
        /// </summary>
        private void updateSearchInteractObject()
        {
            updateSearchInteractMaterial(_ActiveSearchEvent);
            if (_ActiveSearchEvent != null)
            {
                if (_ActiveSearchEvent.InteractObjComp != null && _ActiveSearchEvent.InteractObjComp.isDispTargetKeyHelp() == true && 
                    _ActiveSearchEvent.InteractObjComp.GameObject.Update == true)
                {
                    // The prompt reopens only when none is shown or the key-help setting differs
                    // from the one on screen.
                    if (IsNowDispKeyHelp == false || IsNowDispKeyHelpType != _ActiveSearchEvent.InteractObjComp.TargetKeyHelpSetting)
                    {
                        IsNowDispKeyHelp = true;
                        bool isquestion = false;
                        Item item = _ActiveSearchEvent.InteractObjComp.ItemBase;
                        // Without an Item on the nested object, the item and question icon come
                        // from its InventoryInCheck settings.
                        if (item == null && _ActiveSearchEvent.InteractObjComp.InventoryInCheck != null)
                        {
                            if (_ActiveSearchEvent.InteractObjComp.InventoryInCheck.DispQuestionIcon == true)
                            {
                                isquestion = true;
                            }
                            if (_ActiveSearchEvent.InteractObjComp.InventoryInCheck.ItemGameObj.IsEmpty == false &&
                                _ActiveSearchEvent.InteractObjComp.InventoryInCheck.ItemGameObj.Target != null)
                            {
                                item = _ActiveSearchEvent.InteractObjComp.InventoryInCheck.ItemGameObj.Target.getComponent<Item>();
                            }
                        }


                        MenuManager.Instance.openDispKeyHelpPlayable(_ActiveSearchEvent.InteractObjComp.TargetKeyHelpSetting, item, isquestion);
                        IsNowDispKeyHelpType = _ActiveSearchEvent.InteractObjComp.TargetKeyHelpSetting;
                        MenuManager.Instance.dispInteractPointGuide(_ActiveSearchEvent.InteractObjComp.GameObject, _ActiveSearchEvent.InteractObjComp.TargetKeyHelpSetting.MessageID);
                        checkAndCallNarrativeSound(getNarrativeSoundTypeNo(NarrativeSoundType.Icon, _ActiveSearchEvent));
                        if(_ActiveSearchEvent.SEPlay == true)
                        {
                            _ActiveSearchEvent.SEPlay = false;
                            SePlayParam param = new SePlayParam();
                            param.TriggerId = "SND_DF_ID_INTERACT_POINT_HIGHLIGHTING";
                            WwisePlaySE(param);
                        }

                    }
                }
                else if (_ActiveSearchEvent.FileMessageID != Guid.Empty)
                {
                    // File-message events reuse this object's own key-help setting and point
                    // guide.
                    if (IsNowDispKeyHelp == false || IsNowDispKeyHelpType != this.TargetKeyHelpSetting)
                    {
                        IsNowDispKeyHelp = true;
                        MenuManager.Instance.openDispKeyHelpPlayable(this.TargetKeyHelpSetting, null, 0f);
                        IsNowDispKeyHelpType = this.TargetKeyHelpSetting;
                        MenuManager.Instance.dispInteractPointGuide(this.GameObject, this.TargetKeyHelpSetting.MessageID);
                    }
                }
                else
                {
                    if (IsNowDispKeyHelp == true)
                    {
                        IsNowDispKeyHelp = false;
                        MenuManager.Instance.fadeOutKeyHelpPlayable();

                        MenuManager.Instance.endDispInteractPointGuide();
                    }
                }
            }
            else
            {
                if (IsNowDispKeyHelp == true)
                {
                    IsNowDispKeyHelp = false;
                    MenuManager.Instance.fadeOutKeyHelpPlayable();

                    MenuManager.Instance.endDispInteractPointGuide();
                }
            }

            // An interact press after the key delay triggers the active event.
            if (KeyWait <= 0f && getInteractButton(_UserObject) == true)
            {
                if (_ActiveSearchEvent != null)
                {
                    if (_ActiveSearchEvent.InteractObjComp != null && _ActiveSearchEvent.InteractObjComp.GameObject.Update == true)
                    {
                        // With a full inventory the press is ignored and the prompt stays up.
                        if (InteractManager.Instance.isItemFull(_ActiveSearchEvent.InteractObjComp) == true)
                        {
                            return;
                        }
                        if (_ActiveSearchEvent.IsNowChangeMat == true)
                        {
                            _ActiveSearchEvent.IsNowChangeMat = false;
                            _ActiveSearchEvent.InteractObjComp.changeMaterialStatus(InteractMaterialControl.Status.UnLock);
                        }
                        if (IsNowDispKeyHelp == true)
                        {
                            IsNowDispKeyHelp = false;
                            MenuManager.Instance.fadeOutKeyHelpPlayable();

                            MenuManager.Instance.endDispInteractPointGuide();
                        }
                        _ActiveSearchEvent.IsSccessInteractButton = true;
                        switch (_ActiveSearchEvent.SubInteractType)
                        {
                            case SearchEventSubInteractType.NotEndInteract:
                            case SearchEventSubInteractType.NotEndInteract_RepeatFSM:
                                _ActiveSearchEvent.InteractObjComp.IsNoManage = true;
                                break;
                            case SearchEventSubInteractType.PauseWaitInteract:
                                _ActiveSearchEvent.InteractObjComp.IsNoManage = true;
                                closeGuideIcon();
                                SubInteractPause = true;
                                break;
                            case SearchEventSubInteractType.EndInteract:
                            default:
                                // EndInteract tears this session down first. The 10 s KeyWait
                                // keeps this object from reacting to the same press.
                                KeyWait = 10f;
                                ForcedTermination();
                                _ActiveSearchEvent.InteractObjComp.IsNoManage = false;
                                break;
                        }
                        SubInteractComp = _ActiveSearchEvent.InteractObjComp;
                        // The nested interact starts after the switch, so for EndInteract the
                        // object has already been restored before it begins.
                        _ActiveSearchEvent.InteractObjComp.setInteract(_UserObject);
                    }
                    else if(_ActiveSearchEvent.FileMessageID != Guid.Empty)
                    {
                        if (IsNowDispKeyHelp == true)
                        {
                            IsNowDispKeyHelp = false;
                            MenuManager.Instance.fadeOutKeyHelpPlayable();

                            MenuManager.Instance.endDispInteractPointGuide();
                        }
                        if (_ActiveSearchEvent.SEPlay == true)
                        {
                            _ActiveSearchEvent.SEPlay = false;
                            SePlayParam param = new SePlayParam();
                            param.TriggerId = "SND_DF_ID_INTERACT_TEXT_HIGHLIGHTING";
                            WwisePlaySE(param);
                        }
                        checkAndCallNarrativeSound(getNarrativeSoundTypeNo(NarrativeSoundType.FileMessage, _ActiveSearchEvent));
                        // Opening this menu sets IsSubFileDisp, which routes later frames into
                        // lateUpdate's sub-file branch until the menu closes.
                        SubFileMessageMenuHandle = MenuManager.Instance.openFileOnlyMenu(_ActiveSearchEvent.FileMessageID);
                        _ActiveSearchEvent.IsSccessInteractButton = true;
                        openGuideIcon("guide25");
                        IsSubFileDisp = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the event at index num has been triggered by the interact button;
        /// indices past the end give false.
        /// </summary>
        public bool isInteractSuccessSearchEvent(int num)
        {
            if(_SearchEvent != null && _SearchEvent.Count > num && _SearchEvent[num].IsSccessInteractButton == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps an event's list index to a per-event narrative sound. For example, Icon at index 2
        /// gives Icon_EV2. Indices outside 0 to 3, including -1 for an event not in the list, give
        /// None.
        /// </summary>
        private NarrativeSoundType getNarrativeSoundTypeNo(NarrativeSoundType basetype, SearchEventParam activeevent)
        {
            NarrativeSoundType type = NarrativeSoundType.None;
            int eventIndex = _SearchEvent.IndexOf(activeevent);
            switch (basetype)
            {
                case NarrativeSoundType.Icon:
                    switch (eventIndex)
                    {
                        case 0:
                            type = NarrativeSoundType.Icon_EV0;
                            break;
                        case 1:
                            type = NarrativeSoundType.Icon_EV1;
                            break;
                        case 2:
                            type = NarrativeSoundType.Icon_EV2;
                            break;
                        case 3:
                            type = NarrativeSoundType.Icon_EV3;
                            break;
                    }
                    break;
                case NarrativeSoundType.Message:
                    switch (eventIndex)
                    {
                        case 0:
                            type = NarrativeSoundType.Message_EV0;
                            break;
                        case 1:
                            type = NarrativeSoundType.Message_EV1;
                            break;
                        case 2:
                            type = NarrativeSoundType.Message_EV2;
                            break;
                        case 3:
                            type = NarrativeSoundType.Message_EV3;
                            break;
                    }
                    break;
                case NarrativeSoundType.FileMessage:
                    switch (eventIndex)
                    {
                        case 0:
                            type = NarrativeSoundType.FileMessage_EV0;
                            break;
                        case 1:
                            type = NarrativeSoundType.FileMessage_EV1;
                            break;
                        case 2:
                            type = NarrativeSoundType.FileMessage_EV2;
                            break;
                        case 3:
                            type = NarrativeSoundType.FileMessage_EV3;
                            break;
                    }
                    break;
            }
            return type;
        }

        /// <summary>
        /// Locks the active event's nested object material and unlocks all others. Only objects
        /// that are currently updating are touched, and the IsNowChangeMat flag keeps calls from
        /// repeating.
        /// </summary>
        private void updateSearchInteractMaterial(SearchEventParam activeSearchEvent)
        {
            foreach(var content in _SearchEvent)
            {
                if(content != null && content.InteractObjComp != null && content.InteractObjComp.GameObject.Update == true)
                {
                    if (content == activeSearchEvent)
                    {
                        if (content.IsNowChangeMat == false)
                        {
                            content.IsNowChangeMat = true;
                            content.InteractObjComp.changeMaterialStatus(InteractMaterialControl.Status.Lock);
                        }
                    }
                    else
                    {
                        if (content.IsNowChangeMat == true)
                        {
                            content.IsNowChangeMat = false;
                            content.InteractObjComp.changeMaterialStatus(InteractMaterialControl.Status.UnLock);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null ID reopens the last guide settings; any other ID replaces them. All guides open
        /// under the "DetailSearchGUI" key.
        /// </summary>
        private void openGuideIcon(string guideID = null)
        {
            if(guideID != null)
            {
                GuideIconSetting = new GuideIcon.SettingData();
                GuideIconSetting.GuideID = guideID;
            }

            MenuManager.Instance.openGuideIcon(GuideIconSetting, "DetailSearchGUI");
        }

        private void closeGuideIcon(string key = null)
        {
            MenuManager.Instance.closeGuideIcon(key);
        }

        /// <summary>
        /// Picks the active event's message, or the item-name message when none is active. The
        /// narrative sound call runs before the menu check, so it happens even without a menu. The
        /// panel shows ExpOnly only when a message exists and no sub-file menu is open.
        /// </summary>
        private void updateDispMessage()
        {
            Guid message = Guid.Empty;
            if (_ActiveSearchEvent != null)
            {
                message = _ActiveSearchEvent.MessageID;
                checkAndCallNarrativeSound(getNarrativeSoundTypeNo(NarrativeSoundType.Message, _ActiveSearchEvent));
            }
            else
            {
                message = ItemNameMessageID;
                checkAndCallNarrativeSound(NarrativeSoundType.Message);
            }

            if (InteractManager.Instance.DetailSearchMenuHandle == null)
            {
                return;
            }
            if (InteractManager.Instance.DetailSearchMenuHandle.isClose() == true)
            {
                return;
            }

            var state = InteractManager.Instance.DetailSearchMenuHandle.getMenu<DetailSearchGUI>();

            // Continues only when the menu lookup yields a DetailSearchGUI. The state is changed
            // only when it differs, while the text is refreshed every frame.
            if (state)
            {
                DetailSearchGUI.State nowstate = DetailSearchGUI.State.Nothing;
                if (IsSubFileDisp == true || IsSubFileDisp == true || message == Guid.Empty)
                {
                    nowstate = DetailSearchGUI.State.Nothing;
                }
                else
                {
                    nowstate = DetailSearchGUI.State.ExpOnly;
                }
                if(nowstate != state.NowState)
                {
                    state.setState(nowstate);
                }

                state.setText(message, Guid.Empty);

            }


        }

        /// <summary>
        /// Accumulates VR stick rotation about the camera's current axes, using the same
        /// stick-to-axis mapping and signs as the non-VR path, each step multiplied onto the
        /// running rotation.
        /// </summary>
        private void updateVrStickRotation()
        {
            if (getRStickX() != 0)
            {
                VrStickRotation *= quaternion.makeRotationAxis(_MainCamera.GameObject.Transform.AxisY, getRStickX() * RotateSpeed * Application.ElapsedSecond);
            }
            if (getRStickY() != 0)
            {
                VrStickRotation *= quaternion.makeRotationAxis(_MainCamera.GameObject.Transform.AxisX, -getRStickY() * RotateSpeed * Application.ElapsedSecond);
            }
            if (getLStickX() != 0)
            {
                VrStickRotation *= quaternion.makeRotationAxis(_MainCamera.GameObject.Transform.AxisZ, -getLStickX() * RotateSpeed * Application.ElapsedSecond);
            }
        }
    }
}
