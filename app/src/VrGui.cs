/*
 * Places a GUI component's view in 3D space while stereo VR is on, and puts its flat settings back
 * when it is off. Each lateUpdate compares the VR state with a cached flag and calls setVrMode on
 * a change, which backs up and replaces, or restores, the view type, depth test, screen size, soft
 * particle settings and state pattern. While in VR it then moves, scales and rotates the owning
 * GameObject from the active TrackingParam: following a camera, player or chosen object, a
 * controller, a fixed world point, or a pose captured when a menu opens. Menu open, close and
 * position reset notifications drive that captured pose, which can also be taken from another
 * menu's VrGui. State is guarded by locking the tracking parameter list, and a black fade is
 * requested from MenuManager while the setting asks for it and the menu is open.
 */
using via;
using via.gui;
using debug = via.debug;

namespace app
{
	//===============================================================================
	// カメラ/プレイヤー/任意のオブジェクト等の指定の移動オフセットを加味しつつついてくる対象
	[via.attribute.UpdateOrder(60)]
	public class VrGui : vr.VrBehavior
	{
		#region データメンバー

		//----------------------------------------------------------
		// (L)追従設定
		[via.attribute.DataMember]
		[via.attribute.Description("追従設定")]
		private System.Collections.Generic.List<TrackingParam> _TrackingParams = new System.Collections.Generic.List<TrackingParam>();

		//----------------------------------------------------------
		// デフォルトの追従設定のインデックス
		[via.attribute.DataMember]
		[via.attribute.Description("デフォルトの追従設定のインデックス")]
		private int _DefaultTrackingParamIndex = 0;

		#endregion


		#region 内部変数

		//----------------------------------------------------------
		// GUIコンポーネント
		private GUI _GuiComponent = null;

		//----------------------------------------------------------
		// VRモードの判定
		private bool _IsVrMode = false;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいた値が有効か？
		private bool _IsValidBackupValue = false;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいたビュータイプ
		private via.gui.ViewType _BackupViewType = via.gui.ViewType.OVERLAY;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいた深度テスト
		private bool _BackupDepthTest = false;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいたスクリーンサイズ
		private via.Size _BackupScreenSize = new via.Size(0, 0);

		//----------------------------------------------------------
		// VRモードになる前に記録しておいたSoftParticleDistType
		private via.gui.SoftParticleDistType _BackupSpDistType;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいたSoftParticleDist
		private float _BackupSpDist = 0.0f;

		//----------------------------------------------------------
		// VRモードになる前に記録しておいたステートパターンのインデックス
		private uint _BackupRootStatePtnIndex = 0;

		//----------------------------------------------------------
		// 位置のオフセットのZ値
		private float _OffsetZ = 1.0f;

		//----------------------------------------------------------
		// 使用中のトラッキングパラメータのインデックス
		private int _ActiveTrackParamIndex = 0;

		//----------------------------------------------------------
		// 使用中のトラッキングパラメータ
		private TrackingParam _ActiveTrackParam = null;

		//----------------------------------------------------------
		// 黒い背景を表示中か？
		private bool _IsDispBlackBg = false;

		//----------------------------------------------------------
		// メニュー系ビヘイビアのキャッシュ
		private MenuBase _MenuBehavior = null;

		//----------------------------------------------------------
		// インタラクトポイントガイドのキャッシュ
		private InteractPointGuide _InteractPtGuide = null;

		//----------------------------------------------------------
		// 固定モード時に回転を更新するか？
		private bool _IsFixedTransUpdateRot = false;

		//----------------------------------------------------------
		// 固定モードの基準値を算出済みか？
		private bool _IsCalcedFixTransStandardParam = false;

		//----------------------------------------------------------
		// 固定モード時の基準となるプレイヤー座標
		private vec3 _FixTransStandardPlPos;

		//----------------------------------------------------------
		// 固定モード時の基準となるカメラ座標
		private vec3 _FixTransStandardCamPos;

		//----------------------------------------------------------
		// 固定モード時の基準となるカメラのオイラー角
		private vec3 _FixTransStandardCamRot;

		//----------------------------------------------------------
		// 固定モード時の基準からUIまでのオフセット
		private vec3 _OffsetPosPlBody2Ui;

		#endregion


		//===========================================================
		#region プロパティ

		//----------------------------------------------------------
		// (C)固定モード時の基準となるプレイヤー座標を取得する。
		[via.attribute.IgnoreDataMember]
		public vec3 FixTransStandardPlPos
		{
			// Holds whatever setupFixTransStandardParam last wrote; before the first capture it is
			// the field's default value. The same holds for the two properties below.
			get
			{
				return _FixTransStandardPlPos;
			}
		}

		//----------------------------------------------------------
		// (C)固定モード時の基準となるカメラ座標を取得する。
		[via.attribute.IgnoreDataMember]
		public vec3 FixTransStandardCamPos
		{
			get
			{
				return _FixTransStandardCamPos;
			}
		}

		//----------------------------------------------------------
		// (C)固定モード時の基準となるカメラのオイラー角を取得する。
		[via.attribute.IgnoreDataMember]
		public vec3 FixTransStandardCamRot
		{
			get
			{
				return _FixTransStandardCamRot;
			}
		}

		#endregion


		//===========================================================
		#region メソッド

		//----------------------------------------------------------
		// (C)VRの3D(ステレオ)モードかを判定する
		public static bool is3DVrMode()
		{
			// All three checks must pass: the VR system service exists, is enabled, and runs in
			// stereo. Any other VR mode counts as non-VR here, so the GUI keeps its flat setup.
			if (vr.VrServiceBase<vr.VrSystemService>.Instance == null)
			{
				return false;
			}
			if (vr.VrServiceBase<vr.VrSystemService>.Instance.Enabled == false)
			{
				return false;
			}
			if (vr.VrServiceBase<vr.VrSystemService>.Instance.VrMode != vr.VrMode.Stereo)
			{
				return false;
			}
			return true;
		}


		//----------------------------------------------------------
		// (O)初期化
		public override void awake()
		{
			// メニュー系ビヘイビアのキャッシュ
			_MenuBehavior = GameObject.getComponent<MenuBase>();

			// データメンバーのデフォルトデータから使用中のトラッキングパラメータのインデックス設定
			_ActiveTrackParamIndex = _DefaultTrackingParamIndex;
			// Calls the private overload directly, which stores the parameter, clears the
			// captured-pose flag and resolves its target objects; an out-of-range default index
			// logs an error and passes null. Because setVrMode(false) runs later in awake and
			// clears _ActiveTrackParam, the parameter set here only feeds the first
			// calcPosOffsetZ; it is selected again from the index when VR mode turns on.
			setActiveTrackingParam(getTrackingParam(_ActiveTrackParamIndex));

			// GUIのコンポーネントを検索
			_GuiComponent = GameObject.getComponent<GUI>();

			// 初回の位置オフセットZを算出しておく
			_OffsetZ = calcPosOffsetZ();

			// とりあえずVRモードをオフにしておく
			setVrMode(false);

			// インタラクトポイント用のキャッシュ
			_InteractPtGuide = GameObject.getComponent<InteractPointGuide>();

			// イベント設定
			if(SingletonBehavior<vr.VrServiceManager>.Instance != null)
			{
				// The handler is removed again in onDestroy; it only acts while stereo VR is on
				// and the active mode is FixedTransformWhenOpenMenu.
				vr.VrServiceBase<vr.VrSystemService>.Instance.PositionResetEvents += onPositionReset;
			}
		}


