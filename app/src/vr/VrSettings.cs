/*
 * Holds VR tuning values edited as fields, plus VR switches exposed through read-only properties.
 * Only the stick and tracking rotation modes change at run time: each update copies them from the
 * VR option parameters while VR is enabled. The other switches are private and keep the values
 * from their initializers. On platforms other than PS4 the behavior is disabled in doAwake.
 */
namespace app.vr {
	public class VrSettings : SingletonBehavior<VrSettings> {
		[via.attribute.Description("VR時のみ係数としてかける移動速度")]
		public float VrMoveSpeedRate = 1;
		[via.attribute.Description("VR時のみ係数としてかけるカメラ回転速度")]
		public float VrCameraSpeedRate = 1;
		[via.attribute.Description("Y回転によるカメラ回転を始める角度")]
		public float ShutainsThreshold = 45;
		[via.attribute.Description("Y回転によるカメラ回転のスピード")]
		public float ShutainsSpeed = 0.005f;
		[via.attribute.Description("Z回転によるカメラ回転を始める角度")]
		public float FlyHighThreshold = 10;
		[via.attribute.Description("Z回転によるカメラ回転のスピード")]
		public float FlyHighSpeed = 0.02f;
		[via.attribute.Description("VR時のディティールサーチのデフォルト位置")]
		public via.vec3 DetailSearchOffset = new via.vec3(0, 0, -1);
		[via.attribute.Description("VR時のディティールサーチの頭との距離差にかける値補正の強さ")]
		public float DetailSearchHeightAssistRate = 0.1f;
		/// <summary>
		/// Ceiling of the motion blackout alpha used by VrSequenceManager.
		/// </summary>
		[via.attribute.Description("モーションなどによる暗転制御のアルファ値")]
		public float MaxFadeAlpha = 0.8f;
		/// <summary>
		/// Alpha change per second in that fade; with 2 and a ceiling of 0.8, full blackout takes
		/// 0.4 seconds.
		/// </summary>
		[via.attribute.Description("モーションなどによる暗転制御の速さ")]
		public float BlackOutFadeSpeed = 2;

		EventTrackingMode _EventTrackingMode = vr.EventTrackingMode.PositionDisable;
		/// <summary>
		/// These two have no initializer, so they hold the enum default until updateOption first
		/// runs.
		/// </summary>
		StickRotationMode _StickRotationMode;
		TrackingRotationMode _TrackingRotationMode;
		bool _PostureChangeInterpolation = false;
		bool _ToneMappingEnable = true;
		bool _FogEnable = true;
		bool _LDRPostProcessEnable = true;
		bool _LensFlareEnable = false;
		bool _SwingWindEnable = false;
		bool _AutoPauseDisable = false;
		bool _InterpolationFadeOut = false;
		bool _PlayerMoveAccelEnable = false;
		bool _CameraAccelEnable = false;
		bool _IsTitle3DVR = false;
		bool _IsLightRangeChange = true;
		bool _IsLimitAngleFade = false;


		public bool PostureChangeInterpolation {
			get {
				return _PostureChangeInterpolation;
			}
		}
		public EventTrackingMode EventTrackingMode {
			get {
				return _EventTrackingMode;
			}
		}
		public StickRotationMode StickRotationMode {
			get {
				return _StickRotationMode;
			}
		}
		public TrackingRotationMode TrackingRotationMode {
			get {
				return _TrackingRotationMode;
			}
		}
		public bool ToneMappingEnable {
			get {
				return _ToneMappingEnable;
			}
		}
		public bool FogEnable {
			get {
				return _FogEnable;
			}
		}
		public bool LDRPostProcessEnable {
			get {
				return _LDRPostProcessEnable;
			}
		}
		public bool LensFlareEnable {
			get {
				return _LensFlareEnable;
			}
		}
		public bool SwingWindEnable {
			get {
				return _SwingWindEnable;
			}
		}
		public bool AutoPauseDisable {
			get {
				return _AutoPauseDisable;
			}
		}
		public bool InterpolationFadeOut {
			get {
				return _InterpolationFadeOut;
			}
		}
		public bool PlayerMoveAccelEnable {
			get {
				return _PlayerMoveAccelEnable;
			}
		}
		public bool CameraAccelEnable {
			get {
				return _CameraAccelEnable;
			}
		}
		public bool IsTitle3DVR {
			get {
				return _IsTitle3DVR;
			}
		}
		public bool IsLightRangeChange {
			get {
				return _IsLightRangeChange;
			}
		}
		public bool IsLimitAngleFade {
			get {
				return _IsLimitAngleFade;
			}
		}
		protected override void doAwake() {
			if (!OptionManager.isPlatformPS4()) {
				Enabled = false;
			}
		}
		protected override void doUpdate() {
			base.doUpdate();
			if (VrManager.IsEnableVRWithInstanceCheck) {
				updateOption();
			}
		}
		/// <summary>
		/// Only these two options are refreshed, and they come from the same option parameters that
		/// VrScreenFilter reads.
		/// </summary>
		void updateOption() {
			var optionParam = VrManager.Instance.getOptionParam();
			_StickRotationMode = optionParam.StickRotationMode;
			_TrackingRotationMode = optionParam.TrackingRotationMode;
		}
	}
}
