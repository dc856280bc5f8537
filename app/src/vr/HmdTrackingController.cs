/*
 * Drives the headset view in stereo mode. Each late update resolves the player's components and
 * applies the title-scene camera override. While HMD tracking runs or VR mode is forced, it then
 * checks headset mounting, sets the eye root's rotation and position from the head pose relative
 * to a captured baseline, hands the eye root pose to VrCameraUpdater and rebuilds the look ray.
 * The baseline InitPosition and InitRotation come from the first valid sample and from reset
 * requests. Position resets blend toward the current head position over InterplationSec, and
 * rotation resets are flags consumed by the next trackingRotation.
 */
using via;
using via.attribute;

namespace app.vr
{
    [UpdateOrder(-10)]
    public class HmdTrackingController : VrHmdTrackerBehavior
	{
		/// <summary>
		/// Seconds over which InitPosition is blended onto the current head position after a
		/// position reset; with zero, the snap at the end of the blend happens on the first frame.
		/// </summary>
		[DataMember]
		private float InterplationSec = 0.5f;

        /// <summary>
        /// Inspector offsets, used by CameraOffset as (0, CameraOffsetY, CameraOffsetZ) when
        /// neither the debug offset nor a sequence override applies.
        /// </summary>
        [Description("カメラ位置の縦方向へのオフセット")]
        public float CameraOffsetY;
        [Description("カメラ位置の奥方向へのオフセット")]
        public float CameraOffsetZ;

        /// <summary>
        /// When set, CameraOffset returns DebugOffset and ignores the other sources.
        /// </summary>
        [VolatileDataMember]
        private bool IsDebugOffsetCheck = false;

        private GameObject _DummyPlayer;

        /// <summary>
        /// Pose used as the camera override while the current chapter is the title.
        /// </summary>
        [DataMember]
        private vec3 TitleCameraPosition = new vec3(20.65f, -0.45f, 37.9f);
        [DataMember]
        private Quaternion TitleCameraRotation = quaternion.makeEuler(new vec3(0.0f, math.deg2rad(-155.0f), 0.0f));
        [VolatileDataMember]
        private vec3 DebugOffset = new vec3(0.0f,0.0f,0.0f);

        /// <summary>
        /// Looked up lazily by child name and cached; while the child is missing, the lookup
        /// repeats on each access.
        /// </summary>
        public GameObject DummyPlayer
        {
            get
            {
                if (_DummyPlayer == null)
                {
                    _DummyPlayer = Util.findChild(GameObject, "DummyPlayer");
                }
                return _DummyPlayer;
            }
        }
        /// <summary>
        /// Head position baseline; trackingPosition subtracts it from the current head position,
        /// and BasePosition exposes it.
        /// </summary>
        private vec3 InitPosition = vec3.Zero;
        /// <summary>
        /// Head orientation baseline: it turns CameraOffset, and its yaw, kept in InitRotationY, is
        /// removed from the tracked head rotation.
        /// </summary>
        private Quaternion InitRotation = Quaternion.Identity;
        private float InitRotationY = 0.0f;
        static readonly Quaternion reverse = quaternion.makeRotationAxis(vec3.AxisY, math.PI);
        public Quaternion CameraRotationWithTracking { get; private set; }
        public vec3 CameraPositionWithTracking { get; private set; }
        public vec3 CameraAxisZWithTracking { get; private set; }

        public Ray LookRayWithTracking { get; private set; }

        /// <summary>
        /// Holds the raw head orientation after trackingRotation finishes; the yaw-relative version
        /// exists only inside that method.
        /// </summary>
        public Quaternion TrackingRotation { get; private set; }
        public vec3 BasePosition => InitPosition;
        public vec3 TrackingPosition { get; private set; }
        public vec3 TrackingOffsetPosition { get; private set; }

        /// <summary>
        /// When true, OverrideCameraPosition and OverrideCameraRotation replace the player camera
        /// as the pose the head motion is added to; updateTitleCamera sets it for the title
        /// chapter.
        /// </summary>
        public bool IsOverrideCameraTransform { get; set; }
        public vec3 OverrideCameraPosition { get; set; }
        public Quaternion OverrideCameraRotation { get; set; }