		//----------------------------------------------------------
		// (O)開始
		public override void start()
		{
		}


		//----------------------------------------------------------
		// (O)最後に更新
		public override void lateUpdate()
		{
			// The whole frame update runs under the same lock as parameter changes and the menu
			// notifications' pose capture, so those cannot switch the active parameter partway
			// through it.
			lock (_TrackingParams)
			{
				// VRモードの切替判定
				if (is3DVrMode() != _IsVrMode)
				{
					// Calling this only when the stereo state differs from the cached flag means
					// the view settings are swapped once per transition, not every frame.
					setVrMode(is3DVrMode());
				}

				//----------------------------------------
				// VRモードならトラッキング行列を更新する
				bool isDispBlackBarBase;
				// Outside VR, or with no active parameter (for example an out-of-range index), the
				// object is left where it is and no black background is requested.
				if ((_IsVrMode == true) && (_ActiveTrackParam != null))
				{
					// Targets are resolved again before moving, so a change of active camera or
					// player is picked up on the same frame.
					updateTargetGameObj();
					updateTransform();
					isDispBlackBarBase = _ActiveTrackParam.EnableBlackBg;
				}
				else
				{
					isDispBlackBarBase = false;
				}

				//----------------------------------------
				// 最終的な黒画面表示判定
				bool isDispBlackBar = isDispBlackBarBase;
				if (isDispBlackBar == true)
				{
					if (_MenuBehavior != null)
					{
						// With a menu behavior on this object, the black background also needs the
						// menu to be open; without one, EnableBlackBg alone decides. Example:
						// EnableBlackBg true and IsOpen false gives false, so no fade starts.
						isDispBlackBar = _MenuBehavior.IsOpen;
					}
				}

				//----------------------------------------
				// 黒フェードのパラメーター調整
				if (_IsDispBlackBg != isDispBlackBar)
				{
					// Fades are requested only when the cached flag changes, so each start is
					// paired with one end, both keyed by this GameObject's name.
					if (isDispBlackBar == true)
					{
						// VRビューをオフに
						SingletonBehavior<app.MenuManager>.Instance.dispStartVrFade(false, GameObject.Name);
					}
					else
					{
						// VRビューをオン
						SingletonBehavior<app.MenuManager>.Instance.dispEndVrFade(false, GameObject.Name);
					}

					_IsDispBlackBg = isDispBlackBar;
				}
			}
		}


		//----------------------------------------------------------
		// (O)ビヘイビア破棄時
		public override void onDestroy()
		{
			// 基底の呼び出し
			base.onDestroy();

			// If the object is destroyed while its fade is shown, the fade is ended here so the VR
			// view is not left dark. The manager is checked for null because it may already be
			// gone during teardown.
			if (_IsDispBlackBg == true)
			{
				// VRビューをオン
				if (SingletonBehavior<app.MenuManager>.Instance != null)
				{
					SingletonBehavior<app.MenuManager>.Instance.dispEndVrFade(false, GameObject.Name);
				}
				_IsDispBlackBg = false;
			}
			if (SingletonBehavior<vr.VrServiceManager>.Instance != null)
			{
				vr.VrServiceBase<vr.VrSystemService>.Instance.PositionResetEvents -= onPositionReset;
			}
		}


		//----------------------------------------------------------
		// (C)位置リセット時
		public void onPositionReset()
		{
			// Resets outside stereo VR are ignored, since no 3D placement is active then.
			if (is3DVrMode() == false)
			{
				return;
			}

			lock (_TrackingParams)
			{
				if (_ActiveTrackParam != null)
				{
					if (_ActiveTrackParam.Mode == VrTrackModeDef.FixedTransformWhenOpenMenu)
					{
						// 依存元指定があればそちらのVrGuiコンポーネントのonPositionReset()も呼ぶ
						if (_ActiveTrackParam.isSetRefMenu == true)
						{
							// The referenced menu gets the chance to recapture its pose first (it
							// does so only if its own menu is open), before this menu reads that
							// pose back during its own close and open.
							VrGui refVrGui = getOtherVrGui(_ActiveTrackParam.RefMenuHolderName, _ActiveTrackParam.RefMenuName);
							if (refVrGui != null)
							{
								refVrGui.onPositionReset();
							}
						}

						// メニューオープン直後だと角度が定まってないので、手動でセットアップを呼び出してクローズしてオープンしてやる
						if (_MenuBehavior != null)
						{
							if (_MenuBehavior.IsOpen == true)
							{
								// Close clears the captured flag, and open recaptures player,
								// camera and rotation and rebuilds the UI offset, so the panel is
								// placed again in front of the reset view. A closed menu is left
								// alone and captures on its next open.
								notifyMenuClose();
								notifyMenuOpen();
							}
						}
					}
				}
			}
		}


		//----------------------------------------------------------
		// (P)ターゲットGameObjectの動的設定処理
		// TargetTypeが動的に変わるものに対応するために、[_ActiveTrackParam.GameObjTargetType]に
		// 対応するGameObjを[_ActiveTrackParam.TargetGameObj]に動的に設定する。
		private void updateTargetGameObj()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			setupTrackinParamTargetGameObj(_ActiveTrackParam);
		}


		//----------------------------------------------------------
		// (P)使用中トラッキングパラメータ設定。
		// paramに値を設定することでuiトラッキングモードが更新される
		// (IN)trackParamIndex:トラッキングパラメーターのインデックス
		public void setActiveTrackingParam(int trackParamIndex)
		{
			lock (_TrackingParams)
			{
				// Selecting the index that is already active does nothing, so this cannot be used
				// to re-resolve targets or re-apply view settings for the same parameter.
				if (_ActiveTrackParamIndex == trackParamIndex)
				{
					return;
				}

				TrackingParam trackingParam = getTrackingParam(trackParamIndex);
				// An invalid index leaves the current index and parameter unchanged;
				// getTrackingParam has already logged its own error before this one.
				if (trackingParam == null)
				{
					debug.errorLine(GameObject, "VrGui.setActiveTrackingParam:指定のトラッキングパラメータが存在しません。Index=" + trackParamIndex.ToString());
					return;
				}
				_ActiveTrackParamIndex = trackParamIndex;
				// C# lock is reentrant for the same thread, so the nested lock in the private
				// overload does not block here.
				setActiveTrackingParam(trackingParam);

				// VrModeの再設定
				if (_IsVrMode == true)
				{
					// Running the VR setup again applies the new parameter's depth test and state
					// pattern. The backup is already valid, so the original flat settings stay as
					// first recorded.
					setVrMode(_IsVrMode);
				}
			}
		}


