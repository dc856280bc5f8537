/*
 * Drives a Fog component each late update by stacking three sources. The base is a zone baseline
 * captured from the Fog at start. A post-timeline layer and then a VFX-timeline layer are blended
 * over it, each by its own rates. requestControl eases the baseline's Enabled, color, intensity,
 * density and max opacity toward targets over AnimationTime seconds; a request made mid-animation
 * waits and starts when the running one ends. applyData writes the blend to the Fog every frame,
 * so direct edits to the Fog after start are overwritten, except in stereo VR mode, where the fog
 * can be forced off instead.
 */
using via;
using via.render;

namespace app {
	public class FogController : DoomsBehavior {
		/// <summary>
		/// Full set of fog values, with color kept as a byte Color; used both as the zone baseline
		/// and as the per-frame scratch result.
		/// </summary>
		public class Data {
			public bool Enabled = true;
			public Color InscatteringColor = new Color( Util.hsv2rgb( 233, 50, 32 ) );
			public float Intensity = 1.0f;
			public float Density = 0.4f;
			public float HeightFalloff = 0.15f;
			public float MaxOpacity = 1.0f;
			public float StartDistance = 2.0f;
			public float StartHeightDistance;
			/// <summary>
			/// Turns the byte color back into the 0..1 Float3 the Fog takes; for example, r = 127
			/// gives 127/255 ≈ 0.498.
			/// </summary>
			public Float3 inscatteringColor
			{
				get { return new Float3( InscatteringColor.r / 255.0f, InscatteringColor.g / 255.0f, InscatteringColor.b / 255.0f ); }
			}

			/// <summary>
			/// Captures the Fog's current values, turning 0..1 color floats into bytes by
			/// truncation, so 0.5 becomes (byte)127.5 = 127 and does not read back as exactly 0.5.
			/// </summary>
			public void copy( Fog src )
			{
				Enabled = src.Enabled;
				InscatteringColor.r = (byte)(src.InscatteringColor.x * 255.0f);
				InscatteringColor.g = (byte)(src.InscatteringColor.y * 255.0f);
				InscatteringColor.b = (byte)(src.InscatteringColor.z * 255.0f);
				Intensity = src.Intensity;
				Density = src.Density;
				HeightFalloff = src.HeightFalloff;
				MaxOpacity = src.MaxOpacity;
				StartDistance = src.StartDistance;
				StartHeightDistance = src.StartHeightDistance;
			}
		}

		/// <summary>
		/// Target of a baseline animation, carrying only the five animated values plus a duration
		/// in seconds.
		/// </summary>
		public class ControlData {
			public bool Enabled = true;
			public Color InscatteringColor = new Color( Util.hsv2rgb( 233, 50, 32 ) );
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float Intensity = 1.0f;
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float Density = 0.4f;
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float MaxOpacity = 1.0f;
			public float AnimationTime = 1.0f;

			/// <summary>
			/// Seeds an animation's start point from the baseline; AnimationTime is left as is,
			/// since only the end point's duration is read.
			/// </summary>
			public void copy( Data src )
			{
				Enabled = src.Enabled;
				InscatteringColor = src.InscatteringColor;
				Intensity = src.Intensity;
				Density = src.Density;
				MaxOpacity = src.MaxOpacity;
			}

			/// <summary>
			/// Full copy including duration, used both to hold a waiting request and to load an
			/// animation's end point.
			/// </summary>
			public void copy( ControlData src )
			{
				Enabled = src.Enabled;
				InscatteringColor = src.InscatteringColor;
				Intensity = src.Intensity;
				Density = src.Density;
				MaxOpacity = src.MaxOpacity;
				AnimationTime = src.AnimationTime;
			}
		}