        private PlayerCamera PlayerCamera;
        private PlayerStatus PlayerStatus;
        private PlayerMovement PlayerMovement;

        private bool IsFirstActive = false;   //!< VRで最初にトラッキングデータを受信するまではfalse

        /// <summary>
        /// Mount state seen by the previous updateMounted, compared with the current state to
        /// detect the moment the headset is put on.
        /// </summary>
        private bool PrevMouted;
        /// <summary>
        /// Last valid head position, reused while position validation fails so the view freezes
        /// instead of jumping.
        /// </summary>
        private vec3 prevTrackingPosition = vec3.Zero;


        private float CurrentInterolationSec = 0.0f;
        private bool IsInterpPosition = false;
        /// <summary>
        /// Marks that updateTitleCamera set the override, so it clears only an override it set
        /// itself.
        /// </summary>
        private bool IsTitleCameraUse = false;
        private VrCameraUpdater CameraUpdater;

        private VrSequenceManager VrSequenceManager;
        /// <summary>
        /// Priority runs from the debug offset, to a VrSequenceManager override, to the inspector
        /// values; the manager is fetched lazily from this object and looked up again while absent.
        /// </summary>
        public vec3 CameraOffset
        {
            get
            {
                if (IsDebugOffsetCheck)
                {
                    return DebugOffset;
                }

                if (VrSequenceManager == null)
                {
                    VrSequenceManager = GameObject.getComponent<VrSequenceManager>();
                }

                if (VrSequenceManager != null && VrSequenceManager.IsOverrideCameraOffset)
                {
                    return VrSequenceManager.CameraOffset;
                }

                return new vec3(0, CameraOffsetY, CameraOffsetZ);
            }
        }

        /// <summary>
        /// Removes pitch and roll: the negated X and Z Euler angles form a roll-pitch-yaw rotation
        /// that is applied first, and the yaw read from the product is rebuilt into a rotation
        /// about Y alone.
        /// </summary>
        public static Quaternion calcAxisYOnlyQuaternion(Quaternion q)
        {
            //X軸Z軸の回転情報を初期化
            var euler = quaternion.eulerAngle(q);
            euler.y = 0;
            euler *= -1;

            var initQuat = quaternion.makeRotationRollPitchYaw(euler);
            var rotate = initQuat * q;

            //プレイヤーの回転情報としてY軸回転情報を適用した手前のオイラー角を保存
            var playerEuler = vec3.Zero;
            playerEuler.x = 0;
            playerEuler.y = quaternion.eulerAngle(rotate).y;
            playerEuler.z = 0;

            return quaternion.makeEuler(playerEuler);
        }

		public override void awake()
		{
			base.awake();

            // onDestroy removes this same handler, so the two must stay paired.
            SystemService.PositionResetEvents += onPostureResetRequest;
		}

		public override void onDestroy()
		{
            base.onDestroy();

            SystemService.PositionResetEvents -= onPostureResetRequest;
		}

		/// <summary>
		/// trackingRotation runs before trackingPosition because a rotation reset there changes
		/// InitRotation, which trackingPosition uses in the same frame; updateCamera then copies
		/// the final eye root pose.
		/// </summary>
		public override void lateUpdate()
		{
			base.lateUpdate();

            if (SystemService.VrMode != VrMode.Stereo)
            {
                return;
            }

            if (!CameraService.Enabled)
            {
                return;
            }

			// player情報を取得する。
			if (PlayerCamera == null)
			{
				// Retried each frame while PlayerCamera is missing; the result is not checked, so
				// only some of the components may be found.
				getPlayerComponent();
            }

            // Updated before the tracker check so the look ray follows the main camera even when
            // tracking is not running, then updated again after the eye root moves.
            updateRay();
            //TitleSceneのハンドが正常に掴めないので一時的に特異対応
            updateTitleCamera();

            if (!HMDTracker.Started)
            {
                // With ForceVrMode the rest runs without tracking: trackingRotation and
                // trackingPosition return at their started checks, trackingPosition possibly after
                // writing the override position to the main camera, while mount handling and
                // updateCamera still run.
                if (!VrManager.Instance.ForceVrMode)
                {
                    return;
                }
            }

			// デバイスの実装チェック
			updateMounted();
            trackingRotation();
            trackingPosition();
            updateCamera();
            updateRay();
        }