		//----------------------------------------------------------
		// (P)使用中のトラッキングパラメータを取得する。
		// ロックで囲んで取得するようにした。
		// (OUT)使用中のパラメータ
		public TrackingParam getActiveTrackingParam()
		{
			lock (_TrackingParams)
			{
				// Reads through the index rather than _ActiveTrackParam, so it still returns the
				// parameter outside VR mode, when _ActiveTrackParam has been cleared.
				return getTrackingParam(_ActiveTrackParamIndex);
			}
		}


		//----------------------------------------------------------
		// (P)トラッキングパラメータ内のターゲットのGameObjectを設定する。
		// これを呼んでいると_TargetTypeは意味を成さなくなる
		// (IN)
		//   targetGameObj:ターゲットにするGameObject
		//   paramIndex   :
		public void setTargetGameObject(via.GameObject targetGameObj, int paramIndex=-1)
		{
			TrackingParam param = null;
			// -1 selects the active parameter, which is null outside VR mode, so the call then
			// does nothing. While in VR, lateUpdate reassigns TargetGameObj from GameObjTargetType
			// every frame, so an object set here lasts only until then, unless the mode is
			// GameObject with Specify and an empty reference.
			if (paramIndex == -1)
			{
				param = _ActiveTrackParam;
			}
			else
			{
				param = getTrackingParam(paramIndex);
			}
			if (param == null)
			{
				return;
			}

			setTargetGameObj(param, targetGameObj);
		}


		//----------------------------------------------------------
		// (P)トラッキングパラメータ内のターゲットの位置を設定する。
		// ModeをSpecifyPositionにしないと正常に動作しない。
		// オフライン進行で呼ばれるので、引数の順番を変えない方が良い。
		// (IN)
		//   targetPos :ターゲットの位置
		//   paramIndex:
		public void setTargetPosition(vec3 targetPos, int paramIndex=-1)
		{
			TrackingParam param = null;
			// Only updataPos_SpecifyPosition reads TargetPosition, and it adds OffsetPos without
			// rotating it. Example: target (1,0,2) with offset (0,0.5,0) places the panel at
			// (1,0.5,2).
			if (paramIndex == -1)
			{
				param = _ActiveTrackParam;
			}
			else
			{
				param = getTrackingParam(paramIndex);
			}
			if (param == null)
			{
				return;
			}

			param.TargetPosition = targetPos;
		}


		//----------------------------------------------------------
		// (C)メニューオープン通知
		// UI追従が「メニューオープン時の計算結果を固定」なものの場合は、
		// 画面中央にUIを配置する
		public void notifyMenuOpen()
		{
			// Only FixedTransformWhenOpenMenu captures anything; other modes ignore the
			// notification. The capture is a snapshot: the offset computed here is added to the
			// camera's current position every frame, and the rotation is set once on the next
			// update.
			if (_ActiveTrackParam != null)
			{
				if (_ActiveTrackParam.Mode == VrTrackModeDef.FixedTransformWhenOpenMenu)
				{
					// 固定位置の基準としてデータを記録
					lock (_TrackingParams)
					{
						// The flag set next makes getFixedTransStandardParam hand these stored
						// values to other menus instead of recomputing them.
						setupFixTransStandardParam();
						_IsCalcedFixTransStandardParam = true;
					}

					// 固定トランスフォームのプレイヤー/カメラ基準のオフセットを求める
					_OffsetPosPlBody2Ui = calcOffset_fixedTrans(_FixTransStandardPlPos, _FixTransStandardCamPos, _FixTransStandardCamRot);

					// 回転を更新していく
					_IsFixedTransUpdateRot = true;
				}
			}
		}


		//----------------------------------------------------------
		// (P)固定モード時の基準設定をセットアップする
		private void setupFixTransStandardParam()
		{
			// Chooses where the reference pose comes from: another menu's VrGui when the active
			// parameter names one through isSetRefMenu, otherwise the current main camera. If the
			// referenced menu cannot be found, all three values end up zero.
			if (_ActiveTrackParam != null)
			{
				if (_ActiveTrackParam.Mode == VrTrackModeDef.FixedTransformWhenOpenMenu)
				{
					if (_ActiveTrackParam.isSetRefMenu == true)
					{
						// 依存元指定がある場合
						getOtherMenuStandardParam(_ActiveTrackParam.RefMenuHolderName, _ActiveTrackParam.RefMenuName,
							out _FixTransStandardPlPos, out _FixTransStandardCamPos, out _FixTransStandardCamRot);
					}
					else
					{
						// 依存元指定がない場合
						calcFixedTransStandardParam(out _FixTransStandardPlPos, out _FixTransStandardCamPos, out _FixTransStandardCamRot);
					}
				}
				else
				{
					calcFixedTransStandardParam(out _FixTransStandardPlPos, out _FixTransStandardCamPos, out _FixTransStandardCamRot);
				}
			}
			else
			{
				calcFixedTransStandardParam(out _FixTransStandardPlPos, out _FixTransStandardCamPos, out _FixTransStandardCamRot);
			}
		}


		//----------------------------------------------------------
		// (P)違うメニューのデータを指定して、固定モードの基準値を取得する
		// メニュー名でメニューを特定して、固定モードの基準値を取得する。
		// (IN )menuHolderName 取得するメニューのホルダー名
		//      menuName       取得するメニュー名
		// (OUT)playerPos      プレイヤーの位置
		//      cameraPos      カメラの位置
		//      cameraRot      カメラのオイラー角度
		private bool getOtherMenuStandardParam(string menuHolderName, string menuName, out vec3 playerPos, out vec3 cameraPos, out vec3 cameraRot)
		{
			// Outputs start at zero, so a missing menu or VrGui yields a zero pose along with a
			// false result.
			playerPos = vec3.Zero;
			cameraPos = vec3.Zero;
			cameraRot = vec3.Zero;

			VrGui dependVrGui = getOtherVrGui(menuHolderName, menuName);
			if (dependVrGui == null)
			{
				return false;
			}
			// The other VrGui computes a pose on demand if its menu has not captured one yet.
			dependVrGui.getFixedTransStandardParam(out playerPos, out cameraPos, out cameraRot);
			return true;
		}


