/*
 * Drives a camera zoom onto this object while an FSM interaction runs. setInteract saves the main
 * camera pose, locks player camera and movement on the Interact layer, hides the player body and
 * enters Init. lateUpdate then steps NowState through Init, MainMove, Close and Exit, using
 * KeyWait as a shared countdown for each timed phase. InteractZoomClose puts the saved pose and
 * player state back, and ForcedTermination calls it before the base termination. In stereo VR,
 * fades and camera override calls bracket the zoom.
 */
using app.vr;
using via.attribute;

namespace app
{
	/// <summary>
	/// メモ引っ張ってくるタイプ
	/// </summary>
	public class InteractZoomSendFsm : InteractSendFsm
	{

		/// <summary>
		/// Camera offset in this object's local space, turned into a world position through its
		/// WorldMatrix in Init. VrCameraPosInit replaces it in stereo mode.
		/// </summary>
		public via.vec3 CameraPosInit = new (0, 0.5f, 0.7f);
		/// <summary>
		/// Roll, pitch and yaw in degrees, converted to radians and combined with the object's
		/// world rotation.
		/// </summary>
		public via.vec3 CameraAngleInit = new (-40, 0, 0);

		public via.vec3 VrCameraPosInit = new (0, 0.5f, 0.7f);

		/// <summary>
		/// Seconds spent in MainMove before it closes by itself, unless Cancel comes first.
		/// </summary>
		public float ZoomTime = 3.0f;

		/// <summary>
		/// ズームの状態
		/// </summary>
		public enum ZoomState
		{
			NotStart,
			Init,
			MainMove,
			Close,
			Exit,
		}

		private ZoomState NowState;

		/// <summary>
		/// Enabled states of the player's PlayerCamera and PlayerUpperVerticalRotate, saved in
		/// setInteract and written back in InteractZoomClose.
		/// </summary>
		private bool PlayerCameraEnabledBack = true;
		private bool PlayerUpperVerticalEnabledBack = true;
		/// <summary>
		/// Camera pose before the zoom. Exit eases back toward it and InteractZoomClose snaps to
		/// it.
		/// </summary>
		private via.vec3 _BackupCameraPos;
		private via.Quaternion _BackupCameraRot;

		private bool IsOpenUI = false;

		/// <summary>
		/// Checked every frame of detail search to cancel on damage or grapple. It is null if the
		/// user has no PlayerStatus, and then those checks are skipped.
		/// </summary>
		private PlayerStatus PlStatus;

		/// <summary>
		/// リソース取得時処理
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			_SearchObject = this.GameObject;
		}

		/// <summary>
		/// インタラクト実行
		/// </summary>
		/// <param name="userObject">プレイヤー</param>
		public override void setInteract(via.GameObject userObject)
		{
			// Setup runs only when not already in detail search, so a repeated call does not
			// overwrite the saved camera pose.
			if(!IsDetailSearch)
			{
				//カメラなど取得
				_MainCamera = SingletonBehavior<CameraManager>.Instance.mainCamera;
				_MainCameraObj = _MainCamera.GameObject;
				_BackupCameraPos = _MainCameraObj.Transform.Position;
				_BackupCameraRot = _MainCameraObj.Transform.Rotation;

				//プレイヤーのカメラと移動判定をオフにしておく
				SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Interact);
				SingletonBehavior<GameManager>.Instance.setPlayerMove(false, PlayerDefine.OperationLayer.Interact);

				NowState = ZoomState.Init;

				//プレイヤーステータス取得
				PlStatus = userObject.getComponent<PlayerStatus>();

				// In stereo VR a fade starts and the camera is overridden. Init ends the fade when
				// it snaps to its target.
				if (VrManager.IsStereoModeWithInstanceCheck)
				{
					SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractZoomSendFsm");

					vrStartCameraOverride();
				}


				via.GameObject player = GameManager.getPlayer();
				//プレイヤーオブジェクトのカメラコンポーネントを切る
				PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
				// The body is hidden and the upper-body rotation disabled only when the player has
				// a PlayerCamera.
				if (playerCamera != null)
				{
					PlayerCameraEnabledBack = playerCamera.Enabled;
					playerCamera.Enabled = false;

					//体無くす
					player.DrawSelf = false;

					PlayerUpperVerticalRotate playerVRCompo = player.getComponent<PlayerUpperVerticalRotate>();
					PlayerUpperVerticalEnabledBack = playerVRCompo.Enabled;
					playerVRCompo.Enabled = false;
				}
			}