        /// <summary>
        /// Starts the position blend at once and raises IsRequestResetForOptionButton, which the
        /// next trackingRotation consumes.
        /// </summary>
        public void onPostureResetRequest()
        {
            resetPosition();

            // [qa-005] ボタンの切り替え方法が違うため、ラグがある。
            // そのため、カメラの向きに関しては１フレーム遅れてリセットする。
            IsRequestResetForOptionButton = true;
        }

        /// <summary>
        /// Restarts the blend from zero elapsed time, so InitPosition moves toward the head
        /// position over the next frames instead of jumping.
        /// </summary>
        public void resetPosition()
        {
            IsInterpPosition = true;
            CurrentInterolationSec = 0.0f;
        }

        private bool IsRequestResetRotation = false;
        /// <summary>
        /// The player camera resets at once, while the baseline is rebased by the next
        /// trackingRotation, or only its yaw is zeroed if orientation is invalid then.
        /// </summary>
        public void resetRotation()
        {
            IsRequestResetRotation = true;
            if (PlayerCamera != null)
            {
                PlayerCamera.resetRotation();
            }
        }

        bool IsRequestResetForOptionButton = false;

        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
        }

        protected override void onCalibrationEnter(VrTrackerBase tracker)
        {
            base.onCalibrationEnter(tracker);

            // カリブレーション中のメニュー表示
            MenuManager.Instance.openVrCalibrationMenu();
        }

        /// <summary>
        /// Ending calibration starts a position blend so the baseline moves to the recalibrated
        /// head position.
        /// </summary>
        protected override void onCalibrationExit(VrTrackerBase tracker)
        {
            base.onCalibrationExit(tracker);

            resetPosition();

            // カリブレーション中のメニュー非表示
            MenuManager.Instance.closeVrCalibrationMenu();
        }

