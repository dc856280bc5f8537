/*
 * On PS4 only, after the base class has gathered the camera rig, disables CameraControlSample and
 * E3DebugCameraMove on this object if they are present.
 */
using via.hid;
using app;
using app.vr;

namespace AppE3 {
	class E3MorpheusExternalComponentRemover : E3MorpheusBehavior {

		public override void start() {
			base.start();

			if (OptionManager.isPlatformPS4() == false) {
				return;
			}

			//ここからCameraControlSample削除
			CameraControlSample cameraControl = GameObject.getComponent<CameraControlSample>();

			if (cameraControl != null) {
				cameraControl.Enabled = false;
			}

			E3DebugCameraMove debugCameraMove = GameObject.getComponent<E3DebugCameraMove>();
			if (debugCameraMove != null) {
				debugCameraMove.Enabled = false;
			}
		}
	}
} //!AppE3
