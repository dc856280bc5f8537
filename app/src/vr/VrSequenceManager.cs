/*
 * Mirrors the player's VR sequence track into readable flags and uses it to drive a motion
 * blackout fade and 2D VR requests. Each update, skipped when VR mode is None, makes sure a valid
 * SequenceController is held from the player. It then runs a callback for the VrTrack objects the
 * controller reports. The callback copies the track flags, steps the fade alpha and keeps the
 * EventAction 2D VR request in sync with the track.
 */
using via;

namespace app.vr {
	public class VrSequenceManager : VrBehavior {
		SequenceController PlayerSequenceController;
		SequenceTrackObject.VrTrack VrTrack = new SequenceTrackObject.VrTrack();

		bool _IsOverrideCameraOffset = false;
		vec3 _CameraOffset = vec3.Zero;
		bool _EnableCameraMotionRotaion = false;
		bool _IsBlackOutForMotion = false;
		bool _EnableLimitAngleFade = false;
		bool _IsRequestBlackOutForMotion = false;
		public bool IsOverrideCameraOffset {
			get {
				return _IsOverrideCameraOffset;
			} 
		}
		public vec3 CameraOffset {
			get {
				return _CameraOffset;
			}
		}
		public bool EnableCameraMotionRotation {
			get {
				return _EnableCameraMotionRotaion;
			}
		}
		public bool IsBlackOutForMotion {
			get {
				return _IsBlackOutForMotion;
			}
		}
		public bool EnableLimitAngleFade {
			get {
				return _EnableLimitAngleFade;
			}
		}
		float FadeAlpha = 0;
		public override void update() {
			base.update();
			if (VrSystemService.Instance.VrMode == VrMode.None) return;
			updateVrTrack();
		}

		void updateVrTrack() {
			var controller = PlayerSequenceController;
			// The cached controller is fetched again from the player when it is missing or no
			// longer valid; with no player the update is skipped.
			if (controller == null || !controller.Valid) {
				var player = GameManager.getPlayer();
				if(player != null) PlayerSequenceController = player.getComponent<SequenceController>();
				controller = PlayerSequenceController;
				if (controller == null) return;
			}
			// The callback overwrites the flags each time it runs, so if several tracks are
			// visited the last one wins.
			controller.foreachTrackObj<SequenceTrackObject.VrTrack>(0,VrTrack,(track)=> {
				_IsOverrideCameraOffset = track.IsOverrideCameraOffset;
				_CameraOffset = track.CameraOffset;
				_EnableCameraMotionRotaion = track.EnableCameraMotionRotation;
				_EnableLimitAngleFade = track.EnableLimitAngleFade;
				_IsBlackOutForMotion = track.IsBlackOutForMotion;
				//画面暗転の更新
				if (_IsRequestBlackOutForMotion) {
					if (!_IsBlackOutForMotion) {
						FadeAlpha -= via.Application.ElapsedSecond * VrSettings.Instance.BlackOutFadeSpeed;
						if (FadeAlpha <= 0) {
							FadeAlpha = 0;
							_IsRequestBlackOutForMotion = false;
						}
						MenuManager.Instance.setAlphaRateVrFade(FadeAlpha,"Motion");
					}
				}else {
					if (_IsBlackOutForMotion) {
						MenuManager.Instance.dispStartVrFade(false,"Motion");
						FadeAlpha += via.Application.ElapsedSecond * VrSettings.Instance.BlackOutFadeSpeed;
						if (FadeAlpha >= VrSettings.Instance.MaxFadeAlpha) {
							FadeAlpha = VrSettings.Instance.MaxFadeAlpha;
							_IsRequestBlackOutForMotion = true;
						}
						MenuManager.Instance.setAlphaRateVrFade(FadeAlpha, "Motion");
					} else if (FadeAlpha > 0) {
						// If blackout ends partway through the rise, setting the flag makes the
						// next run fade out from the current alpha.
						_IsRequestBlackOutForMotion = true;
					}
				}
				//2DVRの更新
				if (track.Is2DVRMode) {
					if (!SystemService.check2DVRRequest(VrSystemService.Request2DVRTypeEnum.EventAction)) {
						SystemService.requestStart2DVrMode(VrSystemService.Request2DVRTypeEnum.EventAction);
					}
				} else {
					if (SystemService.check2DVRRequest(VrSystemService.Request2DVRTypeEnum.EventAction)) {
						SystemService.requestStop2DVrMode(VrSystemService.Request2DVRTypeEnum.EventAction);
					}
				} 
			});
		}
	}
}
