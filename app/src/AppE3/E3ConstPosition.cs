/*
 * Each late update, while isConst is set, this object is moved onto the active camera: the
 * midpoint of the headset eye cameras in headset mode, or the normal camera otherwise. It then
 * gets optional extra turns about its own axes. start resolves the camera root, its E3CameraSwitch
 * and the cameras from the serialized references, and DoConst reads those fields. IsStartMorpheus
 * on the switch picks the mode.
 */
using via;

namespace AppE3 {
	//指定のゲームオブジェクトに対してコンストする
	//カメラの切り替えによっては正常に動かないかもっす
	public class E3ConstPosition : Behavior {
		/// <summary>
		/// Defaults to false, so the component does nothing until this is set in data.
		/// </summary>
		[via.attribute.DataMember] private bool isConst = false;
		[via.attribute.DataMember][via.attribute.DisplayName("カメラ基底")] private GameObjectRef _ObjCameraRootRef;
		[via.attribute.DataMember][via.attribute.DisplayName("通常カメラ")] private GameObjectRef _ObjNCameraRef;
		[via.attribute.DataMember][via.attribute.DisplayName("モーフィアス用カメラ")] private GameObjectRef _ObjMCameraRef;
		[via.attribute.DataMember][via.attribute.DisplayName("モーフィアス用右カメラ")] private GameObjectRef _ObjMCameraRightRef;
		[via.attribute.DataMember][via.attribute.DisplayName("モーフィアス用左カメラ")] private GameObjectRef _ObjMCameraLeftRef;
		/// <summary>
		/// These angles are in degrees and are converted to radians before rotating. A value of
		/// exactly 0 skips that axis.
		/// </summary>
		[via.attribute.DataMember][via.attribute.DisplayName("X軸周りの回転角度(Deg)")] private float _RotateAxisX = 0;
		[via.attribute.DataMember][via.attribute.DisplayName("Y軸周りの回転角度(Deg)")] private float _RotateAxisY = 0;
		[via.attribute.DataMember][via.attribute.DisplayName("Z軸周りの回転角度(Deg)")] private float _RotateAxisZ = 0;

		private GameObject _ObjCameraRoot;
		private GameObject _ObjNCamera;
		private GameObject _ObjMCamera;
		private GameObject _ObjMCameraRight;
		private GameObject _ObjMCameraLeft;
		private E3CameraSwitch _CameraSwitch;

		public override void start(){
			base.start();
			// Each reference is resolved once. A missing root, switch, or camera stops setup early
			// and leaves the later fields null.
			if (null == _ObjCameraRoot) {
				_ObjCameraRoot = _ObjCameraRootRef.Target;
				if (null == _ObjCameraRoot) {
					return;
				}
			}
			_CameraSwitch = _ObjCameraRoot.getComponent<E3CameraSwitch> ();
			if(null == _CameraSwitch){
				return;
			}

			if (null == _ObjNCamera) {
				_ObjNCamera = _ObjNCameraRef.Target;
				if(null == _ObjNCamera){
					return;
				}
			}
			if (null == _ObjMCamera) {
				_ObjMCamera = _ObjMCameraRef.Target;
				if(null == _ObjMCamera){
					return;
				}
			}

			// The left and right eye cameras are not null-checked here; DoConst checks both before
			// it reads them in headset mode.
			_ObjMCameraRight = _ObjMCameraRightRef.Target;
			_ObjMCameraLeft  = _ObjMCameraLeftRef.Target;
		}
		public override void lateUpdate(){
			base.lateUpdate();
			if (false == isConst) {
				return;
			}
			// Only the root is checked here. DoConst checks the switch itself because start can
			// return after setting the root but before finding the switch.
			if (null == _ObjCameraRoot) {
				return;
			}
			DoConst ();
		}

		void DoConst(){
            if ( null == _CameraSwitch)
            {
                return ;
            }

			//モーフィアス用余作用オブジェクト設定
			if (_CameraSwitch.IsStartMorpheus) {
				if(null == _ObjMCamera || null == _ObjMCameraRight || null == _ObjMCameraLeft){
					return;
				}
				// Example: right eye at (0.03, 1.6, 0) and left eye at (-0.03, 1.6, 0) give (0,
				// 1.6, 0). Orientation comes from the headset camera, not from either eye.
				vec3 posCenter = (_ObjMCameraRight.Transform.Position + _ObjMCameraLeft.Transform.Position) * 0.5f;
				GameObject.Transform.Position = posCenter;
				GameObject.Transform.EulerAngle = _ObjMCamera.Transform.EulerAngle;
			} else {
				if(null == _ObjNCamera){
					return;
				}
				GameObject.Transform.Position = _ObjNCamera.Transform.Position;
				GameObject.Transform.EulerAngle = _ObjNCamera.Transform.EulerAngle;
			}
			//回転を加える
			if(false == _RotateAxisX.Equals(0f)) {
				GameObject.Transform.rotateAxis(GameObject.Transform.AxisX, math.deg2rad(_RotateAxisX));
			}
			if(false == _RotateAxisY.Equals(0f)) {
				GameObject.Transform.rotateAxis(GameObject.Transform.AxisY, math.deg2rad(_RotateAxisY));
			}
			if(false == _RotateAxisZ.Equals(0f)) {
				GameObject.Transform.rotateAxis(GameObject.Transform.AxisZ, math.deg2rad(_RotateAxisZ));
			}
		}

	}
}