		//----------------------------------------------------------
		// (P)指定メニューのVrGuiコンポーネントを取得する
		private VrGui getOtherVrGui(string menuHolderName, string menuName)
		{
			// The menu is found by holder and menu name through MenuManager, and the VrGui must
			// sit on that menu's own GameObject; either failure logs an error and returns null.
			GameObject refMenuGameObj = MenuManager.getMenuGameObjectFromMenuHolder(menuHolderName, menuName);
			if (refMenuGameObj == null)
			{
				debug.errorLine(GameObject, "VrGui.getVrGui:指定のメニューのGameObjectが取得できませんでした。");
				return null;
			}

			VrGui refVrGui = refMenuGameObj.getComponent<VrGui>();
			if (refVrGui == null)
			{
				debug.errorLine(GameObject, "VrGui.getVrGui:VrGuiビヘイビアが取得できませんでした。");
				return null;
			}

			return refVrGui;
		}


		//----------------------------------------------------------
		// (C)メニュークローズ通知
		public void notifyMenuClose()
		{
			lock (_TrackingParams)
			{
				// Only the flag is cleared; the stored pose and offset stay as they are, so in
				// fixed mode the panel keeps being placed with the old offset until the next open
				// or a parameter change.
				_IsCalcedFixTransStandardParam = false;
			}
		}


		//----------------------------------------------------------
		// (C)固定モード周りの基準となるプレイヤー座標/カメラ座標/カメラ回転を取得する。
		// (OUT)playerPos   :プレイヤー座標
		//      cameraPos   :カメラ座標
		//      cameraRot   :カメラ回転(オイラー角)
		public void getFixedTransStandardParam(out vec3 playerPos, out vec3 cameraPos, out vec3 cameraRot)
		{
			lock (_TrackingParams)
			{
				// 基準が未設定なら、現状の位置で設定する
				if (_IsCalcedFixTransStandardParam == false)
				{
					// With no captured pose, one is taken from the current state. The flag is not
					// set here, so every call before the next menu open takes a fresh snapshot.
					setupFixTransStandardParam();
				}
			}

			playerPos = _FixTransStandardPlPos;
			cameraPos = _FixTransStandardCamPos;
			cameraRot = _FixTransStandardCamRot;
		}


		//===========================================================
		// (P)トラッキングパラメータ
		private TrackingParam getTrackingParam(int index)
		{
			// Returns null with an error for a missing list or an index outside 0..Count-1.
			// Example: with three entries, index 3 and index -1 both fail. Callers treat null as
			// no active parameter.
			if (_TrackingParams == null)
			{
				debug.errorLine("VrGui.getTrackingParam:TrackingParamがnull。正常に動作しません。");
				return null;
			}
			if(index < 0 || _TrackingParams.Count <= index)
			{
				debug.errorLine("VrGui.getTrackingParam:範囲外のインデックスが指定されています。正常に動作しません。[index=" + index.ToString() + "]");
				return null;
			}

			return _TrackingParams[index];
		}


		//----------------------------------------------------------
		// (P)トラッキングパラメータ内のターゲットGameObjectの動的設定
		// TargetTypeが動的に変わるものに対応するために、[param.GameObjTargetType]に
		// 対応するGameObjを[param.TargetGameObj]に動的に設定する。
		private void setupTrackinParamTargetGameObj(TrackingParam param)
		{
			if (param == null)
			{
				return;
			}

			// The cached camera is cleared first so that a target without a via.Camera, or no
			// target at all, never keeps a camera from a previous object.
			param.TargetGameObjCamera = null;
			// Only GameObject mode uses a target object; every other mode clears it, which also
			// discards anything set through setTargetGameObject.
			if (param.Mode != VrTrackModeDef.GameObject)
			{
				setTargetGameObj(param, null);
				return;
			}

			switch (param.GameObjTargetType)
			{
				case TargetTypeDef.ActiveCamera:
					{
						setTargetGameObj(param, getMainCamera());
					}
					break;

				case TargetTypeDef.ActivePlayer:
					{
						setTargetGameObj(param, app.GameManager.getPlayer());
					}
					break;

				case TargetTypeDef.Specify:
					{
						// An empty reference leaves TargetGameObj as it was, so a previously set
						// object keeps being tracked.
						if (param.TargetGameObjRef.IsEmpty == false)
						{
							setTargetGameObj(param, param.TargetGameObjRef.Target);
						}
					}
					break;
			}
			// Repeats the camera lookup that setTargetGameObj does. This covers the Specify case
			// with an empty reference, where setTargetGameObj is not called but the earlier clear
			// removed the camera.
			if (param.TargetGameObj)
			{
				param.TargetGameObjCamera = param.TargetGameObj.getComponent<via.Camera>();
			}
		}


		//----------------------------------------------------------
		// (P)ターゲットのGameObjectの設定処理
		// (IN)param        :
		//     targetGameObj:
		private void setTargetGameObj(TrackingParam param, via.GameObject targetGameObj)
		{
			// The camera component is cached so isReverseScaleX can test for it each frame without
			// a lookup. A null target leaves the previous cached camera in place;
			// setupTrackinParamTargetGameObj clears it beforehand.
			param.TargetGameObj = targetGameObj;
			if (param.TargetGameObj)
			{
				param.TargetGameObjCamera = param.TargetGameObj.getComponent<via.Camera>();
			}
		}


		//----------------------------------------------------------
		// (P)使用中のトラッキングパラメータを設定
		// (IN)param:トラッキング情報
		private void setActiveTrackingParam(TrackingParam param)
		{
			// Changing parameter invalidates the captured fixed pose, so the next request for it
			// recomputes from the new setting.
			_ActiveTrackParam = param;
			lock (_TrackingParams)
			{
				_IsCalcedFixTransStandardParam = false;
			}
			setupTrackinParamTargetGameObj(_ActiveTrackParam);
		}


