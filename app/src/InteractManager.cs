/*
 * Keeps the list of registered interactable objects and, once per frame, picks the one nearest the
 * screen centre, highlights it, shows its key help and far or frame-out icons, and starts its
 * interaction when the interact button is pressed. Objects join and leave through
 * addInteractManager and removeInteractManager. doLateUpdate calls
 * getInteractObjectBaseNearCameraCenter to filter and rank them, passes the winner to selectObj
 * for material and key-help display, then updates icons for the other objects and checks the
 * button against item-use, inventory and combat-area restrictions. The static IsNowInteract,
 * NowInteractObject and KeyWait record the running interaction; interactStart and interactClear
 * set and clear them, and doOnDestroy resets them. doStart caches the camera, search light and
 * player, and doLateUpdate does nothing until a player is found.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using via;
using via.attribute;
using via.gui;

using app;
using app.Collision;

using app.vr;

namespace app {
	/// <summary>
	/// InteractManager
	/// </summary>
	[MenuCategory("Behavior/System/")]
	[UpdateOrder(10)]
	public class InteractManager : SingletonBehavior<InteractManager> {
		//------------------------------------------------------------
		public static bool IsNowInteract {
			// While true, isPermitInteract refuses every object and the selection scan lets
			// through only AutoInteract objects below the InteractAuto level.
			get { return _IsNowInteract; }
			set { _IsNowInteract = value; }
		}
		/// <summary>
		/// Shared lock taken by addInteractManager, removeInteractManager and setDetailSearchLight.
		/// </summary>
		private static object LockObj = new object();
		private static bool _IsNowInteract = false;

		/// <summary>
		/// Object of the running interaction; doLateUpdate force-terminates and clears it once it
		/// is disabled or its GameObject stops updating.
		/// </summary>
		public static InteractObjectBase NowInteractObject {
			get {  return _NowInteractObject; }
			set { _NowInteractObject = value;}
		}
		private static InteractObjectBase _NowInteractObject = null;

		/// <summary>
		/// Frame countdown. After an interaction starts it is set to 1, so the next doLateUpdate
		/// only decrements it to 0 and returns, skipping one frame of scanning and button input.
		/// </summary>
		public static int KeyWait {
			get { return _KeyWait; }
			set { _KeyWait = value; }
		}
		private static int _KeyWait = 0;

		/// <summary>
		/// When true, the scan ignores player-state restrictions (isCheckPermit stays false), so
		/// non-auto objects can still be picked while the player cannot otherwise operate.
		/// </summary>
		public static bool isForceInteractMove {
			get { return IsForceInteractMove; }
			set { IsForceInteractMove = value; }
		}
		private static bool IsForceInteractMove = false;

		/// <summary>
		/// Created in doAwake; source for both the selection scan and the icon pass in
		/// doLateUpdate.
		/// </summary>
		public List<InteractObjectBase> ListObj;

		/// <summary>
		/// Object chosen by the last selectObj call; a change is detected by comparing against it.
		/// </summary>
		InteractObjectBase SelectedInteractObject;
		private GameObject _PlayerObj;
		private IPlayerStatus _PlayerStatus;

		[Hide] public GameObject _MainCameraObj;
		[Hide] public Camera _MainCamera;

		[Hide] public GameObject DetailSearchLight;
		/// <summary>
		/// True while SelectedInteractObject has its material switched to Lock, so selectObj knows
		/// to restore UnLock when the selection moves.
		/// </summary>
		private bool _IsNowChangeMat;

		/// <summary>
		/// Whether key help is shown and for which setting; selectObj reopens it only when the
		/// setting differs from IsNowDispKeyHelpType.
		/// </summary>
		private bool IsNowDispKeyHelp;
		private KeyHelpPlayable.SettingData IsNowDispKeyHelpType;
		/// <summary>
		/// Screen position written by isInCameraView each time it projects a point; the scan reads
		/// it right after a successful isInCameraView call to rank that object.
		/// </summary>
		private vec2 ViewPos;

		private MenuHandle _DetailSearchMenuHandle;
		public MenuHandle DetailSearchMenuHandle {
			get { return _DetailSearchMenuHandle; }
			set { _DetailSearchMenuHandle = value; }
		}

		/// <summary>
		/// Rebuilt on every scan with the auto objects that passed all checks and were given
		/// setAutoInteract.
		/// </summary>
		public List<InteractObjectBase> ListObjInteractAuto = new List<InteractObjectBase>();

		/// <summary>
		/// One-line tutorial message opened for a message-type key help, or Guid.Empty when none is
		/// open.
		/// </summary>
		private Guid NowDispMessageID = Guid.Empty;

		WwiseContainerApp WwiseContainer;
		/// <summary>
		/// Set by ItemGetSeCall even when no WwiseContainer was found.
		/// </summary>
		[BrowsableAttribute(false)]
		[WwisePropertyAttribute]
		[DataMember]
		private string GetItemDataID = "";

		//------------------------------------------------------------
		public bool addInteractManager(InteractObjectBase obj) {
			bool lockTaken = false;
			object @lock = null;
			try {
				// Enter with ref lockTaken plus the finally block releases the lock only if it was
				// actually acquired, as a lock statement would.
				Monitor.Enter(@lock = LockObj, ref lockTaken);
				// Duplicates are not checked: adding an object twice lists it twice, and
				// List.Remove in removeInteractManager drops only the first occurrence.
				ListObj.Add(obj);
			}finally{
				if(lockTaken) {
					Monitor.Exit(@lock);
				}
			}
			// Returns true on every path that does not throw.
			return true;
		}

		//------------------------------------------------------------
		public bool removeInteractManager(InteractObjectBase obj) {
			bool lockTaken = false;
			object @lock = null;
			try {
				Monitor.Enter(@lock = LockObj, ref lockTaken);
				ListObj.Remove(obj);
			}finally{
				if(lockTaken) {
					Monitor.Exit(@lock);
				}
			}
			return true;
		}

		//------------------------------------------------------------
		public static List<InteractObjectBase> getInteractObjectBaseList() {
			// Returns the manager's own list, so callers see and change the same list the scans
			// use.
			return InteractManager.Instance.ListObj;
		}

		//------------------------------------------------------------
		public static List<InteractObjectBase> getInteractAutoObjectList() {
			return InteractManager.Instance.ListObjInteractAuto;
		}

		//------------------------------------------------------------
		public bool isPermitInteract(InteractObjectBase interactobjbase) {
			//強制操作中
			if (IsNowInteract) {
				// Checks run in order and the first failing one returns false: running
				// interaction, player state, null object, then pause.
				return false;
			}

			//操作不可
			if(_PlayerStatus != null) {
				// Player-state checks are skipped while no player status is cached.
				if(_PlayerStatus.IsPlayerNoneOperatable || _PlayerStatus.IsGrappleMotion || (!_PlayerStatus.isInteractVisible)) {
					return false;
				}
			}
			if(interactobjbase == null) {
				return false;
			}

			//ポーズ中はピンポイント解析しかできない
			if(GameManager.Instance.isInteractPause() && (!interactobjbase.isMoveInteractPause())) {
				return false;
			}
			return true;
		}

		//------------------------------------------------------------
		public bool isDetailSearch() {
			//操作中
			if (IsNowInteract && NowInteractObject != null && NowInteractObject.InteractType == InteractObjectBase.Type.ManualDetailSearch) {
				// True only for a ManualDetailSearch interaction whose object is not an
				// InteractWeapon.
				InteractWeapon weapon = NowInteractObject as InteractWeapon;
				if (weapon == null) {
					return true;
				}
			}
			return false;
		}

		//------------------------------------------------------------
		public bool isEnemyTriggerInCheck() {
			if (NowInteractObject != null && NowInteractObject.EnemyCheck != null && NowInteractObject.EnemyCheck.IsEnemyTriggerInCheck) {
				return true;
			}
			return false;
		}

		//------------------------------------------------------------
		public InteractObjectBase getInteractObjectBaseNearCameraCenter() {
			InteractObjectBase lastInteractObj = null;
			// Starting bound for the weighted screen distance; the first qualifying candidate
			// always beats it, and later ones replace it when their distance is equal or smaller.
			float fLastDist = 100000.0f;
			if (_MainCamera == null) {
				return lastInteractObj;
			}

			if (!MenuManager.Instance.isCanInteract()) {
				return lastInteractObj;
			}

			bool isCheckPermit = false;
			if (_PlayerStatus != null) {
				if (IsForceInteractMove) {
					isCheckPermit = false;
				}else {
					// isCheckPermit true means the player is restricted, and then only
					// AutoInteract objects get past the category check below.
					isCheckPermit = _PlayerStatus.IsPlayerNoneOperatable || _PlayerStatus.IsGrappleMotion || (!_PlayerStatus.isInteractVisible);
				}
			}
			vec3 cameraPos = _MainCameraObj.Transform.Position;
			// Screen centre in pixels, e.g. (960, 540, 0) for a 1920x1080 view.
			vec3 pivotPos = new vec3(SceneManager.MainView.Size.w*0.5f, SceneManager.MainView.Size.h*0.5f, 0);
			vec3 playerPos = _PlayerObj.Transform.Position;
			vec3 playerPos_NoY = playerPos;
			playerPos_NoY.y = 0;
			// Cleared first so the list holds only this scan's auto objects.
			ListObjInteractAuto.Clear();

			bool isInteractPause = GameManager.Instance.isInteractPause();
			foreach (var obj in ListObj) {
				//CameraInDistMaxSqだけで調べているときは、removeLateしたオブジェクトの有無を調べる必要あり
				bool isCheckPriority = true;
				// Both icon flags are reset for every object, including ones skipped below, so the
				// icon pass in doLateUpdate only sees flags set by this scan.
				obj.FarIconDisp.IsDisp = false;
				obj.FarIconDisp.IsDispFrameOut = false;
				bool bFarEnable = obj.FarIconDisp.IsEnable;
				if (obj.IsEnable) {
					if (!isCheckPermit || obj.InteractCategory == InteractObjectBase.Category.AutoInteract) {
						//ChangeInteractは何もしない
						if (obj.InteractCategory != InteractObjectBase.Category.ChangeInteract) {
							if (!isInteractPause || obj.isMoveInteractPause()) {
								//すでに操作中は自動, 自動推奨操作は不可
								if (IsNowInteract) {
									// In both branches an object at or above the InteractAuto
									// level is skipped; during an interaction the object must also
									// be AutoInteract.
									if (obj.InteractCategory != InteractObjectBase.Category.AutoInteract) {
										continue;
									}
									if (obj.InteractLevel < InteractObjectBase.Level.InteractAuto) {
									}else{
										continue;
									}
								}else{
									//すでに操作中でないなら自動推奨操作も可能
									if (obj.InteractLevel >= InteractObjectBase.Level.InteractAuto) {
										continue;
									}
								}

								vec3 targetPos = obj.GameObject.Transform.Position;
								//遠方アイコン判定用に外枠アイコンのみ先に調べる
								obj.FarIconDisp.IsDispFrameOut = true;
								//高さ調整は甘くしておく
								float fNowYDist = targetPos.y - playerPos.y;
								// Target must sit between 0.5 below and 2.5 above the player: with
								// the player at y=10, 12.4 passes while 12.5 and 9.5 are rejected.
								if((fNowYDist >= 2.5f) || (fNowYDist <= -0.5f)){
									continue;
								}

								vec3 targetPos_NoY = targetPos;
								targetPos_NoY.y = 0;
								// Squared horizontal distance: an XZ offset of (3, 4) gives 25,
								// compared with the squared thresholds below.
								float fNowTargetPlayerDist_LenSq = (playerPos_NoY - targetPos_NoY).lengthSq();
								// Beyond FarCameraInDistSq with far icons enabled, the object
								// skips every later check and can be neither selected nor flagged
								// IsDisp.
								if(bFarEnable && (fNowTargetPlayerDist_LenSq >= obj.FarIconDisp.FarCameraInDistSq)) {
									//遠方アイコン有効で、複数フレーム検査する場合は、アイコン表示だけ省略する
								}else{
									// Beyond CameraInDistMaxSq but still inside far range, the
									// object keeps going for the far icon only; isCheckPriority
									// false stops it from being selected.
									if(fNowTargetPlayerDist_LenSq >= obj.CameraInDistMaxSq) {
										//遠方アイコンが有効でない場合は、遠方アイコン系の判定処理を全部省略
										if (!bFarEnable) {
											continue;
										}else{
											isCheckPriority = false;
										}
									}

									// Only objects whose GameObject is updating are considered.
									if (obj.GameObject.Update) {
										// A detail-search object whose root is the player or an
										// Enemy-tagged object is skipped; a null root passes.
										if (obj.InteractType != InteractObjectBase.Type.ManualDetailSearch || obj.GameObject.Transform.Root == null || ((obj.GameObject.Transform.Root.GameObject != _PlayerObj) && (obj.GameObject.Transform.Root.GameObject.Tag != "Enemy"))) {
											if (obj.IsCheckAngle) {
												// The camera position must lie within CheckRange
												// degrees in front of the object.
												if (MathEx.isFrontDeg(obj.GameObject.Transform, _MainCamera.GameObject.Transform.Position, obj.CheckRange)) {
												} else {
													continue;
												}
											}else {
												// Push-move objects pass only when their forward
												// direction and the camera's, as XZ angles, are
												// within 30 degrees of each other.
												if (obj.InteractType == InteractObjectBase.Type.ManualPushMove)
												{
													//押し戻し系はかなり厳しめに向きを調べる　
													//インタラクトエリアではなく、オブジェクトの中央座標の向きを調べているので
													//厳しさ緩める
													if (!MathEx.isSameDirDeg(MathEx.xzAngleDeg(obj.GameObject.Transform.AxisZ), MathEx.xzAngleDeg(_MainCamera.GameObject.Transform.AxisZ), 30))
													{
														continue;
													}
												}
											}
											vec3 checkPos = targetPos;
											// Intersection test off here; CameraInRateX and
											// CameraInRateY give the centred fraction of the
											// screen the object must fall in.
											if (isInCameraView(targetPos, obj.CameraInRateX, obj.CameraInRateY, false)) {
												// Auto objects are triggered at once and collected,
												// and never compete for selection.
												if (obj.InteractCategory == InteractObjectBase.Category.AutoInteract) {
													obj.setAutoInteract(_PlayerObj);
													ListObjInteractAuto.Add(obj);
												}else{
													if(bFarEnable) {
														obj.FarIconDisp.IsDisp = true;
													}

													if(isCheckPriority) {
														vec3 viewPosTmp = new vec3();
														viewPosTmp.x = ViewPos.x;
														viewPosTmp.y = ViewPos.y;
														viewPosTmp.z = 0;

														// Pixel distance from screen centre, divided by
														// CameraInPriority when nonzero: 200 px with
														// priority 2 becomes 100 and beats an unweighted
														// object at 150 px.
														var distTmp = (viewPosTmp - pivotPos).length();
														if(obj.CameraInPriority != 0) {
															distTmp /= obj.CameraInPriority;
														}

														//最も近いものを取得
														if (distTmp <= fLastDist) {
															// Because the comparison is <=, ties go to the
															// object later in ListObj. With IsRayCheck, a ray
															// hit between camera and object blocks it from being
															// taken.
															if (obj.IsRayCheck) {
																if (rayCheck(obj, checkPos)) {
																}else{
																	lastInteractObj = obj;
																	fLastDist = distTmp;
																}
															}else {
																lastInteractObj = obj;
																fLastDist = distTmp;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Null when the camera is missing, the menu forbids interaction, or nothing qualifies.
			return lastInteractObj;
		}

		//------------------------------------------------------------
		public static bool lengthCheck(InteractObjectBase obj, vec3 checkPos, float checkLength) {
			if(obj == null) {
				return false;
			}

			// checkLength is compared as a squared length: a distance of 3 gives 9, which passes
			// for checkLength 9 or more.
			if ((checkPos - obj.GameObject.Transform.Position).lengthSq() <= checkLength) {
				return true;
			}
			return false;
		}

		//------------------------------------------------------------
		public bool rayCheck(InteractObjectBase obj, vec3 checkPos) {
			vec3 startPos = _MainCameraObj.Transform.Position;
			// castRay true means something on the TerrainCheckCharacter filter lies between camera
			// and point, so true here means blocked.
			bool isHit = CollisionSystem.Instance.castRay(startPos, checkPos, CollisionSystem.Filter.TerrainCheckCharacter, false);
			return isHit;
		}

		//------------------------------------------------------------
		public bool rayCheckEFF(InteractObjectBase obj, vec3 checkPos) {
			vec3 startPos = _MainCameraObj.Transform.Position;
			// Same test on the EffectCheckVision filter; used for far icons with IsRayCheckEFF.
			bool isHit = CollisionSystem.Instance.castRay(startPos, checkPos, CollisionSystem.Filter.EffectCheckVision, false);
			return isHit;
		}

		//------------------------------------------------------------
		public void ItemGetSeCall(string itemdataID)
		{
			// The trigger is sent only when a WwiseContainer was found in doAwake.
			GetItemDataID = itemdataID;
			if (WwiseContainer != null)
			{
				WwiseContainer.trigger("SND_DF_SYSTEM_ID_INTARACT");
			}
		}
		//------------------------------------------------------------
		public void seCall(string triggerID) {
			if(WwiseContainer != null) {
				WwiseContainer.trigger(triggerID);
			}
		}

		//------------------------------------------------------------
		public void resetSelect() {
			// Selecting null restores the previous object's material and hides any key help.
			selectObj(null);
		}

		//------------------------------------------------------------
		public void interactStart(InteractObjectBase interactobj) {
			if (interactobj != null) {
				// Clearing first terminates any running interaction and resets the selection
				// before the new object is recorded.
				interactClear();
				IsNowInteract = true;
				NowInteractObject = interactobj;
			}
		}

		//------------------------------------------------------------
		public void interactClear(){
			if (IsNowInteract && NowInteractObject != null) {
				// ForcedTermination is called only when both the flag and the object are set.
				NowInteractObject.ForcedTermination();
			}
			IsNowInteract = false;
			NowInteractObject = null;
			resetSelect();
		}

		//------------------------------------------------------------
		public void setDetailSearchLight(bool onoff){
			bool lockTaken = false;
			object @lock = null;
			try {
				// Retries the lookup in case doStart ran before the camera existed; a newly found
				// light is deactivated by getDetailSearchLight, then onoff is applied.
				Monitor.Enter(@lock = LockObj, ref lockTaken);
				if (DetailSearchLight == null) {
					DetailSearchLight = getDetailSearchLight();
				}
				Util.setActive(DetailSearchLight, onoff);
			}finally{
				if(lockTaken) {
					Monitor.Exit(@lock);
				}
			}
		}

		//------------------------------------------------------------
		public bool getInteractButton() {
			// A MessageHeal key help is answered with the QuickUseItem command; every other case
			// uses Decide.
			if(SelectedInteractObject != null && SelectedInteractObject.TargetKeyHelpSetting != null && SelectedInteractObject.TargetKeyHelpSetting.DispType == KeyHelpPlayable.DispTypeDef.MessageHeal)
			{
				return MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.QuickUseItem, true);
			}
			return MenuManager.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, true);
		}

		//------------------------------------------------------------
		protected override void doAwake() {
			// ListObj exists only from here on, so registration and the scans rely on doAwake
			// having run.
			ListObj = new List<InteractObjectBase>();
			IsForceInteractMove = false;
			// May be null; both sound methods check before triggering.
			WwiseContainer = base.GameObject.getComponent<WwiseContainerApp>();
		}

		//------------------------------------------------------------
		protected override void doStart(){
			// Order matters: getDetailSearchLight searches under _MainCameraObj, which
			// getMainCamera sets.
			getMainCamera();
			getDetailSearchLight();
			getPlayer();
		}

		//------------------------------------------------------------
		protected override void doLateUpdate() {
			// Until a player is found nothing else runs, including the termination check and the
			// KeyWait countdown.
			if(_PlayerObj == null) {
				if (getPlayer() == null) {
					return;
				}
			}

			// Runs before the KeyWait check, so a finished interaction is cleared even on a wait
			// frame.
			if (IsNowInteract && NowInteractObject != null) {
				bool isFinish = false;
				if (!NowInteractObject.Enabled) {
					isFinish = true;
				}
				if(NowInteractObject.GameObject != null) {
					if (!NowInteractObject.GameObject.Update) {
						isFinish = true;
					}
				}
				if (isFinish) {
					NowInteractObject.ForcedTermination();
					IsNowInteract = false;
					NowInteractObject = null;
				}
			}

			// A waiting frame returns before scanning, so selection, icons and input are left as
			// they were.
			if (KeyWait > 0) {
				KeyWait--;
				return;
			}

			if (_MainCamera == null) {
				getMainCamera();
			}

			// In stereo mode the camera object is moved to the player camera's position for the
			// scan and put back afterwards, so later code sees its original position.
			vec3 cameraPos = _MainCameraObj.Transform.Position;
			bool isStereoWithInstanceCheck = VrManager.IsStereoModeWithInstanceCheck;
			if (isStereoWithInstanceCheck && SingletonBehavior<CameraManager>.Instance.playerCamera != null)
			{
				_MainCameraObj.Transform.Position = SingletonBehavior<CameraManager>.Instance.playerCamera.CameraPosition;
			}
			InteractObjectBase lastInteractObj = getInteractObjectBaseNearCameraCenter();

			if (isStereoWithInstanceCheck && SingletonBehavior<CameraManager>.Instance.playerCamera != null)
			{
				_MainCameraObj.Transform.Position = cameraPos;
			}

			//アイコン処理
			selectObj(lastInteractObj);

			// Frame-out and far icons are not updated during a scene transition or while the HUD
			// option is off.
			bool isCheckFrameOutIcon = true;
			if (AAASceneTransitionController.EnableBehavior)
			{
				isCheckFrameOutIcon = false;
			}
			if (!MenuManager.Instance.isOptionDisplayHUD)
			{
				isCheckFrameOutIcon = false;
			}

			if (isCheckFrameOutIcon) {
				bool isCanInteract_DispFrameOutIcon = true;
				if (!MenuManager.Instance.isCanInteract())
				{
					isCanInteract_DispFrameOutIcon = false;
				}

				foreach (var obj in ListObj) {
					bool is_NowFrameOutDisp = false;
					if (isCanInteract_DispFrameOutIcon) {
						// Only non-selected objects that the scan flagged IsDisp this frame may
						// show a far icon.
						if(obj != lastInteractObj && obj.FarIconDisp.IsDisp) {
							bool bRayOK = false;
							// Ray choice: EffectCheckVision if IsRayCheckEFF, else
							// TerrainCheckCharacter if IsRayCheckSCR, else no ray; a hit keeps the
							// far icon hidden.
							if (obj.FarIconDisp.IsRayCheckEFF) {
								if (rayCheckEFF(obj, obj.GameObject.Transform.Position)) {
								}else{
									bRayOK = true;
								}
							} else if (obj.FarIconDisp.IsRayCheckSCR) {
								if (rayCheck(obj, obj.GameObject.Transform.Position)) {
								}else{
									bRayOK = true;
								}
							} else {
								bRayOK = true;
							}

							if (bRayOK) {
								//遠方アイコン生成
								if (obj.FarIconDisp.FarIconObj == null) {
									// Created once and parented to the object's parent so it
									// follows the object.
									obj.FarIconDisp.FarIconObj = GameManager.Instance.InteractPointGuide_FarIcon.instantiate(obj.GameObject.Transform.Position);
									if (obj.GameObject.Transform.Parent != null) {
										obj.FarIconDisp.FarIconObj.Transform.Parent = obj.GameObject.Transform.Parent;
									}
								} 
								//外枠アイコン非表示
								if (obj.FarIconDisp.FrameOutObj != null) {
									obj.FarIconDisp.FrameOutObj.UpdateSelf = false;
									obj.FarIconDisp.FrameOutObj.DrawSelf = false;
								}
								//遠方アイコン表示
								if (obj.FarIconDisp.FarIconObj != null) {
									// Marks the far icon as shown, which skips the hide and
									// frame-out handling below for this object.
									is_NowFrameOutDisp = true;
									obj.FarIconDisp.FarIconObj.UpdateSelf = true;
									obj.FarIconDisp.FarIconObj.DrawSelf = true;
								}
							}
						}
					}

					//外枠アイコン表示オフなら遠方アイコンも非表示で終了
					if (!is_NowFrameOutDisp) {
						//遠方アイコン非表示
						if (obj.FarIconDisp.FarIconObj != null) {
							// Far icon is hidden whenever it was not shown this frame.
							obj.FarIconDisp.FarIconObj.UpdateSelf = false;
							obj.FarIconDisp.FarIconObj.DrawSelf = false;
						}

						//強制でない場合は、ここで無くなっていることがあるので、確認してほしい
						if (obj.FarIconDisp.FrameOutObj == null) {
							// A frame-out icon is created only for ForceDisp objects.
							if (obj.FarIconDisp.ForceDisp) {
								//外枠アイコン生成
								obj.FarIconDisp.FrameOutObj = GameManager.Instance.InteractPointGuide_FrameOut.instantiate(obj.GameObject.Transform.Position);
								if (obj.GameObject.Transform.Parent != null) {
									obj.FarIconDisp.FrameOutObj.Transform.Parent = obj.GameObject.Transform.Parent;
								}
							}
						}else {
							// Hidden unless the object is ForceDisp, updating, flagged
							// IsDispFrameOut by the scan, not selected, and interaction is
							// allowed; when shown only UpdateSelf is set and DrawSelf is left as
							// it was.
							if (obj.FarIconDisp.FrameOutObj != null) {
								//強制で非表示以下以外をすべて表示したいので、逆判定
								if (!obj.FarIconDisp.ForceDisp || !obj.GameObject.Update || !obj.FarIconDisp.IsDispFrameOut || obj == lastInteractObj || !isCanInteract_DispFrameOutIcon) {
									//強制でない場合は、ここで無くなっていることがあるので、確認してほしい
									//外枠アイコン非表示
									obj.FarIconDisp.FrameOutObj.UpdateSelf = false;
									obj.FarIconDisp.FrameOutObj.DrawSelf = false;
								}else{
									//表示状態の場合、現在地が高いので非表示になったり、TestingになってLateRemoveされたりする
									obj.FarIconDisp.FrameOutObj.UpdateSelf = true;
								}
							}
						}
					}
				}
			}

			//入力処理
			if (getInteractButton()) {
				// The button is acted on only when the scan produced a target.
				if (lastInteractObj != null) {
					bool isPermit = true;
					//操作していないなら
					if (!IsNowInteract)
					{
						// With no running interaction, only objects below the InteractAuto level
						// may start.
						if(lastInteractObj.InteractLevel >= InteractObjectBase.Level.InteractAuto) {
							isPermit = false;
						}
					}else{
						// During an interaction a new one starts only if the current one is
						// ManualDetailSearch and the target is at or above InteractAuto and of one
						// of the four listed types.
						isPermit = false;
						if (NowInteractObject.InteractType == InteractObjectBase.Type.ManualDetailSearch)
						{
							if (lastInteractObj.InteractLevel >= InteractObjectBase.Level.InteractAuto)
							{
								if (lastInteractObj.InteractType == InteractObjectBase.Type.ManualDetailSearch || lastInteractObj.InteractType == InteractObjectBase.Type.ManualSendFsmEvent || lastInteractObj.InteractType == InteractObjectBase.Type.AutoSendFsmEvent || lastInteractObj.InteractType == InteractObjectBase.Type.ManualSendMessage)
								{
									isPermit = true;
								}
							}
						}
					}

					//使用中は発動できない
					if (isPlayerUseItem()) {
						// While the player is using an item, nothing starts.
						isPermit = false;
					} 

					// Nothing starts if the object's item cannot be added to the inventory.
					if (isItemFull(lastInteractObj)) {
						isPermit = false;
					}

					//戦闘状態などでの強制停止
					if(isTriggerInStopInteract(lastInteractObj)) {
						// Shows a two-second message, the object's own EnemyCheckMessage if set,
						// otherwise InteractText_Com_007.
						DrawMessageParam p = new DrawMessageParam(GameObject, null);
						p.IsDispUntilSoundEnd = false;
						p.DispTime = 2.0f;
						Guid msgID = MsgID.InteractText_Com_007;
						if(lastInteractObj.EnemyCheck.EnemyCheckMessage != Guid.Empty) {
							msgID = lastInteractObj.EnemyCheck.EnemyCheckMessage;
						}
						MessageSystem.Instance.drawMessage(msgID, p, true);

						isPermit = false;
					}

					if (isPermit) {
						// Ends the current interaction, clears the highlight and key help, starts
						// the new one, then skips the next frame through KeyWait.
						if (IsNowInteract && NowInteractObject != null) {
							NowInteractObject.ForcedTermination();
						}
						resetSelect();

						lastInteractObj.setInteract(_PlayerObj);
						KeyWait = 1;
					}
				}
			}
		}

		/// <summary>
		/// アイテム追加判定（アイテムがない場合は除外しない）
		/// </summary>
		/// <param name="interactObj"></param>
		/// <returns></returns>
		public bool isItemFull(InteractObjectBase interactObj) {
			// With no active inventory the object is never treated as full.
			Inventory inventory = Inventory.getActivePlayerInventory();
			if(inventory == null) {
				return false;
			}

			// Item comes from ItemBase, or failing that from the Item component on
			// InventoryInCheck's target object.
			Item item = interactObj.ItemBase;
			if(item == null && interactObj.InventoryInCheck != null) {
				if(!interactObj.InventoryInCheck.ItemGameObj.IsEmpty && interactObj.InventoryInCheck.ItemGameObj.Target != null) {
					item = interactObj.InventoryInCheck.ItemGameObj.Target.getComponent<Item>();
				}
			}

			if (item != null) {
				if (!inventory.isCanAddItem(item)) {
					return true;
				}
			}
			return false;
		}

		//------------------------------------------------------------
		private bool isPlayerUseItem() {
			//プレイヤーがアイテム使用中
			if (_PlayerStatus != null && _PlayerStatus.isUseItem) {
				return true;
			}

			return false;
		}

		//------------------------------------------------------------
		private void selectObj(InteractObjectBase selectObj) {
			//前回同様なら何もしない
			if (SelectedInteractObject != selectObj) {
				//一つ前のものマテリアルを元に戻す
				if (SelectedInteractObject != null && _IsNowChangeMat) {
					// Restores the previous object's material before switching.
					_IsNowChangeMat = false;
					SelectedInteractObject.changeMaterialStatus(InteractMaterialControl.Status.UnLock);
				}

				SelectedInteractObject = selectObj;
				// isNullObj is true when selectObj is not null, and only then is the new object
				// locked and the flag set.
				bool isNullObj = false;
				if (selectObj != null) {
					isNullObj = true;
				}

				if (isNullObj) {
					_IsNowChangeMat = true;
					selectObj.changeMaterialStatus(InteractMaterialControl.Status.Lock);
				}
			}

			// Key help is handled only while an object is selected and locked.
			if (_IsNowChangeMat) {
				if (SelectedInteractObject.isDispTargetKeyHelp()) {
					{
						//objに変更があるときだけ画像検査をし直す
						if (!IsNowDispKeyHelp || IsNowDispKeyHelpType != SelectedInteractObject.TargetKeyHelpSetting) {
							// Refreshed only when key help was hidden or the selected object's
							// setting differs from the one shown.
							IsNowDispKeyHelp = true;

                            // Question icon and item are worked out only for objects without an
                            // ItemBase that have InventoryInCheck.
                            bool isQuestionIconDisp = false;
							Item item = SelectedInteractObject.ItemBase;
							if (item == null && SelectedInteractObject.InventoryInCheck != null) {
                                if (SelectedInteractObject.InventoryInCheck.DispQuestionIcon)
                                {
                                    isQuestionIconDisp = true;
                                }
                                if (!SelectedInteractObject.InventoryInCheck.ItemGameObj.IsEmpty && SelectedInteractObject.InventoryInCheck.ItemGameObj.Target != null) {
									item = SelectedInteractObject.InventoryInCheck.ItemGameObj.Target.getComponent<Item>();
								}
							}

							//重複をまとめる
							if (NowDispMessageID != Guid.Empty)
							{
								// Closes the earlier one-line message so at most one stays open.
								MenuManager.Instance.closeTutorial_OneLine(NowDispMessageID);
								NowDispMessageID = Guid.Empty;
							}
							if (SelectedInteractObject.TargetKeyHelpSetting != null) {
								//キーヘルプ表示タイプがメッセージだったら、PlatStyleを無視
								if(SelectedInteractObject.TargetKeyHelpSetting.DispType == KeyHelpPlayable.DispTypeDef.Message || SelectedInteractObject.TargetKeyHelpSetting.DispType == KeyHelpPlayable.DispTypeDef.MessageHeal)
								{
									// Message types open a one-line tutorial with the setting's
									// message ID and hide the key-help playable and point guide.
									NowDispMessageID = SelectedInteractObject.TargetKeyHelpSetting.MessageID;

									MenuManager.Instance.openTutorial_OneLine(NowDispMessageID, 0.0f);
									MenuManager.Instance.fadeOutKeyHelpPlayable();
									MenuManager.Instance.endDispInteractPointGuide();
								}
								else
								{
									// Other types open the key-help playable with item and
									// question icon, plus a point guide at the object.
									MenuManager.Instance.openDispKeyHelpPlayable(SelectedInteractObject.TargetKeyHelpSetting, item, isQuestionIconDisp, 0);
									MenuManager.Instance.dispInteractPointGuide(SelectedInteractObject.GameObject, SelectedInteractObject.TargetKeyHelpSetting.MessageID);
								}
							}
							// Remembered even when the setting is null; in that case
							// IsNowDispKeyHelp becomes true while nothing was opened.
							IsNowDispKeyHelpType = SelectedInteractObject.TargetKeyHelpSetting;
						}
					}
				} else {
					//キーヘルプ表示中なら非表示にする
					if (IsNowDispKeyHelp) {
						// Hides key help once the selected object no longer wants it.
						IsNowDispKeyHelp = false;
						MenuManager.Instance.fadeOutKeyHelpPlayable();
						MenuManager.Instance.endDispInteractPointGuide();

						if (NowDispMessageID != Guid.Empty)
						{
							MenuManager.Instance.closeTutorial_OneLine(NowDispMessageID);
							NowDispMessageID = Guid.Empty;
						}
					}
				}
			}else {
				//キーヘルプ表示中なら非表示にする
				if (IsNowDispKeyHelp) {
					IsNowDispKeyHelp = false;
					MenuManager.Instance.fadeOutKeyHelpPlayable();
					MenuManager.Instance.endDispInteractPointGuide();

					if (NowDispMessageID != Guid.Empty)
					{
						MenuManager.Instance.closeTutorial_OneLine(NowDispMessageID);
						NowDispMessageID = Guid.Empty;
					}
				}
			}

			// While key help is shown, the restriction flag is recalculated on every call.
			if (IsNowDispKeyHelp) {
				//戦闘状態などでの強制停止
				if (isTriggerInStopInteract(selectObj)) {
					// Restricted while a StopInteract area holds both player and a qualifying
					// enemy, or while an item is in use.
					MenuManager.Instance.setRestrictKeyHelp(true);
					return;
				}

				//使用中は発動できない
				if (isPlayerUseItem()) {
					MenuManager.Instance.setRestrictKeyHelp(true);
					return;
				}

				MenuManager.Instance.setRestrictKeyHelp(false);
			}
		}

		//------------------------------------------------------------
		public Camera getMainCamera(){
			// Cached; looked up again on each call while still null.
			if (_MainCamera == null) {
				_MainCamera = CameraManager.Instance.mainCamera;
				if (_MainCamera != null) {
					_MainCameraObj = _MainCamera.GameObject;
				}
			}
			return _MainCamera;
		}

		//------------------------------------------------------------
		public GameObject getDetailSearchLight() {
			if (DetailSearchLight == null) {
				if(_MainCameraObj != null) {
					// Looks for a child named DetailSearchLight under the camera and deactivates
					// it when found.
					DetailSearchLight = Util.findChild(_MainCameraObj, "DetailSearchLight");
					if(DetailSearchLight != null) {
						Util.setActive(DetailSearchLight, false);
					}
				}
			}
			return DetailSearchLight;
		}

		//------------------------------------------------------------
		public GameObject getPlayer() {
			if (_PlayerObj == null) {
				// Player status is cached together with the player object.
				_PlayerObj = GameManager.getPlayer();
				if (_PlayerObj != null) {
					_PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(_PlayerObj);
				}
			}
			return _PlayerObj;
		}

		//------------------------------------------------------------
		public bool isInCameraView(vec3 checkPos, float checkRangeX, float checkRangeY, bool checkIntersect) {
			// Centred window: checkRangeX 0.6 gives 0.2 to 0.8 of the screen width.
			float minRateX = 0.5f - checkRangeX * 0.5f;
			float maxRateX = 0.5f + checkRangeX * 0.5f;

			float minRateY = 0.5f - checkRangeY * 0.5f;
			float maxRateY = 0.5f + checkRangeY * 0.5f;

			//カメラ逆方向のピンポイント検出は判定しない（X圧縮されて画面内で検出されてしまうので）
			if (MathEx.isFrontDeg(_MainCameraObj.Transform, checkPos, 180)) {
				return false;
			}

			// Returns false before projecting whenever MathEx.isFrontDeg with 180 degrees is true,
			// so such points never reach the screen-rate test.
			var viewPos = via.math.worldPos2ScreenPos(checkPos, _MainCamera.ViewMatrix, _MainCamera.ProjectionMatrix, SceneManager.MainView.Size);

			vec2 viewRate;
			// Pixel position over view size, e.g. x=1344 on a 1920-wide view gives 0.7, inside 0.2
			// to 0.8.
			viewRate.x = viewPos.x / SceneManager.MainView.Size.w;
			viewRate.y = viewPos.y / SceneManager.MainView.Size.h;

			// Written whenever a point is projected, even if it then falls outside the window.
			ViewPos = viewPos;
			if (viewRate.x >= minRateX && viewRate.x <= maxRateX) {
				if (viewRate.y >= minRateY && viewRate.y <= maxRateY) {
					//カメラとの間に当たり判定が無いかの検査
					if (checkIntersect) {
						if (isIntersectFromCamera(_MainCamera, checkPos)) {
							return false;
						}
					}
					return true;
				}
			}

			return false;
		}

		//------------------------------------------------------------
		public bool isIntersectFromCamera(Camera _camera, vec3 checkPos) {
			bool isHit = CollisionSystem.Instance.castRay(_camera.GameObject.Transform.Position, checkPos, CollisionSystem.Filter.TerrainCheckCharacter, false);
			return isHit;
		}

		//------------------------------------------------------------
		public bool isTriggerInStopInteract(InteractObjectBase interactObj) {
			// Objects that do not need the enemy check never stop interaction.
			if(interactObj != null && (!interactObj.EnemyCheck.IsEnemyTriggerInCheck)) {
				return false;
			}

			bool bInPlayer = false;
			bool bInEnemy = false;

			// Flags carry across all StopInteract areas, so the player in one area and an enemy in
			// another also return true.
			var findList = AreaHitManager.Instance.getAreaHitList(AreaHitObj.AreaHitType.StopInteract);
			foreach (var hitObj in findList) {
				if (hitObj != null) {
					foreach (GameObject enterObj in hitObj.listobj) {
						if ("Player" == enterObj.Tag) {
							//プレイヤーが確定
							bInPlayer = true;
						} else if ("Enemy" == enterObj.Tag) {
							// With IsCheckNotDiscovery any enemy counts; otherwise the enemy's
							// EnemyStatus must report isDiscovery.
							if (interactObj.EnemyCheck.IsCheckNotDiscovery) {
								bInEnemy = true;
							} else {
								//確認２につかっているので、敵の場合は発見状態でないと中止しない
								EnemyStatus esm = enterObj.getComponent<EnemyStatus>();
								if (esm != null && esm.isDiscovery) {
									bInEnemy = true;
								}
							}
						}

						//双方がインしていたらOK
						if (bInPlayer) {
							if (bInEnemy) {
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		//------------------------------------------------------------
		protected override void doOnDestroy() {
			// Clears the singleton and the static interaction state so a later manager starts
			// fresh.
			InteractManager._Instance = null;

			IsNowInteract = false;
			NowInteractObject = null;
			KeyWait = 0;
		}
	}
}
