/*
 * In each Morpheus late update, drives the camera root from the headset pose: orientation and
 * position are turned about world Y by _WorldRotationY, and the position is placed relative to the
 * one captured in awake, minus a calibration offset and plus a rotated world offset.
 */
using via;
using via.attribute;
using via.hid;

namespace app.Test.Morpheus
{
    /// <summary>
    /// カメラ位置制御（トラッキング）
    /// </summary>
    internal class MorpheusCameraTracking : MorpheusTestBehavior
	{
		[HideAttribute]
		public bool IsApplyTracking = true;

		[Description("ワールド座標オフセット（Morpheusカメラの位置を少し変更したいときの調整用）")]
		[DataMember()]
		private vec3 _WorldOffset = vec3.Zero;

		[Description("ワールドY軸回転角度（Morpheusカメラの回転を少し変更したいときの調整用）")]
		[DataMember()]
		private float _WorldRotationY = 90.0f;

		[Description("座標情報を適用する")]
		[DataMember()]
		private bool _ApplyPosition = true;

		[Description("回転情報を適用する")]
		[DataMember()]
		private bool _ApplyRotation = true;

		private vec3 _CalibrationOffset = vec3.Zero;
		private vec3 _InitialPosition = vec3.Zero;

		public override void awake()
		{
			base.awake();
			// Captured from this component's own GameObject in awake, before start gathers
			// CameraRootObject; it is the base of every later root position.
			_InitialPosition = GameObject.Transform.Position;
		}

		protected override void morpheusStart()
		{
			base.morpheusStart();
		}

		protected override void morpheusUpdate()
		{
			base.morpheusUpdate();
		}

		/// <summary>
		/// 現在のMorpheusカメラ位置から大外カメラ位置を調整する。
		/// Morpheus着用時の顔の高さ等による微調整を行うために使用します。
		/// </summary>
		public void calibration()
		{
			if(Morpheus!=null)
			{
				_CalibrationOffset = via.hid.VrTracker.ResultDataHMD.DevicePose.Position;
			}
			Quaternion quaternionWorldRotation = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_WorldRotationY));
			// Rotated the same way applyPosition rotates the live pose, so the two cancel exactly
			// when the headset is where it was at calibration.
			_CalibrationOffset = vector.transform(_CalibrationOffset, quaternionWorldRotation);
		}

		protected override void morpheusLateUpdate()
		{
			base.morpheusLateUpdate();
			applyTracking();
		}

		private void applyTracking()
		{
			if (Morpheus != null)
			{
				VrTrackerResultData state = VrTracker.ResultDataHMD;

				if (_ApplyRotation)
				{
					applyRotation(state);
				}

				if(_ApplyPosition)
				{
					applyPosition(state);
				}
			}
		}

		private void applyRotation(VrTrackerResultData state)
		{
			Quaternion worldRotationQuaternion = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_WorldRotationY));
			Quaternion rotationQuaternion = state.DevicePose.Orientation;

			// Quaternion products are not commutative; the device orientation is on the left and
			// the fixed Y turn is on the right.
			CameraRootObject.Transform.Rotation = rotationQuaternion * worldRotationQuaternion;
		}

		private void applyPosition(VrTrackerResultData state)
		{
			vec3 position = state.DevicePose.Position;
			Quaternion quaternionWorldRotation = quaternion.makeRotationAxis(vec3.AxisY, math.deg2rad(_WorldRotationY));
			position = vector.transform(position, quaternionWorldRotation);
			
			vec3 worldOffset = vector.transform(_WorldOffset, quaternionWorldRotation);
			// Example: with _WorldOffset zero and the headset at its calibration position, the
			// rotated pose and _CalibrationOffset cancel, and the root sits at _InitialPosition.
			CameraRootObject.Transform.Position = _InitialPosition + position - _CalibrationOffset + worldOffset;
		}
	}
}