		//----------------------------------------------------------
		// (P)VRモード切り替え
		private void setVrMode(bool isVrMode)
		{
			// Entering VR selects the parameter again by index, backs up the GUI settings once,
			// and switches the view to UI3D; leaving VR clears the active parameter and writes the
			// backup back. The backup flag makes repeated entries keep the first recorded values.
			_IsVrMode = isVrMode;
			if (isVrMode == true)
			{
				// トラッキングパラメータのターゲットGameObject設定
				setActiveTrackingParam(getTrackingParam(_ActiveTrackParamIndex));

				// 変更前のデータを退避
				if (_IsValidBackupValue == false)
				{
					// These reads need _GuiComponent, which awake looks up; the values saved here
					// are exactly what leaving VR writes back.
					_BackupViewType = _GuiComponent.View.ViewType;
					_BackupDepthTest = _GuiComponent.View.DepthTest;
					_BackupScreenSize = _GuiComponent.View.ScreenSize;
					_BackupSpDistType = _GuiComponent.SoftParticleDistType;
					_BackupSpDist = _GuiComponent.SoftParticleDist;

					// ステートパターンはトラッキングパラメータの方に設定されていなければ上書きしない
					_BackupRootStatePtnIndex = _GuiComponent.View.StatePattern;

					_IsValidBackupValue = true;
				}

				// GUI側のVR対応設定をオンにする
				_GuiComponent.View.ViewType = ViewType.UI3D;

				// 深度テストの設定
				if (_ActiveTrackParam != null)
				{
					// DisableDepthTest is inverted into the view's DepthTest; with no parameter,
					// depth testing is on.
					_GuiComponent.View.DepthTest = !(_ActiveTrackParam.DisableDepthTest);
				}
				else
				{
					_GuiComponent.View.DepthTest = true;
				}

				// スクリーンサイズを(0,0)で設定する
				_GuiComponent.View.ScreenSize = new via.Size(0, 0);

				// ソフトパーティクル周りの対応
				if (_InteractPtGuide == null)
				{
					// インタラクトポイントガイドでなければスケールオンリーにして、VR深度テストを作用させる。
					_GuiComponent.SoftParticleDistType = via.gui.SoftParticleDistType.SCALING_ONLY;
					// The distance comes from VrGuiManager, so every panel other than an interact
					// point guide shares one value; leaving VR restores this panel's own backed-up
					// value.
					_GuiComponent.SoftParticleDist = SingletonBehavior<VrGuiManager>.Instance.SoftParticleDist;
				}

				// ステートパターンの設定
				if (_ActiveTrackParam != null)
				{
					if (_ActiveTrackParam.IsSetGuiAssetRootStatePtn == true)
					{
						// The state pattern changes only when the parameter asks for one and it
						// differs from the current value, so an unchanged pattern is not
						// reassigned.
						if (_GuiComponent.View.StatePattern != _ActiveTrackParam.SetGuiAssetRootStatePtn)
						{
							_GuiComponent.View.StatePattern = _ActiveTrackParam.SetGuiAssetRootStatePtn;
						}
					}
				}
			}
			else
			{
				// Clearing the active parameter stops lateUpdate from placing the object. The
				// index is kept, so entering VR again selects the same parameter.
				_ActiveTrackParam = null;
				// Without a valid backup nothing was replaced, so there is nothing to restore.
				if (_IsValidBackupValue == true)
				{
					// 3Dビュータイプに変えた場合は、値を元に戻す
					_GuiComponent.View.ViewType = _BackupViewType;
					_GuiComponent.View.DepthTest = _BackupDepthTest;

					_GuiComponent.View.ScreenSize = _BackupScreenSize;
					_GuiComponent.SoftParticleDistType = _BackupSpDistType;
					_GuiComponent.SoftParticleDist = _BackupSpDist;
					if (_GuiComponent.View.StatePattern != _BackupRootStatePtnIndex)
					{
						_GuiComponent.View.StatePattern = _BackupRootStatePtnIndex;
					}

					// トラッキングパラメータの方のステートパターンも戻す
					_BackupRootStatePtnIndex = _GuiComponent.View.StatePattern;

					// バックアップデータ無効化
					_IsValidBackupValue = false;
				}
			}
		}



		//----------------------------------------------------------
		// (P)各値を更新する
		private void updateTransform()
		{
			// Position and scale run every frame. Rotation in FixedTransformWhenOpenMenu is
			// applied once after each menu open, while the other modes track it every frame.
			updatePos();
			updateScale();
			if (_ActiveTrackParam != null)
			{
				if (_ActiveTrackParam.Mode == VrTrackModeDef.FixedTransformWhenOpenMenu)
				{
					if (_IsFixedTransUpdateRot == true)
					{
						// 回転更新
						_IsFixedTransUpdateRot = false;
						// The flag is cleared first, so only the first update after notifyMenuOpen
						// sets the rotation; later frames keep it.
						updateRotation_FixedTrans();
					}
				}
				else
				{
					updateRotation();
				}
			}
		}


		//----------------------------------------------------------
		// (P)位置を更新
		private void updatePos()
		{
			// Each mode writes Transform.Position directly; an unlisted mode leaves the position
			// unchanged.
			switch (_ActiveTrackParam.Mode)
			{
				default:
					return;
				case VrTrackModeDef.GameObject:
					updatePos_GameObj();
					break;
				case VrTrackModeDef.Controller:
					updatePos_Controller();
					break;
				case VrTrackModeDef.SpecifyPosition:
					updataPos_SpecifyPosition();
					break;
				case VrTrackModeDef.FixedTransformWhenOpenMenu:
					updataPos_FixedTransWhenOpenMenu();
					break;
			}
		}


		//----------------------------------------------------------
		// (P)GameObject指定の場合の位置更新
		private void updatePos_GameObj()
		{
			// A missing main camera skips the update even when the target is the player or a
			// chosen object.
			GameObject activeCamera = getMainCamera();
			if (activeCamera == null)
			{
				return;
			}

			// カメラのトランスフォームをベースに計算を行う。
			if (_ActiveTrackParam.GameObjTargetType == TargetTypeDef.ActiveCamera)
			{
				// カメラ追従の場合はオフセットのZも考慮する。
				_OffsetZ = calcPosOffsetZ();
			}

			updatePos_GameObjAttach(_ActiveTrackParam.TargetGameObj, _ActiveTrackParam.TargetGameObj);
		}


		//----------------------------------------------------------
		// (P)GameObjの位置参照アタッチで位置の更新をする
		// (IN)
		//   posTrack:位置追従相手
		//   rotTrack:回転追従相手
		private void updatePos_GameObjAttach(GameObject posTrack, GameObject rotTrack)
		{
			// The target comes from the active parameter; a null target leaves the panel where it
			// is.
			GameObject targetGameObj = _ActiveTrackParam.TargetGameObj;
			if (targetGameObj == null)
			{
				return;
			}

			vec3 newPos = targetGameObj.Transform.Position;
			bool cancelZDir = false;
			vec3 offsetPos;
			if (_ActiveTrackParam.GameObjTargetType == TargetTypeDef.ActiveCamera)
			{
				offsetPos = _ActiveTrackParam.OffsetPos;
				// calcPosOffsetZ already holds the per-segment Z from the manager plus the authored
				// Z, so with OffsetPos.z = 0.5 and a segment Z of 1.0 the depth is 1.5.
				offsetPos.z = _OffsetZ;//各カメラ初期のZ方向オフセット値
				// The depth is also passed as a separate argument to VrGuiManager.calcOffset,
				// whose result is the offset actually applied; cancelZDir then turns the camera's
				// facing back.
				offsetPos = SingletonBehavior<VrGuiManager>.Instance.calcOffset(offsetPos, (offsetPos.z));
				cancelZDir = true;
			}
			else
			{
				offsetPos = _ActiveTrackParam.OffsetPos;
			}

			mat4 targetMat = targetGameObj.Transform.WorldMatrix;
			// Resetting m3 to (0,0,0,1) removes the translation, so multiplying the offset by this
			// matrix only turns it by the target's orientation; the target's position is added
			// afterwards.
			targetMat.m3 = new via.vec4(0f, 0f, 0f, 1f);

			if (cancelZDir == true)
			{
				//メインカメラの視線方向行列をもとまで戻す（メインカメラの視線方向行列は今回反転しているためもとに戻してやる）
				mat4 mainCameraXZDirMat = via.matrix.makeRotateY(math.deg2rad(180f));
				targetMat = mainCameraXZDirMat * targetMat;
			}

			// トラッキング対象のワールド変換行列からオフセットを計算する
			vec3 tmp = MathEx.multiply(targetMat, offsetPos);

			// 求めた座標を補正値の基準座標に適用し、最終的な移動先座標を求める。
			newPos += tmp;

			// アタッチ先のトランスフォームに設定する。
			this.GameObject.Transform.Position = newPos;
		}


