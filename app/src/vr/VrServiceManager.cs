/*
 * Starts, updates and resets the four VR services in a fixed order, but only on PS4. On other
 * platforms the behavior disables itself at start and skips the reset on destroy. Each update runs
 * the system service first; when that service reports no VR mode, the camera, tracker and device
 * services are not updated that frame.
 */
namespace app.vr {
	[via.attribute.UpdateOrder(-120)]
	public sealed class VrServiceManager : SingletonBehavior<VrServiceManager> {

		protected override void doStart() {
			base.doStart();
			//PS4以外ならオフにする
			if (!OptionManager.isPlatformPS4()) {
				Enabled = false;
				return;
			}
			startServices();
		}

		protected override void doUpdate() {
			base.doUpdate();
			updateServices();
		}

		protected override void doOnDestroy() {
			base.doOnDestroy();
			if (!OptionManager.isPlatformPS4()) return;
			resetServices();
		}

		private void startServices() {
			VrSystemService.Instance.start();
			VrCameraService.Instance.start();
			VrTrackerService.Instance.start();
			VrDeviceService.Instance.start();
		}

		private void updateServices() {
			//System
			VrSystemService.Instance.update();
			if(VrSystemService.Instance.VrMode == VrMode.None)return;

			//Camera
			VrCameraService.Instance.update();

			VrTrackerService.Instance.update();
			VrDeviceService.Instance.update();
		}

		private void resetServices() {
			VrSystemService.Instance.reset();
			VrCameraService.Instance.reset();
			VrTrackerService.Instance.reset();
			VrDeviceService.Instance.reset();
		}
	}
}
