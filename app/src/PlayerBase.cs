/*
 * Gives player behaviours a shared base that caches the sibling components on awake and drops them
 * on destroy. Once doAwake has run, the protected check helpers read player status, menu state and
 * commands, and on a match request a motion on layer 1 and return true. The caller can then treat
 * that action as handled. The remaining wrappers forward calls to the motion, sequence, reticle,
 * sound and equipment components, and do nothing or return a neutral value once those references
 * are null. The check helpers read PlayerStatus without a null test, so they need the status
 * component to be present.
 */
namespace app
{
    public abstract class PlayerBase : DoomsUpdater
    {
        /// <summary>
        /// Component references filled only by gahterComponents and cleared by releaseComponents;
        /// every wrapper below tests its reference for null before use.
        /// </summary>
        private			MotionManager							MotionManager = null;
        private			PlayerSequenceManager					PlayerSequenceManager = null;
        private			PlayerMotionController					PlayerMotionController = null;
        private			PlayerReticleController					PlayerReticleController = null;
        private			WwiseContainerApp						WwiseContainer = null;

        // プレイヤーステータス.
        private			IPlayerStatus							PlayerStatus = null;

        // 装備管理.
        private			EquipManager							EquipManager = null;


        protected override void doAwake()
        {
            base.doAwake();

            // Every helper in this class depends on these references, so they are cached once
            // here, after the base class has finished its own awake work.
            gahterComponents();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            
            // After this, the wrappers become no-ops, frame queries return -1 and the end checks
            // return false.
            releaseComponents();
        }

        // オブジェクト情報.
        protected via.Transform							transform					{ get { return GameObject.Transform; } }									// 座標.

        // コマンド管理.
        protected app.Command.CommandUpdater							commandUpdater			{ get; private set; } = null;

        // 状態.
        protected bool									isDownWeaponActionRequested			// 武器を下げるアクション状態
        {
            get
            {
                // True while the item box menu or item select menu is open, or during a detail
                // search; checkDownWeaponStartHelper uses this to lower the weapon.
                if (MenuManager.Instance.isOpenItemBoxMenu()
                    || MenuManager.Instance.isOpenItemSelectMenu()
                    || InteractManager.Instance.isDetailSearch())
                    return true;

                return false;
            }
        }


