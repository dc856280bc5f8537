/*
 * Keeps this object attached to a joint on a target object or, when NoConst is set, drives it from
 * the headset's tracked pose instead. start resolves the target, falling back to the first
 * E3PlayerBlend in the scene, then looks up the joint and copies calibration values from an
 * E3MorpheusCameraTracking on this object. lateUpdate then runs one of the two paths each frame.
 * On the joint path, rotation and position each blend from a captured start pose toward the joint
 * and then snap to it every frame.
 */
using via;
using via.hid;
using via.hid.hmd;
using app;
using app.vr;

namespace AppE3 {
	/// <summary>
	/// 指定のジョイントの位置に指定のオブジェクトをコンストする
	/// </summary>
	[via.attribute.UpdateOrder(20)]
	public class E3ConstCamera : Behavior {
		[via.attribute.DescriptionAttribute("ターゲットになるオブジェクト")]
		public GameObjectRef TargetObject;
		[via.attribute.DescriptionAttribute("コンストするジョイント")]
		public string JointName = "";
		[via.attribute.DisplayName("角度の補間速度")]
		public float RotationSlerpTime = 0.5f;
		[via.attribute.DisplayName("座標の補間速度")]
		public float PositionSlerpTime = 0.5f;
		[via.attribute.DisplayName("角度コンスト")]
		public bool ConstRotation = true;
		[via.attribute.DisplayName("座標コンスト")]
		public bool ConstPosition = true;
		[via.attribute.DisplayName("Y軸を制限するか")]
		public bool LockAxisY = false;
		[via.attribute.DisplayName("座標のオフセット")]
		public vec3 ConstOffset = new vec3(0, 0.2f, 0);

        public bool NoConst { get; set; }

		private Joint _TargetJoint;
		private bool _InitializeRotation;
		private bool _InitializePosition;
		private Quaternion _Q1;
		private Quaternion _Q2;
		private vec3 _P1;
		private vec3 _P2;
		private float _RotationSlerpTime;
		private float _PositionSlerpTime;
		private GameObject TargetObjectLocal;
		private E3MorpheusCameraTracking _CameraTracking;
		private vec3 _CameraTrackingWorldOffset = vec3.Zero;
		private float _CameraTrackingWorldRotationY = 0;
		private vec3 _CameraTrackingCalibrationOffset = vec3.Zero;
		private vec3 _CameraTrackingInitialPosition = vec3.Zero;
		
		/// <summary>
		/// Returns the headset only while it reports Connecting, so applyTracking does nothing
		/// without a connected device.
		/// </summary>
		protected via.hid.hmd.MorpheusDevice Morpheus {
			get {
				var a = via.hid.hmd.Morpheus.Device;
				return (a != null && a.Connecting) ?
					(a) : (null);
			}
		}
		
		public override void start(){
			TargetObjectLocal = TargetObject.Target;
			if (TargetObjectLocal == null) {
                findPlayerObject();
            }
			
            // With no target, start stops before the joint and tracking lookups, so _TargetJoint
            // stays null and lateUpdate returns early on every frame, including the NoConst path.
            if (TargetObjectLocal == null) {
                debug.errorLine("E3ConstCamera: TargetObject is null!");
                return;
            }

            _TargetJoint = TargetObjectLocal.Transform.getJointByName (JointName);
			findCameraTracking();
		}

		public override void lateUpdate() {
			if (_TargetJoint == null)
			{
				return;
			}
            // With both flags off the headset tracking path is skipped too, since it is reached
            // only through updatePositionRotation.
            if (ConstPosition == false && ConstRotation == false)
            {
                return;
            }
			updatePositionRotation();
		}

		//コンスト対象に回転を徐々に近づける
		void updateRotation() {
			// The first call only records the start and target rotations and leaves the object
			// unchanged; blending begins on the next frame.
			if (!_InitializeRotation) {
				initializeRotation ();
				_InitializeRotation = true;
			} else {
				//初期状態から次の状態に徐々に遷移中
				if (_RotationSlerpTime < 1.0f) {
					slerpRotation ();
				}
				//遷移が終わったらピタっとくっつける
				else {
					constRotation ();
				}
			}
		}

		//コンスト対象に座標を徐々に近づける
		void updatePosition() {
			if (!_InitializePosition) {
				initializePosition ();
				_InitializePosition = true;
			} else {
				//初期状態から次の状態に徐々に遷移中
				if (_PositionSlerpTime < 1.0f) {
					slerpPosition ();
				}
				//遷移が終わったらピタっとくっつける
				else {
					constPosition ();
				}
			}
		}

		//Slerp初期化
		void initializePosition() {
			// Applies the constraint only to read the resulting position and then restores the old
			// one. This makes _P1 the fixed blend start and _P2 the first target without moving
			// the object this frame.
			_P1 = GameObject.Transform.Position;
			constPosition ();
			_P2 = GameObject.Transform.Position;
			GameObject.Transform.Position = _P1;
		}
		void initializeRotation() {
			_Q1 = GameObject.Transform.Rotation;
			constRotation ();
			_Q2 = GameObject.Transform.Rotation;
			GameObject.Transform.Rotation = _Q1;
		}

		//Slerpで目標値更新
		void calcTargetRotation() {
			// The target is recomputed every frame because the joint moves, while _Q1 stays fixed,
			// so the slerp always runs from the original pose toward the joint's current pose.
			var q1 = GameObject.Transform.Rotation; //事前値保持
			constRotation ();
			_Q2 = GameObject.Transform.Rotation;		//結果を保持
			GameObject.Transform.Rotation = q1; //事前値リストア
		}