        /// <summary>
        /// Returns true only when the player and all three components are found; any components
        /// found before a missing one stay assigned.
        /// </summary>
        private bool getPlayerComponent()
        {
            var player = GameManager.getPlayer();
            if (player)
            {
                PlayerCamera = player.getComponent<PlayerCamera>();
                PlayerStatus = player.getComponent<PlayerStatus>();
                PlayerMovement = player.getComponent<PlayerMovement>();

                if (PlayerCamera == null
                    || PlayerStatus == null
                    || PlayerMovement == null)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// With no PlayerCamera, an active override writes its position straight to the main camera
        /// and continues; without an override the method returns.
        /// </summary>
        private void trackingPosition()
        {
            if (PlayerCamera == null)
            {
                if (IsOverrideCameraTransform)
                {
                    if (CameraManager.Instance.mainCamera != null)
                    {
                        CameraManager.Instance.mainCamera.GameObject.Transform.Position = OverrideCameraPosition;
                    }
                }
                else
                {
                    return;
                }
            }

            if (!HMDTracker.Started)
            {
                return;
            }

            TrackingPosition = HMDTracker.ResultData.HeadPose.Position;

            // Invalid samples reuse the last valid position and skip baseline capture and
            // blending, so the blend timer pauses while tracking is lost.
            if (HMDTracker.ResultData.PositionValidattion != via.hid.VrTrackerResultData.Validation.Valid)
            {
                TrackingPosition = prevTrackingPosition;
            }
            else
            {
                // The first valid sample becomes the baseline, so the view starts with no head
                // offset.
                if (!IsFirstActive)
                {
                    InitPosition = TrackingPosition;
                    IsFirstActive = true;
                }

                prevTrackingPosition = TrackingPosition;

                // 補間中ならLerpする
                if (IsInterpPosition)
                {
                    CurrentInterolationSec += Application.ElapsedSecond;
                    // The factor is elapsed time over InterplationSec, applied each frame to the
                    // already moved baseline, so the gap closes faster than linearly: with 0.5 s
                    // and 0.1 s frames, the first frame covers 20% of the gap and the next 40% of
                    // what remains, and at 0.5 s the baseline snaps to the head.
                    InitPosition = vector.lerp(InitPosition, TrackingPosition, CurrentInterolationSec / InterplationSec);

                    if (CurrentInterolationSec >= InterplationSec)
                    {
                        InitPosition = TrackingPosition;
                        IsInterpPosition = false;
                    }
                }
            }

            // 回転情報:キャラクタの回転情報を使う
            var subjectPosition = vec3.Zero;
            var subjectRotation = Quaternion.Identity;
            // The override keeps yaw only by zeroing the X and Z Euler angles, while the player
            // path flips the camera half a turn and strips pitch and roll; either result then has
            // the baseline yaw removed, so head motion is measured from the facing captured at
            // reset.
            if (IsOverrideCameraTransform)
            {
                subjectPosition = OverrideCameraPosition;
                subjectRotation = OverrideCameraRotation;
                var euler = quaternion.eulerAngle(subjectRotation);
                euler.x = 0;
                euler.z = 0;
                subjectRotation = quaternion.makeEuler(euler);
            }
            else
            {
                if (PlayerCamera == null)
                {
                    return;
                }
                subjectPosition = PlayerCamera.CameraPosition;
                subjectRotation = calcCameraRotationReverse();
                subjectRotation = calcAxisYOnlyQuaternion(subjectRotation);
            }

            // 初期姿勢の回転を引く
            subjectRotation = quaternion.makeRotationAxis(vec3.AxisY, -quaternion.eulerAngle(InitRotation).y) * subjectRotation;

            // 差分をとる
            // リセット直後(初めてトラッキングデータを受け取る前)は、トラッキングをキャラクタの位置に合わせる。
            var deltaPosition = TrackingPosition - InitPosition;
            if (!IsFirstActive)
            {
                deltaPosition = vec3.Zero;
            }
            // Raw head displacement, before offset and rotation are applied.
            TrackingOffsetPosition = deltaPosition;

            //カメラオフセット値を取得し、回転を掛けて取り回す
            var offset = vector.transform(CameraOffset, InitRotation);
            // The offset is turned by the full baseline rotation and added to the displacement,
            // and the sum is turned by the yaw-only subject rotation: offset (0,0.1,0.2) with an
            // identity baseline and displacement (0,0,0.1) gives (0,0.1,0.3) before the subject
            // turn.
            deltaPosition = vector.transform((deltaPosition + offset), subjectRotation);

            //アイカメラをもとにプレイヤーに設定する位置を求める。
            GameObject eyeRoot = CameraService.BinocularEyes.Root;
            // Falls back to the main camera object; with neither, nothing is written and
            // CameraPositionWithTracking keeps its previous value.
            if(eyeRoot == null)
            {
                if (CameraManager.Instance.mainCamera != null)
                {
                    eyeRoot = CameraManager.Instance.mainCamera.GameObject;
                }
                else
                {
                    return;
                }
            }
            eyeRoot.Transform.Position = subjectPosition + deltaPosition;
            CameraPositionWithTracking = eyeRoot.Transform.Position;
            return;
        }

        /// <summary>
        /// Sets the eye root's local rotation to the head rotation, with its yaw made relative to
        /// the baseline yaw, on top of the subject's yaw-only rotation, and applies any pending
        /// rotation reset.
        /// </summary>
        private void trackingRotation()
        {
            // トラッキングが開始されていなければ処理を抜ける
            if (!HMDTracker.Started)
            {
                return;
            }

            // [qa-005] オプションボタンの違いによるラグを１フレーム余分に回して修正します。
            if (IsRequestResetForOptionButton && !VrManager.Instance.IsInGameTitle)
            {
                // Outside the title, the player camera takes the current tracked camera rotation
                // and is reset, then IsRequestResetRotation is raised so the branch below rebases
                // InitRotation in this same call.
                if (PlayerCamera != null)
                {
                    PlayerCamera.GameObject.Transform.Rotation = CameraRotationWithTracking;
                    PlayerCamera.resetRotation();
                }
                IsRequestResetForOptionButton = false;
                IsRequestResetRotation = true;
            }


            // --- プレイヤー
            var hmdFrame = HMDTracker.ResultData;
            var subjectRotation = Quaternion.Identity;
            if (IsOverrideCameraTransform)
            {
                subjectRotation = OverrideCameraRotation;
            }
            else
            {
                if (PlayerCamera == null)
                {
                    return;
                }
                subjectRotation = calcCameraRotationReverse();
            }

            var eyeRoot = CameraService.BinocularEyes.Root;
            if (eyeRoot == null)
            {
                if (CameraManager.Instance.mainCamera != null)
                {
                    eyeRoot = CameraManager.Instance.mainCamera.GameObject;
                }
                else
                {
                    return;
                }
            }

            // The subject's yaw alone, so camera pitch and roll never reach the eye root.
            var playerRotation = calcAxisYOnlyQuaternion(subjectRotation);

            // --- トラッキングセンサーの値
            TrackingRotation = hmdFrame.HeadPose.Orientation;

            // トラッキングに失敗している場合は、回転を初期値にする
            if (hmdFrame.OrientationValidation != via.hid.VrTrackerResultData.Validation.Valid)
            {
                // With orientation invalid, a pending reset only zeroes InitRotationY and leaves
                // InitRotation as it was.
                TrackingRotation = Quaternion.Identity;
                if (IsRequestResetRotation)
                {
                    InitRotationY = 0;
                    IsRequestResetRotation = false;
                }
            }
            else
            {
                if (IsRequestResetRotation)
                {
                    // The full current orientation becomes the baseline, and its yaw is stored for
                    // subtraction.
                    InitRotation = TrackingRotation;
                    var eulerAngle = quaternion.eulerAngle(InitRotation);
                    InitRotationY = eulerAngle.y;
                    IsRequestResetRotation = false;
                }
            }

            var euler = quaternion.eulerAngle(TrackingRotation);
            // Only yaw is made relative: with head yaw 0.8 and InitRotationY 0.5 the yaw becomes
            // 0.3, while pitch and roll stay absolute.
            if (IsRequestResetRotation || euler.y == InitRotationY)
            {
                euler.y = 0;
            }
            else
            {
                // 初期化時のY軸の回転ぶんを相殺
                euler.y -= InitRotationY;
            }

            // Rebuilt from the adjusted angles, then applied in the eye root's local space on top
            // of the subject's yaw.
            TrackingRotation = quaternion.makeEuler(euler);

            // --- カメラにセット(画面の描画に使われる)  
            eyeRoot.Transform.LocalRotation = TrackingRotation * playerRotation;

            // The world rotation turned half a revolution about the eye root's own Y axis; the
            // option-button reset copies it onto the player camera.
            CameraRotationWithTracking = quaternion.mul(eyeRoot.Transform.Rotation, quaternion.makeRotationAxis(eyeRoot.Transform.AxisY, math.PI));

            // Restored to the raw sensor orientation, which the public property reports.
            TrackingRotation = hmdFrame.HeadPose.Orientation;

            // In the title, the reset rebases InitRotation from the yaw of the raw orientation
            // after this frame's rotation is already set, so it takes effect next frame, and
            // IsRequestResetRotation is not raised.
            if (IsRequestResetForOptionButton && VrManager.Instance.IsInGameTitle)
            {
                InitRotation = calcAxisYOnlyQuaternion(TrackingRotation);
                var eulerAngle = quaternion.eulerAngle(InitRotation);
                InitRotationY = eulerAngle.y;

                if (PlayerCamera != null)
                {
                    PlayerCamera.resetRotation();
                }

                IsRequestResetForOptionButton = false;
            }

            CameraAxisZWithTracking = eyeRoot.Transform.AxisZ;
        }

        private void updateMounted()
        {
            // The change from unmounted to mounted requests a position reset through
            // SystemService.
            if (!PrevMouted)
            {
                if (HMDDevice.Mounted)
                {
                    SystemService.PositionReset();
                }
            }

            // During a scene transition demo, only the mount state is recorded while the player
            // cannot act or the chapter is inactive.
            if (AAASceneTransitionController.EnableBehavior)
            {
                // デモカメラ中にポーズが呼ばれる
                if (PlayerStatus == null
                    || PlayerStatus.IsPlayerNoneOperatable
                    || !GameManager.Instance.isChapterActivate())
                {
                    PrevMouted = HMDDevice.Mounted;
                    return;
                }
            }

            if (!VrManager.Instance.UnMoutedPauseEnable)
            {
                PrevMouted = HMDDevice.Mounted;
                return;
            }

            // While the headset is off, these conditions are checked again on each frame, and the
            // pause menu may be opened.
            if (!HMDDevice.Mounted)
            {
                // 頭部にデバイスを現在装着していない&&オート機能が有効であれば&&&ポーズ中でなければ
                if (!VrSettings.Instance.AutoPauseDisable && !GameManager.Instance.IsPause && !VrManager.Instance.ForceVrMode)
                {
                    if (isCanOpenPauseMenu())
                    {
                        MenuManager.Instance.openPauseMenu(PauseMenu.ModeDef.Normal);
                    }
                }
            }

            // Recorded on every exit path, so the mounted check above fires once each time the
            // headset is put on.
            PrevMouted = HMDDevice.Mounted;
        }

        /// <summary>
        /// VRでのTitleシーン用カメラ処理
        /// </summary>
        private void updateTitleCamera()
        {
            //デモ演出中はカメラをいじらない
            if (AAASceneTransitionController.EnableBehavior)
            {
                return;
            }

            // Sets the override on every frame of the title chapter, using the serialized title
            // pose.
            if (GameManager.Instance.CurrentChapter == GameManager.ChapterNo.Title)
            {
                IsOverrideCameraTransform = true;
                IsTitleCameraUse = true;

                OverrideCameraPosition = TitleCameraPosition;
                OverrideCameraRotation = TitleCameraRotation;
            }

            //一時的な対応
            // 次章へのデモが切り替わったとき
            if (IsTitleCameraUse && GameManager.Instance.CurrentChapter != GameManager.ChapterNo.Title)
            {
                // Cleared only when this method set it, so an override set elsewhere survives
                // leaving the title.
                IsOverrideCameraTransform = false;
                IsTitleCameraUse = false;
            }
        }

        private bool isCanOpenPauseMenu()
        {
            if(!GameManager.Instance.isGamePlayableScene())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hands the eye root's world pose to VrCameraUpdater, which writes Position and Rotation
        /// back in its own late update; skipped until the eyes are valid and the component exists
        /// on this object.
        /// </summary>
        private void updateCamera()
        {
            var binocularEyes = VrCameraService.Instance.BinocularEyes;
            if (binocularEyes == null || !binocularEyes.Valid)
            {
                return;
            }

            if (CameraUpdater == null)
            {
                CameraUpdater = GameObject.getComponent<VrCameraUpdater>();
                if (CameraUpdater == null)
                {
                    return;
                }
            }

            CameraUpdater.Position = binocularEyes.Root.Transform.Position;
            CameraUpdater.Rotation = binocularEyes.Root.Transform.Rotation;
        }

        /// <summary>
        /// The ray starts at the main camera and points along its negated Z axis; the property is
        /// read, changed and assigned back as a whole.
        /// </summary>
        private void updateRay()
        {
            //ここでレイを更新
            if (CameraManager.Instance.mainCamera == null)
            {
                return;
            }
            var lookRay = LookRayWithTracking;
            lookRay.from = CameraManager.Instance.mainCamera.GameObject.Transform.Position;
            lookRay.dir = -CameraManager.Instance.mainCamera.GameObject.Transform.AxisZ;
            LookRayWithTracking = lookRay;
        }

        /// <summary>
        /// Turns the player camera rotation half a revolution about the Y axis taken from its own
        /// rotation matrix, so the result faces the opposite way.
        /// </summary>
        private Quaternion calcCameraRotationReverse()
        {
            var calcRotation = PlayerCamera.CameraRotation;
            var matrixCalcRotation = matrix.makeRotateQuaternion(calcRotation);
            return calcRotation * quaternion.makeRotationAxis(MathEx.getAxisY(matrixCalcRotation), math.PI);
        }
    }
}
