/*
 * Chooses which of two child filter objects are shown in stereo VR and, in Auto mode, derives
 * filter margins from camera motion. Each update reads mode and type from the VR option
 * parameters. It toggles the VerticalFilter and HorizonFilter children only when either value has
 * changed since the last switch. In Auto mode it measures how far the player camera moved and
 * turned since the previous Auto frame, scales that into a target setting through AutoTunnelParam,
 * and eases it into AutoSetting. CurrentSetting exposes the setting for the active mode, which
 * VrScreenFilterGUI reads every frame.
 */
using via;

namespace app.vr {
	[via.attribute.UpdateOrder(-10)]
	public class VrScreenFilter : VrBehavior {
		[via.attribute.DataMember]
		private FilterMode mode = FilterMode.Off;
		[via.attribute.DataMember]
		private FilterType type = FilterType.Vertical;
		[via.attribute.DataMember()]
		private ModeSetting SmallSetting = new ModeSetting();
		[via.attribute.DataMember()]
		private ModeSetting LargeSetting = new ModeSetting();
		/// <summary>
		/// Written on every Auto frame by updateAutoParam; CurrentSetting also returns it when mode
		/// is Off.
		/// </summary>
		[via.attribute.DataMember()]
		[via.attribute.ReadOnlyAttribute(true)]
		private ModeSetting AutoSetting = new ModeSetting();
		[via.attribute.DataMember()]
		private AutoTunnelParam TunnelParam = new AutoTunnelParam();
		/// <summary>
		/// Motion score from the most recent Auto frame, recomputed on each one.
		/// </summary>
		[via.attribute.DataMemberAttribute()]
		[via.attribute.ReadOnly(true)]
		private float TotalMoveParam = 0;
		public enum FilterMode {
			Off,
			Small,
			Large,
			Auto
		};
		public enum FilterType {
			Vertical,
			Horizon,
			Overall
		};
		/// <summary>
		/// Last mode and type applied by changeType; comparing them with the current values limits
		/// child toggling to frames where an option changed. If the options read on the first
		/// update are Off and Horizon, no switch runs on that frame.
		/// </summary>
		FilterMode prevMode = FilterMode.Off;
		FilterType prevType = FilterType.Horizon;
		public FilterMode Mode {
			get { return mode; }
			set { mode = value; }
		}
		/// <summary>
		/// Off and Auto both fall through to AutoSetting.
		/// </summary>
		public ModeSetting CurrentSetting {
			get {
				if (mode == FilterMode.Small) {
					return SmallSetting;
				} else if (mode == FilterMode.Large) {
					return LargeSetting;
				} else {
					return AutoSetting;
				}
			}
		}
		public class ModeSetting {
			[via.attribute.Slider(0, 500)]
			public float VerticalMargin = 300;
			[via.attribute.Slider(0, 800)]
			public float HorizonMargin = 500;
			public via.Color Color = via.Color.Black;
			[via.attribute.Slider(0, 20)]
			public float Gradation = 1.5f;
			[via.attribute.Slider(0, 20)]
			public float BlurScale = 1;
		}
		public class AutoTunnelParam {
			[via.attribute.Description("オート時に最大設定にする閾値")]
			public float AutoMaxThreshold = 0;
			[via.attribute.DescriptionAttribute("トンネル効果の変化速度")]
			public float Speed = 0.5f;
			[via.attribute.DescriptionAttribute("オート時にかける最大の設定")]
			public ModeSetting AutoMaxSetting = new ModeSetting();
			[via.attribute.DescriptionAttribute("角度にかける係数")]
			public float RotationRate = 1;
			[via.attribute.DescriptionAttribute("移動にかける係数")]
			public float PositionRate = 1;

			private ModeSetting currentSetting = new ModeSetting();
			/// <summary>
			/// Scales the maximum margins linearly by moveParam over AutoMaxThreshold, clamped to
			/// 0..1. For example, threshold 2 and moveParam 1 give a rate of 0.5, so a
			/// HorizonMargin maximum of 500 becomes 250. Blur, color and gradation are copied
			/// unscaled. The same currentSetting instance is returned on every call and is
			/// overwritten by the next call.
			/// </summary>
			public ModeSetting calcTunnelParam(float moveParam) {
				var lerpRate = moveParam / AutoMaxThreshold;
				lerpRate = via.math.clamp(lerpRate, 0,1);
				currentSetting.HorizonMargin = AutoMaxSetting.HorizonMargin * lerpRate;
				currentSetting.VerticalMargin = AutoMaxSetting.VerticalMargin * lerpRate;
				currentSetting.BlurScale = AutoMaxSetting.BlurScale;
				currentSetting.Color = AutoMaxSetting.Color;
				currentSetting.Gradation = AutoMaxSetting.Gradation;
				return currentSetting;
			}
		}
		public override void start() {
			base.start();
			// Filters are found by child name; if either is missing, update returns right after
			// the stereo check and nothing is toggled.
			VerticalFilter = Util.findChild(GameObject, "VerticalFilter");
			HorizonFilter = Util.findChild(GameObject, "HorizonFilter");
		}
		via.GameObject VerticalFilter;
		via.GameObject HorizonFilter;
		vec3 PrevCameraPosition = vec3.Zero;
		vec3 PrevCameraEular = vec3.Zero;