		/// <summary>
		/// Keyable post-timeline layer where each value has its own blend rate: 0 keeps the value
		/// underneath and 1 replaces it.
		/// </summary>
		public class PostTimelineControlData {
			[via.attribute.KeyableAttribute]
			public bool Enabled = true;
			[via.attribute.KeyableAttribute]
			public Color InscatteringColor = new Color( Util.hsv2rgb( 233, 50, 32 ) );
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float Intensity = 1.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float Density = 0.4f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float HeightFalloff = 0.15f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float MaxOpacity = 1.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float StartDistance = 3.0f;

			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float InscatteringColorBlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float IntensityBlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float DensityBlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float HeightFalloffBlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float MaxOpacityBlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float StartDistanceBlendRate = 0.0f;

			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float StartHeightDistance = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float StartHeightDistanceBlendRate = 0.0f;

			/// <summary>
			/// Returns true when the summed rates are within 0.0001 of zero, which makes applyData
			/// skip the whole layer. If any one rate is nonzero, every field is blended, and
			/// zero-rate fields come out unchanged from lerp.
			/// </summary>
			public bool isBlendRateZero()
			{
				float rate = InscatteringColorBlendRate
					+ IntensityBlendRate
					+ DensityBlendRate
					+ HeightFalloffBlendRate
					+ MaxOpacityBlendRate
					+ StartDistanceBlendRate
					+ StartHeightDistanceBlendRate;

				return MathEx.approximate( rate, 0.0f, 0.0001f );
			}
		}

		/// <summary>
		/// Keyable VFX-timeline layer blended with one shared BlendRate; it has no intensity, so
		/// Intensity passes through this layer untouched.
		/// </summary>
		public class VFXTimelineControlData {
			[via.attribute.KeyableAttribute]
			public bool Enabled = true;
			[via.attribute.KeyableAttribute]
			public Color InscatteringColor = new Color( Util.hsv2rgb( 233, 50, 32 ) );
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float Density = 0.4f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float HeightFalloff = 0.15f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float MaxOpacity = 1.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float StartDistance = 2.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1000, 1000 )]
			public float StartHeightDistance = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float BlendRate = 0.0f;