			base.setInteract(userObject);

			// Set again after the base call so that Init takes its WorldMatrix from this object.
			_SearchObject = this.GameObject;

			//準備時間を置いて、キー入力を無視（特にVRで連打からの無言戻りされるのが嫌）
			KeyWait = 0.5f;
		}

		/// <summary>
		/// 毎フレーム処理(必ず最後に更新)
		/// </summary>
		public override void lateUpdate()
		{
			// These two run every frame, even outside detail search.
			this.InteractObjectBase_lateUpdate();
			this.waitFsmExecuteCheck();

			if (IsDetailSearch)
			{
				//発見中のダメージなどキャンセル
				bool IsForcedCancel = false;
				if (PlStatus != null)
				{
					if (PlStatus.IsDamage || PlStatus.IsGrapple) IsForcedCancel = true;
				}
				//有効じゃなくなったらやめる
				if (!IsEnable && NowState != ZoomState.Exit) IsForcedCancel = true;

				if (IsForcedCancel)
				{
					// KeyWait is zeroed, then ForcedTermination runs InteractZoomClose while
					// IsDetailSearch is still true. Clearing the flag first would make
					// InteractZoomClose skip the restore.
					KeyWait = 0.0f;
					ForcedTermination();
					IsDetailSearch = false;
					return;
				}


				switch (NowState)
				{
					case ZoomState.Init:
						// 初期位置への遷移
						via.mat4 parentMtx = _SearchObject.Transform.WorldMatrix;

						// With the default (0, 0.5, 0.7), the target is 0.5 along the object's
						// local Y and 0.7 along its local Z, moved into world space by its full
						// matrix.
						via.vec3 TargetPos = via.vector.transformCoord(CameraPosInit, parentMtx);

						if (VrManager.IsStereoModeWithInstanceCheck)
						{
							TargetPos = via.vector.transformCoord(VrCameraPosInit, parentMtx);
						}

						// Under the usual lerp(a, b, t) = a + (b - a)·t, each frame keeps 85% of
						// the current offset from the target, so the camera eases in rather than
						// jumping.
						_MainCameraObj.Transform.Position = via.vector.lerp(TargetPos, _MainCameraObj.Transform.Position, 0.85f);

						via.mat4 parentMtx2 = _SearchObject.Transform.WorldMatrix;
						var TargetRot = via.quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(CameraAngleInit));
						TargetRot = via.quaternion.mul(TargetRot, via.matrix.rotateQuaternion(parentMtx2));

						_MainCameraObj.Transform.Rotation = via.quaternion.lerp(TargetRot, _MainCameraObj.Transform.Rotation, 0.85f);

						// Once the 0.5 s from setInteract runs out, the camera snaps to the exact
						// target and KeyWait becomes the ZoomTime countdown. With the defaults
						// this gives about 0.5 s of Init, 3 s of MainMove and 0.5 s of Exit.
						if (KeyWait <= 0.0f)
						{
							//初期位置に補正しつつズームへ移行
							_MainCameraObj.Transform.Position = TargetPos;
							_MainCameraObj.Transform.Rotation = TargetRot;
							KeyWait = ZoomTime;
							NowState = ZoomState.MainMove;

							if (VrManager.IsStereoModeWithInstanceCheck)
							{
								SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractZoomSendFsm");
							}
						}

						// In VR the interpolated pose is pushed to the overridden camera on each
						// frame of Init, and the same happens in Exit.
						if (VrManager.IsStereoModeWithInstanceCheck)
						{
							vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
							vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
						}
						break;

					case ZoomState.MainMove:
						// MainMove ends after ZoomTime seconds or on the Cancel UI command,
						// whichever comes first.
						if (KeyWait <= 0.0f
							|| SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel))
						{
							NowState = ZoomState.Close;
						}
						break;

					case ZoomState.Close:
						if (IsOpenUI)
						{
							SingletonBehavior<MenuManager>.Instance.closeGuideIcon("");
							IsOpenUI = false;
						}

						// Close lasts one frame and re-arms KeyWait to 0.5 s for the Exit
						// ease-out.
						KeyWait = 0.5f;
						NowState = ZoomState.Exit;

						//まだカメラが戻る状態にあったらバグるのでVR演出入れとく
						if (VrManager.IsStereoModeWithInstanceCheck)
						{
							SingletonBehavior<MenuManager>.Instance.dispStartVrFade(false, "InteractZoomSendFsm");
						}

						break;


					case ZoomState.Exit:
						//終わるための補間
						_MainCameraObj.Transform.Position = via.vector.lerp(_BackupCameraPos, _MainCameraObj.Transform.Position, 0.85f);
						_MainCameraObj.Transform.Rotation = via.quaternion.lerp(_BackupCameraRot, _MainCameraObj.Transform.Rotation, 0.85f);
						if (KeyWait <= 0.0f)
						{
							// InteractZoomClose must run before IsDetailSearch is cleared, since
							// it does nothing once the flag is false.
							InteractZoomClose();

							InteractClose();
							IsDetailSearch = false;

							//最初の1フレーム目がボタン入力を拾わないように
							InteractManager.IsNowInteract = false;
							InteractManager.NowInteractObject = null;
							InteractManager.KeyWait = 1;
						}

						if (VrManager.IsStereoModeWithInstanceCheck)
						{
							vrUpdateCameraPosition(_MainCameraObj.Transform.Position);
							vrUpdateCameraRotation(_MainCameraObj.Transform.Rotation);
						}
						break;

				}
			}

			//キー無視判定
			if (KeyWait > 0.0f)
				KeyWait -= via.Application.ElapsedSecond;

		}

		/// <summary>
		/// ズーム終了
		/// </summary>
		protected void InteractZoomClose()
		{
			// Acts only while IsDetailSearch is true.
			if ( IsDetailSearch)
			{
				// Camera pose and player controls are set back only when a camera object was
				// captured.
				if (_MainCameraObj != null)
				{
					//カメラ座標初期化
					_MainCameraObj.Transform.Position = _BackupCameraPos;
					_MainCameraObj.Transform.Rotation = _BackupCameraRot;

					//プレイヤーのカメラ操作と移動を解除
					SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Interact);
					SingletonBehavior<GameManager>.Instance.setPlayerMove(true, PlayerDefine.OperationLayer.Interact);
				}

				via.GameObject player = GameManager.getPlayer();
				//プレイヤーオブジェクトのカメラコンポーネントを元に戻す
				PlayerCamera playerCamera = player.getComponent<PlayerCamera>();
				if (playerCamera != null)
				{
					playerCamera.Enabled = PlayerCameraEnabledBack;

					//体を戻す
					player.DrawSelf = true;

					PlayerUpperVerticalRotate playerVRCompo = player.getComponent<PlayerUpperVerticalRotate>();
					playerVRCompo.Enabled = PlayerUpperVerticalEnabledBack;
				}

				if (VrManager.IsStereoModeWithInstanceCheck)
				{
					SingletonBehavior<MenuManager>.Instance.dispEndVrFade(false, "InteractZoomSendFsm");

					vrEndCameraOverride();
				}
			}
		}

		/// <summary>
		/// FSM強制終了
		/// </summary>
		public override void ForcedTermination()
		{
			// The camera and player state are put back before the base termination runs.
			InteractZoomClose();

			base.ForcedTermination();
		}

	}
}