		public override void update() {
			base.update();
			// Outside stereo mode the whole object is hidden and no option or camera state is
			// updated, so the stored previous camera pose is left from the last Auto frame.
			if (!VrManager.IsStereoModeWithInstanceCheck) {
				GameObject.DrawSelf = false;
				return;
			}

			if (VerticalFilter == null || HorizonFilter == null) return;
			if(!GameObject.DrawSelf) GameObject.DrawSelf = true;
			updateOptionParam();
			if (prevType != type || prevMode != mode)changeType();
			if (mode == FilterMode.Auto) updateAutoParam();
		}
		void changeType() {
			// Off hides both children and stops their updates, whatever the type.
			if (mode == FilterMode.Off) {
				VerticalFilter.UpdateSelf = false;
				VerticalFilter.DrawSelf = false;
				HorizonFilter.UpdateSelf = false;
				HorizonFilter.DrawSelf = false;
				prevMode = mode;
				prevType = type;
				return;
			}
			switch (type) {
				case FilterType.Horizon:
					VerticalFilter.UpdateSelf = false;
					VerticalFilter.DrawSelf = false;
					HorizonFilter.UpdateSelf = true;
					HorizonFilter.DrawSelf = true;
					break;
				case FilterType.Vertical:
					VerticalFilter.UpdateSelf = true;
					VerticalFilter.DrawSelf = true;
					HorizonFilter.UpdateSelf = false;
					HorizonFilter.DrawSelf = false;
					break;
				case FilterType.Overall:
					VerticalFilter.UpdateSelf = true;
					VerticalFilter.DrawSelf = true;
					HorizonFilter.UpdateSelf = true;
					HorizonFilter.DrawSelf = true;
					break;
			}
			prevType = type;
			prevMode = mode;
		}
		void updateOptionParam() {
			var optionParam = VrManager.Instance.getOptionParam();
			mode = optionParam.VrFilterMode;
			type = optionParam.VrFilterType;
		}

		void updateAutoParam() {
			var cameraManager = CameraManager.Instance;
			var camera = cameraManager.playerCamera;
			if (camera == null) return;

			vec3 currentCameraPos = camera.CameraPosition;
			Quaternion currentCameraRotation = camera.CameraRotation;
			// Euler angles in YXZ order, compared per axis with the previous frame's angles below.
			vec3 currentCameraEular = quaternion.eulerAngle(currentCameraRotation, via.math.RotationOrder.YXZ);

			float moveDistanceSqr = MathEx.length(currentCameraPos - PrevCameraPosition);
			float rotationDistanceSum = via.math.fabsf(currentCameraEular.x - PrevCameraEular.x) + via.math.fabsf(currentCameraEular.y - PrevCameraEular.y) + via.math.fabsf(currentCameraEular.z - PrevCameraEular.z);
			// Position change and summed absolute per-axis angle change are weighted and added.
			// Moving 0.1 with PositionRate 1 and turning 0.2 in total with RotationRate 1 gives
			// 0.3.
			TotalMoveParam = (moveDistanceSqr * TunnelParam.PositionRate) + (rotationDistanceSum * TunnelParam.RotationRate);

			ModeSetting tunnelParam = TunnelParam.calcTunnelParam(TotalMoveParam);
			// Speed weighs the new target against the previous AutoSetting value, which smooths
			// frame-to-frame jumps; at the default 0.5 the result lies halfway between them. Color
			// and blur are taken from the target directly.
			AutoSetting.VerticalMargin = via.math.lerp(tunnelParam.VerticalMargin, AutoSetting.VerticalMargin, TunnelParam.Speed);
			AutoSetting.HorizonMargin = via.math.lerp(tunnelParam.HorizonMargin, AutoSetting.HorizonMargin, TunnelParam.Speed);
			AutoSetting.Gradation = via.math.lerp(tunnelParam.Gradation, AutoSetting.Gradation, TunnelParam.Speed);
			AutoSetting.Color = tunnelParam.Color;
			AutoSetting.BlurScale = tunnelParam.BlurScale;
			// Stored last so that the next Auto frame measures its change from this pose.
			PrevCameraPosition = currentCameraPos;
			PrevCameraEular = currentCameraEular;
		}
	}
}