			public Float3 inscatteringColor
			{
				get { return new Float3( InscatteringColor.r / 255.0f, InscatteringColor.g / 255.0f, InscatteringColor.b / 255.0f ); }
			}
		}

		private Fog Fog = null;
		/// <summary>
		/// Holds the latest request made while an animation runs; a newer one overwrites it, so at
		/// most one request waits.
		/// </summary>
		private ControlData RequestData = new ControlData();
		private ControlData AnimationStartData = new ControlData();
		private ControlData AnimationEndData = new ControlData();
		private bool IsAnimation = false;
		private bool IsRequested = false;
		/// <summary>
		/// Seconds since the current animation began.
		/// </summary>
		private float AnimationTimer = 0.0f;
		/// <summary>
		/// Baseline that all layers blend over, set from the Fog in doStart and moved by the
		/// animation.
		/// </summary>
		private Data ZoneData = new Data();
		[via.attribute.KeyableAttribute]
		[via.attribute.VolatileDataMemberAttribute]
		[via.attribute.BrowsableAttribute( false )]
		private PostTimelineControlData PostControlData = new PostTimelineControlData();
		[via.attribute.KeyableAttribute]
		[via.attribute.VolatileDataMemberAttribute]
		[via.attribute.BrowsableAttribute( false )]
		private VFXTimelineControlData VFXControlData = new VFXTimelineControlData();
		/// <summary>
		/// Scratch result rebuilt from ZoneData at the start of each applyData.
		/// </summary>
		private Data TempData = new Data();

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doStart()
		{
			base.doStart();

			// The baseline is captured only if a Fog was found in doAwake; otherwise ZoneData
			// keeps its field defaults.
			if (Fog != null) {
				ZoneData.copy( Fog );
			}
		}

		public override void lateUpdate()
		{
			base.lateUpdate();

			// In stereo VR mode the fog is disabled and the method returns early in two cases:
			// when the VR settings turn fog off, or when
			// AAASceneTransitionController.EnableBehavior is set. Neither the animation timer nor
			// the layers advance that frame.
			if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
				if (app.vr.VrSettings.Instance != null) {
					if (app.vr.VrSettings.Instance.FogEnable == false) {
						// Fog is null-checked here, as in applyData.
						if (Fog != null) {
							Fog.Enabled = false;
						}
						return;
					} else if (AAASceneTransitionController.EnableBehavior) {
						if (Fog != null) {
							Fog.Enabled = false;
						}
						return;
					}
				}
			}

			// The animation runs before applyData so that the baseline moved this frame is the one
			// applied.
			if (IsAnimation) {
				updateAnimation();
			}

			applyData();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		/// <summary>
		/// Zeroes every layer blend rate so applyData falls back to the baseline; a running
		/// baseline animation and any waiting request carry on.
		/// </summary>
		public void resetControl()
		{
			PostControlData.InscatteringColorBlendRate = 0.0f;
			PostControlData.IntensityBlendRate = 0.0f;
			PostControlData.DensityBlendRate = 0.0f;
			PostControlData.HeightFalloffBlendRate = 0.0f;
			PostControlData.MaxOpacityBlendRate = 0.0f;
			PostControlData.StartDistanceBlendRate = 0.0f;
			PostControlData.StartHeightDistanceBlendRate = 0.0f;
			VFXControlData.BlendRate = 0.0f;
		}

		/// <summary>
		/// Starts easing the baseline at once when idle; otherwise the request waits for the
		/// current animation to finish.
		/// </summary>
		public void requestControl( ControlData data )
		{
			if (IsAnimation) {
				saveRequestData( data );
			} else {
				startAnimation( data );
			}
		}

		private void gatherComponents()
		{
			Fog = GameObject.getComponent<Fog>();
		}

		private void releaseComponents()
		{
			Fog = null;
		}

		private void saveRequestData( ControlData data )
		{
			RequestData.copy( data );
			IsRequested = true;
		}

		private void startAnimation( ControlData data )
		{
			// Starts from the baseline as it is now, so a chained request begins exactly where the
			// previous animation ended.
			AnimationStartData.copy( ZoneData );
			AnimationEndData.copy( data );
			AnimationTimer = 0.0f;
			IsAnimation = true;
		}

		private void updateAnimation()
		{
			AnimationTimer += Application.ElapsedSecond;
			// Finishing branch. An AnimationTime of zero is also caught here on the first update,
			// before the division below.
			if (AnimationEndData.AnimationTime <= AnimationTimer) {
				ZoneData.Enabled = AnimationEndData.Enabled;
				ZoneData.InscatteringColor = AnimationEndData.InscatteringColor;
				ZoneData.Intensity = AnimationEndData.Intensity;
				ZoneData.Density = AnimationEndData.Density;
				ZoneData.MaxOpacity = AnimationEndData.MaxOpacity;
				// A waiting request chains straight into a new animation from the end values just
				// written.
				if (IsRequested) {
					IsRequested = false;
					startAnimation( RequestData );
				} else {
					IsAnimation = false;
				}
				return;
			}
			// t is the fraction of the duration elapsed and stays below 1 here. For example,
			// AnimationTime 2 and timer 0.5 give t = 0.25, so a density going from 0.4 to 0.8
			// reads 0.5. Enabled switches to the target on the first frame rather than easing.
			float t = AnimationTimer / AnimationEndData.AnimationTime;
			ZoneData.Enabled = AnimationEndData.Enabled;
			ZoneData.InscatteringColor = curve.linear( AnimationStartData.InscatteringColor, AnimationEndData.InscatteringColor, t );
			ZoneData.Intensity = math.lerp( AnimationStartData.Intensity, AnimationEndData.Intensity, t );
			ZoneData.Density = math.lerp( AnimationStartData.Density, AnimationEndData.Density, t );
			ZoneData.MaxOpacity = math.lerp( AnimationStartData.MaxOpacity, AnimationEndData.MaxOpacity, t );
		}

		private void applyData()
		{
			if (Fog == null) {
				return;
			}

			// ゾーンデータから設定
			TempData.Enabled = ZoneData.Enabled;
			TempData.InscatteringColor = ZoneData.InscatteringColor;
			TempData.Intensity = ZoneData.Intensity;
			TempData.Density = ZoneData.Density;
			// HeightFalloff, StartDistance and StartHeightDistance are never animated, so they
			// stay at the values captured in doStart.
			TempData.HeightFalloff = ZoneData.HeightFalloff;
			TempData.MaxOpacity = ZoneData.MaxOpacity;
			TempData.StartDistance = ZoneData.StartDistance;
			TempData.StartHeightDistance = ZoneData.StartHeightDistance;

			// Enabled takes the post value outright, and each other field moves toward its post
			// value by its own rate. For example, baseline Density 0.4 with post Density 0.8 at
			// DensityBlendRate 0.5 gives 0.6.
			if (!PostControlData.isBlendRateZero()) {
				TempData.Enabled = PostControlData.Enabled;
				TempData.InscatteringColor = curve.linear( TempData.InscatteringColor, PostControlData.InscatteringColor, PostControlData.InscatteringColorBlendRate );
				TempData.Intensity = math.lerp( TempData.Intensity, PostControlData.Intensity, PostControlData.IntensityBlendRate );
				TempData.Density = math.lerp( TempData.Density, PostControlData.Density, PostControlData.DensityBlendRate );
				TempData.HeightFalloff = math.lerp( TempData.HeightFalloff, PostControlData.HeightFalloff, PostControlData.HeightFalloffBlendRate );
				TempData.MaxOpacity = math.lerp( TempData.MaxOpacity, PostControlData.MaxOpacity, PostControlData.MaxOpacityBlendRate );
				TempData.StartDistance = math.lerp( TempData.StartDistance, PostControlData.StartDistance, PostControlData.StartDistanceBlendRate );
				TempData.StartHeightDistance = math.lerp( TempData.StartHeightDistance, PostControlData.StartHeightDistance, PostControlData.StartHeightDistanceBlendRate );
			}

			// VFX制御データから設定
			float vfxBlendRate = VFXControlData.BlendRate;
			// Blends over the post result with one rate. Continuing the example, VFX Density 0.2
			// at rate 0.5 turns 0.6 into 0.4.
			if (!MathEx.approximate( vfxBlendRate, 0.0f, 0.0001f )) {
				TempData.Enabled = VFXControlData.Enabled;
				TempData.InscatteringColor = curve.linear( TempData.InscatteringColor, VFXControlData.InscatteringColor, vfxBlendRate );
				TempData.Density = math.lerp( TempData.Density, VFXControlData.Density, vfxBlendRate );
				TempData.HeightFalloff = math.lerp( TempData.HeightFalloff, VFXControlData.HeightFalloff, vfxBlendRate );
				TempData.MaxOpacity = math.lerp( TempData.MaxOpacity, VFXControlData.MaxOpacity, vfxBlendRate );
				TempData.StartDistance = math.lerp( TempData.StartDistance, VFXControlData.StartDistance, vfxBlendRate );
				TempData.StartHeightDistance = math.lerp( TempData.StartHeightDistance, VFXControlData.StartHeightDistance, vfxBlendRate );
			}

			// 最終制御
			Fog.Enabled = TempData.Enabled;
			// Color reaches the Fog through inscatteringColor as 0..1 floats.
			Fog.InscatteringColor = TempData.inscatteringColor;
			Fog.Intensity = TempData.Intensity;
			Fog.Density = TempData.Density;
			Fog.HeightFalloff = TempData.HeightFalloff;
			Fog.MaxOpacity = TempData.MaxOpacity;
			Fog.StartDistance = TempData.StartDistance;
			Fog.StartHeightDistance = TempData.StartHeightDistance;
		}
	}
}