		//----------------------------------------------------------
		// (P)コントローラー追従の位置更新
		private void updatePos_Controller()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			// The rotation written here is replaced later in the same frame by updateRotation,
			// which in RotMode None asks the controller again.
			vr.GamePadTrackingController controller = SingletonBehavior<vr.VrManager>.Instance.GamePadTrackingController;
			if (controller == null)
			{
				return;
			}

			vr.GamePadTrackingController.TrackingResult result = controller.calcTrackingDataForPL(_ActiveTrackParam.OffsetPos);
			this.GameObject.Transform.Position = result.Position;
			this.GameObject.Transform.Rotation = result.Rotation;
		}


		//----------------------------------------------------------
		// (P)位置更新(指定の座標を基にして、オフセット分を計算して位置を設定する)
		private void updataPos_SpecifyPosition()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			// OffsetPos is not rotated, so +Z here is world +Z whichever way the camera faces.
			this.GameObject.Transform.Position = _ActiveTrackParam.TargetPosition + _ActiveTrackParam.OffsetPos;
		}


		//----------------------------------------------------------
		// UI追従「メニューオープン時に固定」処理
		private void updataPos_FixedTransWhenOpenMenu()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			GameObject activeCamera = getMainCamera();
			if (activeCamera == null)
			{
				return;
			}

			// The panel follows the camera's movement while keeping the offset captured at menu
			// open, so it moves with the player but does not turn with the head. Example: offset
			// (0,0.2,1.5) and camera at (2,1.6,0) place it at (2,1.8,1.5).
			vec3 nextPos = activeCamera.Transform.Position + _OffsetPosPlBody2Ui;

			GameObject.Transform.Position = nextPos;
		}


		//----------------------------------------------------------
		// fixedTransモードの場合のplBodyからuiの位置までのオフセットを求める。
		// (IN)
		//   playerPos:プレイヤーの位置
		//   cameraPos:カメラの位置
		//   cameraRot:カメラの回転(オイラー角)
		private vec3 calcOffset_fixedTrans(vec3 playerPos, vec3 cameraPos, vec3 cameraRot)
		{
			// Turns the authored OffsetPos by the captured rotation, places it at the camera, then
			// expresses the result relative to playerPos. Example: cameraPos (0,1.6,0), playerPos
			// (0,0,0), zero rotation and OffsetPos (0,0,1.5) give (0,1.6,1.5).
			vec3 newUiPos = cameraPos;
			mat4 camEulRotMat = matrix.makeEuler(cameraRot, math.RotationOrder.ZXY);	// マットの向きを加味する
			vec3 newOffset_uiPos = MathEx.multiply(camEulRotMat, _ActiveTrackParam.OffsetPos);
			newUiPos = newUiPos + newOffset_uiPos;
			vec3 newOffsetPlBody2Ui = newUiPos - playerPos;
			return newOffsetPlBody2Ui;
		}


		//----------------------------------------------------------
		// 固定トランスフォーム方式の基準値を計算する
		// UiをToriCamを基準にした場合の計算方法。
		// (OUT)playerPos :プレイヤーの位置
		//      cameraPos :カメラの位置
		//      cameraRot :カメラの回転オイラー角度
		private void calcFixedTransStandardParam(out vec3 playerPos, out vec3 cameraPos, out vec3 cameraRot)
		{
			// The outputs stay zero if the camera lookups fail, after an error is logged.
			playerPos = vec3.Zero;
			cameraPos = vec3.Zero;
			cameraRot = vec3.Zero;

			GameObject activeCamera = getMainCamera();
			if (activeCamera == null)
			{
				debug.errorLine("VrGui.calcOffset_fixedTrans:カメラが見つからない。UIの位置計算が正常に行えませんでした。");
				return;
			}

			GameObject activePlayer = getMainCamera();
			if (activePlayer == null)
			{
				debug.errorLine("VrGui.calcOffset_fixedTrans:プレイヤーが見つからない。UIの位置計算が正常に行えませんでした。");
				return;
			}

			// 座標取得
			cameraPos = getMainCamera().Transform.Position;
			playerPos = activePlayer.Transform.Position;

			//--------------------------------------------
			// カメラの回転情報(オイラー角)を取得
			// Y軸回転のみを利用し、全体を180度回しているのは、このゲームのカメラはあえて背面向きにしてあるため。
			cameraRot = matrix.eulerAngleZXY(activeCamera.Transform.WorldMatrix);
			// Example: a camera yaw of 30 degrees is stored as 210 degrees (in radians), with
			// pitch and roll zero.
			cameraRot.x = 0;
			cameraRot.y = cameraRot.y + math.deg2rad(180);
			cameraRot.z = 0;
		}


		//----------------------------------------------------------
		// (P)アイコンの位置オフセットZを算出する
		// カメラ追従時のZオフセットは距離の微調整分となる。
		// 3Dモード切り替えした場合にすぐにこちらに切り替えたいので、毎回設定する
		private float calcPosOffsetZ()
		{
			// The segment's depth from VrGuiManager plus the parameter's own OffsetPos.z; with no
			// active parameter only the segment value is used. This needs _GuiComponent, which
			// awake finds before its first call.
			float offsetZ = SingletonBehavior<VrGuiManager>.Instance.getOffsetZ(_GuiComponent.Segment);
			if (_ActiveTrackParam != null)
			{
				offsetZ = offsetZ + _ActiveTrackParam.OffsetPos.z;
			}
			return offsetZ;
		}


		//----------------------------------------------------------
		// スケールを更新
		private void updateScale()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			vec3 scale;
			if (_ActiveTrackParam.GameObjTargetType == TargetTypeDef.ActiveCamera &&
				_ActiveTrackParam.Mode == VrTrackModeDef.GameObject)
			{
				// Camera-attached panels scale by distance, using the same _OffsetZ depth as the
				// position path, so the panel keeps its apparent size as it moves nearer or
				// farther. Every other mode uses the flat base rate.
				scale = _ActiveTrackParam.Scale * SingletonBehavior<VrGuiManager>.Instance.getScaleRate( _OffsetZ);
			}
			else
			{
				scale = _ActiveTrackParam.Scale * SingletonBehavior<VrGuiManager>.Instance.getScaleBaseRate();
			}

			if (isReverseScaleX(_ActiveTrackParam))
			{
				// Example: Scale (1,1,1) with a rate of 0.5 gives (0.5,0.5,0.5), and a mirrored
				// panel becomes (-0.5,0.5,0.5).
				scale.x = scale.x * -1.0f;
			}

			this.GameObject.Transform.LocalScale = scale;
		}


		//----------------------------------------------------------
		// 指定の追従情報の元でスケールのXの値を反転すべきかどうかの判定
		private bool isReverseScaleX(TrackingParam param)
		{
			// Mirroring applies to camera billboards, to target Y-only billboards whose target
			// carries a via.Camera, and to controller tracking with no rotation mode. A
			// TargetObjBillboard_YOnly target without a camera is not mirrored.
			if (param == null)
			{
				return false;
			}

			// ビルボードで生成した場合は反転
			if (param.RotMode == VrTrackRotModeDef.Billboard || param.RotMode == VrTrackRotModeDef.Billboard_YOnly)
			{
				return true;
			}

			if (param.RotMode == VrTrackRotModeDef.TargetObjBillboard_YOnly && param.TargetGameObjCamera != null)
			{
				return true;
			}

			// コントローラー由来の計算結果を利用する場合かつ回転なしの場合は反転
			if (param.Mode == VrTrackModeDef.Controller && param.RotMode == VrTrackRotModeDef.None)
			{
				return true;
			}

			return false;
		}


		//----------------------------------------------------------
		// 原点固定方式の回転値を更新する
		// メニューを開いた直後に一度だけ回転値を更新する
		private void updateRotation_FixedTrans()
		{
			// メインカメラの回転を合成する
			mat4 camMat = mat4.Identity;
			// With another menu supplying the pose, the base is that captured yaw, so both menus
			// face the same way; otherwise it is the camera's current yaw turned by 180 degrees,
			// as in calcFixedTransStandardParam. Without a main camera the base is identity and
			// only OffsetRot applies.
			GameObject mainCamera = getMainCamera();
			if (mainCamera != null)
			{
				vec3 camEulRot;
				if (_ActiveTrackParam.isSetRefMenu == true)
				{
					// 依存元指定がある場合。基準の回転を指定のメニューから取得したものにする。
					camEulRot = _FixTransStandardCamRot;
				}
				else
				{
					camEulRot = matrix.eulerAngleZXY(mainCamera.Transform.WorldMatrix);
					camEulRot.x = 0;
					camEulRot.z = 0;
					camEulRot.y = camEulRot.y + math.deg2rad(180);
				}

				camMat = matrix.makeEuler(camEulRot, math.RotationOrder.ZXY);
			}

			// UIの回転を求める
			mat4 uiEulRotMat = matrix.makeRotateQuaternion(_ActiveTrackParam.OffsetRot);
			// OffsetRot is combined with the base so the authored tilt is applied relative to the
			// facing direction.
			mat4 testmat = uiEulRotMat * camMat;
			this.GameObject.Transform.Rotation = MathEx.getRotation(testmat);
		}


		//----------------------------------------------------------
		// 回転値を更新
		private void updateRotation()
		{
			if (_ActiveTrackParam == null)
			{
				return;
			}

			mat4 mat = mat4.Identity;
			// The base starts as identity, so a mode whose source is missing (no camera or no
			// target) leaves only OffsetRot.
			switch (_ActiveTrackParam.RotMode)
			{
				case VrTrackRotModeDef.Billboard:
					{
						// メインカメラの回転にUI回転を合成
						GameObject mainCamera = getMainCamera();
						if (mainCamera != null)
						{
							// The full camera world matrix is used, so the panel also tilts and
							// rolls with the head.
							mat = mainCamera.Transform.WorldMatrix;
						}
					}
					break;

				case VrTrackRotModeDef.Billboard_YOnly:
					{
						// メインカメラの回転を利用する場合、Y軸回しのみを利用
						GameObject mainCamera = getMainCamera();
						if (mainCamera != null)
						{
							vec3 camEulRot = matrix.eulerAngleZXY(mainCamera.Transform.WorldMatrix);
							// No 180 degree turn is added here, unlike the fixed-transform path;
							// isReverseScaleX mirrors the panel's x scale in this mode.
							camEulRot.x = 0;
							camEulRot.z = 0;
							mat = matrix.makeEuler(camEulRot, math.RotationOrder.ZXY);
						}
					}
					break;

				case VrTrackRotModeDef.TargetObjBillboard_YOnly:
					{
						// ターゲットのGameObjの回転にUI回転を合成。
						if (_ActiveTrackParam.TargetGameObj)
						{
							vec3 camEulRot = matrix.eulerAngleZXY(_ActiveTrackParam.TargetGameObj.Transform.WorldMatrix);
							camEulRot.x = 0;
							camEulRot.z = 0;
							mat = matrix.makeEuler(camEulRot, math.RotationOrder.ZXY);
						}
					}
					break;

				default:
				// Any unlisted rotation mode falls into the None handling.
				case VrTrackRotModeDef.None:
					{
						if (_ActiveTrackParam.Mode == VrTrackModeDef.Controller)
						{
							// Controller mode takes the controller's rotation. Any other mode uses
							// the target's world matrix, or identity when there is no target;
							// SpecifyPosition clears its target, so it gets only OffsetRot.
							Quaternion rotQuat = getControllerTrackingRotation();
							mat = matrix.makeRotateQuaternion(rotQuat);
						}
						else
						{
							if (_ActiveTrackParam.TargetGameObj != null)
							{
								mat = _ActiveTrackParam.TargetGameObj.Transform.WorldMatrix;
							}
						}
					}
					break;
			}

			mat4 testmat2 = matrix.makeRotateQuaternion(_ActiveTrackParam.OffsetRot);
			mat4 testmat = testmat2 * mat;
			this.GameObject.Transform.Rotation = MathEx.getRotation(testmat);
		}


		//----------------------------------------------------------
		// コントローラートラッキングの回転値を取得
		private Quaternion getControllerTrackingRotation()
		{
			// Makes the same calcTrackingDataForPL call with OffsetPos as updatePos_Controller and
			// keeps only its rotation; a missing controller gives identity.
			vr.GamePadTrackingController controller = SingletonBehavior<vr.VrManager>.Instance.GamePadTrackingController;
			if (controller == null)
			{
				return Quaternion.Identity;
			}

			vr.GamePadTrackingController.TrackingResult result = controller.calcTrackingDataForPL(_ActiveTrackParam.OffsetPos);
			return result.Rotation;
		}


		//----------------------------------------------------------
		// 現在のカメラ情報を取得する。
		private GameObject getMainCamera()
		{
			// The camera is the CameraRoot of the current E3VrSetup instance. With no instance or
			// an empty reference, every caller treats the camera as absent.
			if (AppE3.E3VrSetup.CurrentInstance == null ||
				AppE3.E3VrSetup.CurrentInstance.CameraRoot.IsEmpty == true)
			{
				return null;
			}

			return AppE3.E3VrSetup.CurrentInstance.CameraRoot.Target;
		}

		#endregion


		//===========================================================
		#region 内部クラス

		//----------------------------------------------------------
		// 追従設定
		[System.Serializable]
		[via.attribute.DynamicDisplayName("DispName")]
		public class TrackingParam
		{
			//----------------------------------------------------------
			// コメント(表示名)
			[via.attribute.DataMember]
			private string _Comment = "";

			/// <summary>
			/// Selects which position routine runs and which other fields matter; the editor shows
			/// or hides fields through the isSet properties named in DynamicBrowsable.
			/// </summary>
			[via.attribute.Description("追従モード")]
			public VrTrackModeDef Mode;

			[via.attribute.DynamicBrowsable("isSetGameObjType", true)]
			[via.attribute.Description("ターゲットのGameObjectのタイプ")]
			public TargetTypeDef GameObjTargetType;

			[via.attribute.DynamicBrowsable("isSetSpecifyGameObj", true)]
			[via.attribute.Description("ターゲットのGameObject")]
			public via.GameObjectRef TargetGameObjRef = default(via.GameObjectRef);

			[via.attribute.Description("回転の追従モード")]
			public VrTrackRotModeDef RotMode;

			[via.attribute.Description("位置オフセット。ModeがPlHeadかPlHeadVFixの場合はZは無視される。\nXは画面左方向がプラス、Yは画面上方向がプラス、Zは画面奥方向がプラス。")]
			public vec3 OffsetPos = vec3.Zero;

			[via.attribute.Description("回転オフセット")]
			public Quaternion OffsetRot = default(Quaternion);

			[via.attribute.Description("スケール")]
			public vec3 Scale = vec3.One;

			[via.attribute.Description("深度テストを無効にする")]
			public bool DisableDepthTest;

			[via.attribute.Description("GUIアセットのルートのステートパターンを設定する")]
			public bool IsSetGuiAssetRootStatePtn;

			[via.attribute.Description("設定するGUIアセットのルートのステートパターンのインデックス")]
			[via.attribute.DynamicBrowsable("IsSetGuiAssetRootStatePtn", true)]
			public uint SetGuiAssetRootStatePtn = 1;

			[via.attribute.Description("メニューオープン時に黒い板を表示する")]
			public bool EnableBlackBg;

			/// <summary>
			/// Has an effect only together with FixedTransformWhenOpenMenu, through isSetRefMenu.
			/// </summary>
			[via.attribute.Description("基準位置を指定のメニューから取得する？")]
			public bool IsRefStandardPosOtherMenu;

			[via.attribute.DynamicBrowsable("isSetRefMenu", true)]
			[via.attribute.Description("基準位置を取得するメニューがあるホルダー名指定")]
			public string RefMenuHolderName = "";

			[via.attribute.DynamicBrowsable("isSetRefMenu", true)]
			[via.attribute.Description("基準位置を取得するメニュー名指定")]
			public string RefMenuName = "";

			[via.attribute.Description("操作ガイドの追従設定インデックス")]
			public int GuideTrackParamIndex;

			[via.attribute.Description("操作ガイド呼び出しボタンの追従設定インデックス")]
			public int GuideCallIconTrackParamIndex;

			[via.attribute.Description("カットインの追従設定インデックス")]
			public int CutinTrackParamIndex;

			//----------------------------------------------------------
			// ターゲットのGameObject
			public via.GameObject TargetGameObj { get; set; }

			//----------------------------------------------------------
			// ターゲットのGameObjectのカメラ
			public via.Camera TargetGameObjCamera { get; set; }

			//----------------------------------------------------------
			// ターゲットの位置
			public vec3 TargetPosition { get; set; }

			//----------------------------------------------------------
			// 表示名
			[via.attribute.Browsable(false)]
			[via.attribute.IgnoreDataMember]
			public string DispName
			{
				get
				{
					// A blank or whitespace-only comment shows as (No Name) in the editor list.
					if (string.IsNullOrWhiteSpace(_Comment) == false)
					{
						return _Comment;
					}
					return "(No Name)";
				}
			}

			//----------------------------------------------------------
			// ターゲットのGameObjectのタイプを設定するか？
			[via.attribute.IgnoreDataMember]
			[via.attribute.Browsable(false)]
			public bool isSetGameObjType
			{
				get
				{
					return Mode == VrTrackModeDef.GameObject;
				}
			}

			//----------------------------------------------------------
			// ターゲットのGameObjectを指定するか？
			[via.attribute.IgnoreDataMember]
			[via.attribute.Browsable(false)]
			public bool isSetSpecifyGameObj
			{
				get
				{
					return Mode == VrTrackModeDef.GameObject && GameObjTargetType == TargetTypeDef.Specify;
				}
			}

			//----------------------------------------------------------
			// 基準位置を取得するメニューを指定するか？
			[via.attribute.Browsable(false)]
			[via.attribute.IgnoreDataMember]
			public bool isSetRefMenu
			{
				get
				{
					return Mode == VrTrackModeDef.FixedTransformWhenOpenMenu && IsRefStandardPosOtherMenu;
				}
			}
		}

		//----------------------------------------------------------
		// ターゲットのタイプ
		public enum TargetTypeDef : int
		{
			/// <summary>
			/// Resolved every frame in setupTrackinParamTargetGameObj: ActiveCamera is the main
			/// camera root, ActivePlayer the player from GameManager, and Specify the object in
			/// TargetGameObjRef.
			/// </summary>
			ActiveCamera = 0,
			ActivePlayer = 1,
			Specify = 2,
		}

		//----------------------------------------------------------
		// 追従モード
		public enum VrTrackModeDef : int
		{
			/// <summary>
			/// Each value maps to one position routine in updatePos; FixedTransformWhenOpenMenu
			/// also changes how rotation is updated and turns on the menu-open capture.
			/// </summary>
			GameObject = 0,
			Controller = 1,
			SpecifyPosition = 2,
			FixedTransformWhenOpenMenu = 3,
		}

		//----------------------------------------------------------
		// 回転の追従モード
		public enum VrTrackRotModeDef : int
		{
			/// <summary>
			/// Billboard and Billboard_YOnly follow the main camera, TargetObjBillboard_YOnly
			/// follows the target's yaw, and None uses the controller's rotation or the target's
			/// full rotation.
			/// </summary>
			Billboard = 0,
			Billboard_YOnly = 1,
			TargetObjBillboard_YOnly = 2,
			None = 3,
		}

		#endregion
	}
}