        /// <summary>
        /// Each of these flags is read from PlayerSequenceManager and reads false when that
        /// component is missing, so a missing manager blocks every move, aim, guard and attack
        /// window.
        /// </summary>
        protected bool									isMoveAcceptedSequence		{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isMoveAccepted;		} } // 移動可能な状態.
        protected bool									isMoveCancelAcceptedSequence{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isMoveCancelAccepted;	} } // 移動キャンセル可能な状態.
        protected bool									isLandAcceptedSequence		{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isLandAccepted;		} } // 着地キャンセル可能な状態.
        protected bool									isAimAcceptedSequence		{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isAimAccepted;			} } // エイム可能な状態.
        protected bool									isAimCancelAcceptedSequence	{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isAimCancelAccepted;	} } // エイムキャンセル可能な状態.
        protected bool									isGuardAcceptedSequence		{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isGuardAccepted;		} } // 防御可能な状態.
        protected bool									isGuardCancelAcceptedSequence { get{ if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isGuardCancelAccepted; } }// 防御キャンセル可能な状態.
        protected bool									isAttackPrecededSequence	{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isAttackPreceded;		} } // 格闘系攻撃の先行入力可能な状態.
        protected bool									isAttackAcceptedSequence	{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isAttackAccepted;		} } // 格闘系攻撃可能な状態.
        protected bool									isReloadCompletedSequence	{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isReloadCompleted;		} } // リロード完了状態.
        protected bool									isUseItemCompletedSequence	{ get { if (PlayerSequenceManager == null) return false; return PlayerSequenceManager.isUseItemCompleted;	} } // アイテム使用完了状態.


        #region モーション可否チェック
        // チェック：アクションキャンセル.
        protected bool checkDownWeaponStartHelper()
        {
            if (isDownWeaponActionRequested)
            {
                // Codex idle and move poses switch to DownCodexStart and every other pose to
                // DownWeaponStart; both start at frame 0 on layer 1 with a 10-frame blend.
                switch (PlayerStatus.upperActionID)
                {
                    case PlayerDefine.UpperActionID.HandsCodexIdle:
                    case PlayerDefine.UpperActionID.HandsCodexMove:
                    case PlayerDefine.UpperActionID.MeleeCodexIdle:
                    case PlayerDefine.UpperActionID.MeleeCodexMove:
                    case PlayerDefine.UpperActionID.GunCodexIdle:
                    case PlayerDefine.UpperActionID.GunCodexMove:
                    case PlayerDefine.UpperActionID.ItemCodexIdle:
                    case PlayerDefine.UpperActionID.ItemCodexMove:
                        requestMotion("DownCodexStart", 1, 0.0f, 10.0f);
                        break;

                    default:
                        requestMotion("DownWeaponStart", 1, 0.0f, 10.0f);
                        break;
                }

                // Returning true tells the caller this check took the frame, so it should not try
                // lower-priority actions.
                return true;
            }

            return false;
        }

        // チェック：私物閲覧.
        protected bool checkInventoryStartHelper()
        {
            if (MenuManager.Instance.isOpenInventoryMenu())
            {
                // Without the codex the plain Inventory motion is requested instead; both branches
                // return true, so an open inventory menu always takes the frame.
                if (PlayerStatus.hasGenomeCodex)
                {
                    switch (PlayerStatus.upperActionID)
                    {
                        case PlayerDefine.UpperActionID.HandsCodexIdle:
                        case PlayerDefine.UpperActionID.HandsCodexMove:
                        case PlayerDefine.UpperActionID.MeleeCodexIdle:
                        case PlayerDefine.UpperActionID.MeleeCodexMove:
                        case PlayerDefine.UpperActionID.GunCodexIdle:
                        case PlayerDefine.UpperActionID.GunCodexMove:
                        case PlayerDefine.UpperActionID.ItemCodexIdle:
                        case PlayerDefine.UpperActionID.ItemCodexMove:
                            // A pose that already holds the codex blends into InventoryCodex over
                            // 20 frames with an ease-out curve instead of the default linear
                            // curve.
                            requestMotion("InventoryCodex", 1, 0.0f, 20.0f, via.motion.InterpolationMode.MBH_EASE, via.motion.InterpolationCurve.INTERPOLATION_EASE_OUT);
                            break;
                        default:
                            requestMotion("InventoryCodexStart", 1, 0.0f, 10.0f);
                            break;
                    }

                    return true;
                }
                else
                    requestMotion("Inventory", 1, 0.0f, 10.0f);

                return true;
            }

            return false;
        }

        // チェック：私物閲覧（強制）.
        protected bool checkForceCodexStartHelper()
        {
            // Any one of the three request flags starts the forced codex.
            if (PlayerStatus.isReceived || PlayerStatus.isCodexActionRequested || PlayerStatus.isCodexOperationActionRequested)
            {

                switch (PlayerStatus.upperActionID)
                {
                    // CommonForceCodexOperation counts as already holding the codex here, so it
                    // goes straight to ForceCodex with the longer 20-frame blend.
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                    case PlayerDefine.UpperActionID.HandsCodexIdle:
                    case PlayerDefine.UpperActionID.HandsCodexMove:
                    case PlayerDefine.UpperActionID.MeleeCodexIdle:
                    case PlayerDefine.UpperActionID.MeleeCodexMove:
                    case PlayerDefine.UpperActionID.GunCodexIdle:
                    case PlayerDefine.UpperActionID.GunCodexMove:
                    case PlayerDefine.UpperActionID.ItemCodexIdle:
                    case PlayerDefine.UpperActionID.ItemCodexMove:
                        requestMotion("ForceCodex", 1, 0.0f, 20.0f);
                        break;
                    default:
                        requestMotion("ForceCodexStart", 1, 0.0f, 10.0f);
                        break;
                }
                return true;
            }
            return false;
        }

        // チェック：私物閲覧（強制・インストール）.
        protected bool checkForceCodexInstallStartHelper()
        {
            if (PlayerStatus.isCodexInstallActionRequested)
            {

                switch (PlayerStatus.upperActionID)
                {
                    // From HandsReadyStart the install motion plays directly; every other pose
                    // goes through the ForceCodexInstallStart lead-in.
                    case PlayerDefine.UpperActionID.HandsReadyStart:
                        requestMotion("ForceCodexInstall", 1, 0.0f, 10.0f);
                        break;
                    default:
                        requestMotion("ForceCodexInstallStart", 1, 0.0f, 10.0f);
                        break;
                }
                return true;
            }
            return false;
        }

        // チェック：私物閲覧（強制・操作）.
        protected bool checkForceCodexOperationHelper()
        {
            if (PlayerStatus.isCodexOperationActionRequested)
            {
                // Unlike the other codex checks, this one ignores the current upper action and
                // always uses the same motion.
                requestMotion("ForceCodexOperation", 1, 0.0f, 20.0f);
                return true;
            }
            return false;
        }

        // チェック：噛まれ状態.
        protected bool checkCoughStartHelper()
        {
            if (PlayerStatus.isCoughActionRequested)
            {
                // A pending cough request always starts CoughStart with a 20-frame blend.
                requestMotion("CoughStart", 1, 0.0f, 20.0f);
                return true;
            }

            return false;
        }

        // チェック：ガード開始.
        protected bool tryGuardStart()
        {
            // The tattoo flag changes which motion the Guard command plays: LookAtTattooStart when
            // it is set, otherwise GuardStart.
            if (commandUpdater.isRequested(Command.PlayerCommandID.Guard))
            {
                if (PlayerStatus.isLookAtTattooActionRequested)
                {
                    requestMotion("LookAtTattooStart", 1, 0.0f, 10.0f);
                    return true;
                }

                requestMotion("GuardStart", 1, 0.0f, 10.0f);
                return true;
            }

            return false;
        }
        #endregion


        #region 下地
        // チェック：発見.
        protected bool checkCodexStartHelper()
        {
            if (PlayerStatus.isDetected)
            {
                switch (PlayerStatus.upperActionID)
                {
                    // Only the common inventory and forced codex states go straight to Codex;
                    // every other pose uses the CodexStart lead-in.
                    case PlayerDefine.UpperActionID.CommonInventoryCodex:
                    case PlayerDefine.UpperActionID.CommonForceCodexStart:
                    case PlayerDefine.UpperActionID.CommonForceCodexIdle:
                    case PlayerDefine.UpperActionID.CommonForceCodexMove:
                    case PlayerDefine.UpperActionID.CommonForceCodexOperation:
                        requestMotion("Codex", 1, 0.0f, 20.0f);
                        break;
                    default:
                        requestMotion("CodexStart", 1, 0.0f, 10.0f);
                        break;
                }

                return true;
            }

            return false;
        }

        // チェック：発見解除.
        protected bool checkCodexEndHelper()
        {
            // Returns true on every call while the player is not detected, so each such call
            // requests CodexEnd again.
            if (!PlayerStatus.isDetected)
            {
                requestMotion("CodexEnd", 1, 0.0f, 10.0f);
                return true;
            }

            return false;
        }

        // チェック：武器をしまう.
        protected bool checkPutWeaponAwayHelper()
        {
            if (PlayerStatus.isRequestPutWeaponAway)
            {
                // With the bare hand equipped, no motion is requested but true is still returned,
                // so the put-away request takes the frame anyway.
                if (EquipManager.equipWeaponIdRight != WeaponID.Hand)
                {
                    switch (PlayerStatus.upperActionID)
                    {
                        // No hands codex states appear here because the bare-hand case is excluded
                        // above.
                        case PlayerDefine.UpperActionID.MeleeCodexIdle:
                        case PlayerDefine.UpperActionID.MeleeCodexMove:
                        case PlayerDefine.UpperActionID.GunCodexIdle:
                        case PlayerDefine.UpperActionID.GunCodexMove:
                        case PlayerDefine.UpperActionID.ItemCodexIdle:
                        case PlayerDefine.UpperActionID.ItemCodexMove:
                            requestMotion("PutWeaponAwayCodex", 1, 0.0f, 10.0f);
                            break;
                        default:
                            requestMotion("PutWeaponAway", 1, 0.0f, 10.0f);
                            break;
                    }


                    // Passes indices 1 and 9 to setOwnerDelegateAlwaysMovable after a put-away
                    // motion is requested; this happens only when a weapon other than the hand is
                    // equipped.
                    MotionManager.setOwnerDelegateAlwaysMovable(1, true);
                    MotionManager.setOwnerDelegateAlwaysMovable(9, true);
                }

                return true;
            }

            return false;
        }
        #endregion


        #region ゲームオブジェクト管理
        /// <summary>
        /// Looks up each component on the same game object; the status is fetched by interface type
        /// and cast with as, so it becomes null when no component implements IPlayerStatus.
        /// </summary>
        private void gahterComponents()
        {
            commandUpdater			= GameObject.getComponent<app.Command.CommandUpdater>();
            MotionManager			= GameObject.getComponent<MotionManager>();
            PlayerSequenceManager	= GameObject.getComponent<PlayerSequenceManager>();
            PlayerMotionController	= GameObject.getComponent<PlayerMotionController>();
            PlayerReticleController = GameObject.getComponent<PlayerReticleController>();
            WwiseContainer			= GameObject.getComponent<WwiseContainerApp>();

            // プレイヤーステータス.
            PlayerStatus = GameObject.getComponent(typeof(IPlayerStatus)) as IPlayerStatus;

            // 装備管理.
            EquipManager = GameObject.getComponent<EquipManager>();
        }

        /// <summary>
        /// Clears every cached reference so the wrappers stop forwarding calls after destroy.
        /// </summary>
        private void releaseComponents()
        {
            commandUpdater			= null;
            MotionManager			= null;
            PlayerSequenceManager	= null;
            PlayerMotionController	= null;
            PlayerReticleController = null;
            WwiseContainer			= null;

            // プレイヤーステータス.
            PlayerStatus = null;

            // 装備管理.
            EquipManager = null;
        }
        #endregion


        #region 外部アクセス.
        /// <summary>
        /// モーションデリゲート処理登録
        /// </summary>
        protected void registerMotionDelegates(params System.Action<MotionDelegate.AddTagHandlerParam>[] delegates)
        {
            // Registration is skipped without a motion manager, so delegates passed before awake
            // or after destroy are dropped.
            if (MotionManager != null)
                MotionManager.addOwnerDelegates(delegates);
        }

        /// <summary>
        /// レイヤーモーションフレーム取得
        /// </summary>
        /// <param name="layerNo">レイヤー番号</param>
        protected float getMotionFrame(int layerNo)
        {
            // -1 marks that no motion manager is available, which callers can tell apart from a
            // real frame of 0 or more.
            if (MotionManager == null)
                return -1.0f;

            return MotionManager.getMotionFrame(layerNo);
        }

        /// <summary>
        /// レイヤーモーションフレーム取得
        /// </summary>
        /// <param name="layerNo">レイヤー番号</param>
        protected float getMotionNormalizedTime(int layerNo)
        {
            // Returns the same -1 sentinel as getMotionFrame when the manager is missing.
            if (MotionManager == null)
                return -1.0f;

            return MotionManager.getMotionNormalizedTime(layerNo);
        }

        /// <summary>
        /// レイヤーモーション再生終了状態の判定
        /// </summary>
        /// <param name="layerNo">レイヤー番号</param>
        protected bool isMotionEnd(int layerNo)
        {
            // A missing manager counts as not ended.
            return ((MotionManager != null) && MotionManager.isMotionEnd(layerNo));
        }

        /// <summary>
        /// レイヤーモーション再生終了状態の判定
        /// </summary>
        /// <param name="layerNo">レイヤー番号</param>
        /// <param name="frame">再生終了判定フレーム数</param>
        protected bool isMotionEnd(int layerNo, float frame)
        {
            if(MotionManager == null)
                return false;

            // True when no more than frame frames remain before the end; for example, an end frame
            // of 60 and a current frame of 55 leaves 5, so frame = 5 gives true and frame = 4
            // gives false.
            return MotionManager.getMotionEndFrame(layerNo) - MotionManager.getMotionFrame(layerNo) <= frame;
        }

        /// <summary>
        /// レイヤーモーション再生終了状態の判定
        /// </summary>
        /// <param name="layerNo">レイヤー番号</param>
        protected bool isMotionInterpolating(int layerNo)
        {
            // A missing manager counts as not interpolating.
            return ((MotionManager != null) && MotionManager.isInterpolating(layerNo));
        }


        /// <summary>
        /// モーションのリクエスト.
        /// モーションコントローラへ要求を行う.
        /// </summary>
        /// <param name="name">モーション名.</param>
        /// <param name="layerNo">レイヤー番号.</param>
        /// <param name="startFrame">開始フレーム.</param>
        /// <param name="interpolationFrame">補間フレーム.</param>
        /// <param name="interpolationMode">イージングモード.</param>
        /// <param name="interpolationCurve">イージング曲線.</param>
        protected void requestMotion(	string									name,
										uint									layerNo,
										float									startFrame,
										float									interpolationFrame,
										via.motion.InterpolationMode			interpolationMode		= via.motion.InterpolationMode.MBH_EASE,
										via.motion.InterpolationCurve			interpolationCurve		= via.motion.InterpolationCurve.Linear )
        {
            // All check helpers above route through here; when the motion controller is missing,
            // the request is dropped.
            if (PlayerMotionController != null)
                PlayerMotionController.requestMotion(name, layerNo, startFrame, interpolationFrame, interpolationMode, interpolationCurve);
        }


        /// <summary>
        /// レティクル種別のリクエスト.
        /// レティクルコントローラへ要求を行う.
        /// </summary>
        /// <param name="type">レティクル種別.</param>
        protected void requestReticleType(PlayerReticleController.ReticleType type)
        {
            // Forwards the reticle type to the reticle controller when it is present.
            if (PlayerReticleController != null)
                PlayerReticleController.requestReticleType(type);
        }

        /// <summary>
        /// ターゲット有効化のリクエスト.
        /// レティクルコントローラへ要求を行う.
        /// </summary>
        /// <param name="isEnabled">有効フラグ.</param>
        protected void notifyTargetEnable(bool isEnabled)
        {
            // Forwards the target flag to the reticle controller when it is present.
            if (PlayerReticleController != null)
                PlayerReticleController.notifyTargetEnable(isEnabled);
        }


        /// <summary>
        /// SEトリガー再生要求.
        /// </summary>
        /// <param name="triggerID">トリガID.</param>
        protected void callSE(uint triggerID)
        {
            // Plays a sound trigger through the Wwise container when it is present.
            if (WwiseContainer != null)
                WwiseContainer.trigger(triggerID);
        }


        /// <summary>
        /// 武器表示・非表示.
        /// </summary>
        /// <param name="isDisp">true = 表示, false = 非表示.</param>
        protected void setWeaponDisp(bool isDisp)
        {
            if (EquipManager != null)
            {
                // Only the right-hand weapon is shown or hidden; nothing happens when no right
                // weapon is equipped.
                Weapon weaponRight = EquipManager.equipWeaponRight;
                if (weaponRight != null)
                    weaponRight.disp(isDisp);
            }
        }
        #endregion
    }
}