		void calcTargetPosition() {
			var p1 = GameObject.Transform.Position; //事前値保持
			constPosition ();
			_P2 = GameObject.Transform.Position;		//結果を保持
			GameObject.Transform.Position = p1; //事前値リストア
		}

		//Slerp更新
		void slerpRotation() {
			calcTargetRotation ();
			GameObject.Transform.Rotation = quaternion.slerp( _Q1, _Q2, _RotationSlerpTime);
			// The factor grows by elapsed/RotationSlerpTime: with 0.5 at 60 fps that is about
			// 0.033 per frame, passing 1 after about 30 frames, after which updateRotation snaps
			// instead. A value of 0 makes the step infinite in float arithmetic and ends the blend
			// at once; nothing here resets the factor.
			_RotationSlerpTime += Application.ElapsedSecond * (1/RotationSlerpTime);
		}
		void slerpPosition() {
			calcTargetPosition ();
			GameObject.Transform.Position = vector.lerp (_P1, _P2, _PositionSlerpTime);
			// Position uses linear interpolation with the same timing scheme, driven by
			// PositionSlerpTime.
			_PositionSlerpTime += Application.ElapsedSecond * (1/PositionSlerpTime);
		}

		//対象にコンスト
		void constRotation() {
			// The joint's rotation is assigned as the local rotation and then turned half a turn
			// about the object's own Y axis. With LockAxisY, the previous Y Euler angle is written
			// back, so only the joint's other angles are taken.
			if (LockAxisY) {
				//元々の座標系を保持
				var prevAngleY = GameObject.Transform.EulerAngle.y;

				//回転のコンスト
				GameObject.Transform.LocalRotation = _TargetJoint.Rotation;
				GameObject.Transform.rotateAxis( GameObject.Transform.AxisY, math.PI);

				//保持したy軸の値を復元
				var euler = GameObject.Transform.EulerAngle;
				euler.y = prevAngleY;
				GameObject.Transform.EulerAngle = euler;
			} else {
				//回転のコンスト
				GameObject.Transform.LocalRotation = _TargetJoint.Rotation;
				GameObject.Transform.rotateAxis( GameObject.Transform.AxisY, math.PI);
			}
		}
		/// <summary>
		/// Places the object at the joint's position plus ConstOffset, which is 0.2 above the joint
		/// on Y by default.
		/// </summary>
		void constPosition() {
			//座標のコンスト
			GameObject.Transform.Position = _TargetJoint.Position + ConstOffset;
		}

		//プレイヤーのゲームオブジェクトを検索
		void findPlayerObject(){
			var players = SceneManager.CurrentScene.findComponents<E3PlayerBlend> ();
			if (players != null) {
				TargetObjectLocal = players [0].GameObject;
			}
		}

		//コンスト処理
		void updateConst(){
            if (ConstRotation){
                updateRotation();
            }

            if( ConstPosition ){
			    updatePosition();
            }
		}
		
		private void updatePositionRotation()
        {
            if (NoConst)
            {
                applyTracking();
            }
            else
            {
                updateConst();
            }
        }
		
		private void findCameraTracking()
        {
            _CameraTracking = GameObject.getComponent<E3MorpheusCameraTracking>();
            // The tracking values are copied only here, so later changes on
            // E3MorpheusCameraTracking are not picked up; without that component they stay zero.
            if (_CameraTracking)
            {
                _CameraTrackingWorldOffset = _CameraTracking.WorldOffset;
                _CameraTrackingWorldRotationY = _CameraTracking.WorldRotationY;
                _CameraTrackingCalibrationOffset = _CameraTracking.CalibrationOffset;
                _CameraTrackingInitialPosition = _CameraTracking.InitialPosition;
            }
        }
		
		private void applyTracking()
        {
            if (Morpheus != null)
            {
                VrTrackerResultData state = VrTrackerService.Instance.HMD.ResultData;

                // During calibration a NotTracking state also passes, but applyPosition still
                // requires Tracking, so in that state only the rotation is updated.
                if (morpheus.Managers.CalibratorManager.Calibrating)
                {
                    if ((state.TrackerStatus != VrTrackerResultData.Status.Tracking) &&
                        (state.TrackerStatus != VrTrackerResultData.Status.NotTracking))
                    {
                        return;
                    }
                }
                else if (state.TrackerStatus != VrTrackerResultData.Status.Tracking)
                {
                    return;
                }

                applyRotation(state);
                applyPosition(state);
            }
        }
		
		private void applyRotation(VrTrackerResultData state)
        {
            if (!quaternion.isValid(state.DevicePose.Orientation))
            {
                return;
            }

            // The world rotation is the device orientation times a rotation of WorldRotationY
            // degrees about the world Y axis; an invalid orientation leaves the previous rotation
            // in place.
            Quaternion rotation = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_CameraTrackingWorldRotationY));
            Quaternion devicePoseOrientation = state.DevicePose.Orientation;
            GameObject.Transform.Rotation = devicePoseOrientation * rotation;
        }
		
		private void applyPosition(VrTrackerResultData state)
        {
            if (state.TrackerStatus != VrTrackerResultData.Status.Tracking)
            {
                return;
            }

            vec3 position = state.DevicePose.Position;
            Quaternion rotation = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_CameraTrackingWorldRotationY));
            position = vector.transform(position, rotation);

            vec3 worldOffset = vector.transform(_CameraTrackingWorldOffset, rotation);

            // The device position and the world offset are rotated by WorldRotationY, but the
            // calibration offset is not. With no rotation, initial (0,1,0), device (0.2,0,0),
            // calibration (0.1,0,0) and world offset (0,0,2) give (0.1,1,2).
            GameObject.Transform.Position = _CameraTrackingInitialPosition + position - _CameraTrackingCalibrationOffset + worldOffset;
        }
	}
}
