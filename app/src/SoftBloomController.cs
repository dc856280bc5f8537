/*
 * Drives a SoftBloom component each late update from a baseline captured from it at start, with a
 * keyable VFX timeline layer blended over it by one BlendRate. The result is rebuilt from the
 * baseline every frame and written to the component, so direct edits to the SoftBloom after start
 * do not last. resetControl zeroes the rate to return to the baseline.
 */
using via;
using via.render;

namespace app {
	public class SoftBloomController : DoomsBehavior {
		/// <summary>
		/// Full set of bloom values, used both as the captured baseline and as the per-frame
		/// result.
		/// </summary>
		public class Data {
			public bool Enabled = true;
			public int ReductionLevel = 5;
			public float Threshold = 2000;
			public float Dispersion = 0.35f;
			public float OutputRatio = 45;
			public bool UseUserDefinedBlurColor = false;
			public Color BlurColor = new Color( Util.hsv2rgb( 0, 0, 100 ) );
			public bool IsHighPrecision = false;

			public void copy( SoftBloom src ) {
				Enabled = src.Enabled;
				ReductionLevel = src.ReductionLevel;
				Threshold = src.Threshold;
				Dispersion = src.Dispersion;
				OutputRatio = src.OutputRatio;
				UseUserDefinedBlurColor = src.UseUserDefinedBlurColor;
				BlurColor = src.BlurColor;
				IsHighPrecision = src.IsHighPrecision;
			}
		}

		/// <summary>
		/// VFX timeline layer: the numeric values and the blur color are blended by BlendRate.
		/// </summary>
		public class VFXTimelineControlData {
			[via.attribute.KeyableAttribute]
			public bool Enabled = true;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 2, 7 )]
			public int ReductionLevel = 5;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0, 10000 )]
			public float Threshold = 2000;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0, 1 )]
			public float Dispersion = 0.35f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0, 10000 )]
			public float OutputRatio = 45;
			[via.attribute.KeyableAttribute]
			public bool UseUserDefinedBlurColor = false;
			[via.attribute.KeyableAttribute]
			public Color BlurColor = new Color( Util.hsv2rgb( 0, 0, 100 ) );
			[via.attribute.KeyableAttribute]
			public bool IsHighPrecision = false;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float BlendRate = 0.0f;
		}

		private SoftBloom SoftBloom = null;
		private Data ZoneData = new Data();
		[via.attribute.KeyableAttribute]
		[via.attribute.VolatileDataMemberAttribute]
		[via.attribute.BrowsableAttribute( false )]
		private VFXTimelineControlData VFXControlData = new VFXTimelineControlData();
		private Data TempData = new Data();

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doStart()
		{
			base.doStart();

			// The baseline keeps its field defaults when no SoftBloom was found in doAwake.
			if (SoftBloom != null) {
				ZoneData.copy( SoftBloom );
			}
		}

		public override void lateUpdate()
		{
			base.lateUpdate();

			applyData();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		public void resetControl()
		{
			VFXControlData.BlendRate = 0.0f;
		}

		private void gatherComponents()
		{
			SoftBloom = GameObject.getComponent<SoftBloom>();
		}

		private void releaseComponents()
		{
			SoftBloom = null;
		}

		private void applyData()
		{
			if (SoftBloom == null) {
				return;
			}

			// ゾーンデータから設定
			TempData.Enabled = ZoneData.Enabled;
			TempData.ReductionLevel = ZoneData.ReductionLevel;
			TempData.Threshold = ZoneData.Threshold;
			TempData.Dispersion = ZoneData.Dispersion;
			TempData.OutputRatio = ZoneData.OutputRatio;
			TempData.UseUserDefinedBlurColor = ZoneData.UseUserDefinedBlurColor;
			TempData.BlurColor = ZoneData.BlurColor;
			TempData.IsHighPrecision = ZoneData.IsHighPrecision;

			// VFX制御データから設定
			float vfxBlendRate = VFXControlData.BlendRate;
			// Rates within 0.0001 of zero skip the layer entirely, so even the flags stay at the
			// baseline.
			if (!MathEx.approximate( vfxBlendRate, 0.0f, 0.0001f )) {
				TempData.Enabled = VFXControlData.Enabled;
				// The lerp result is cast to int, dropping the fraction. For example, baseline 5
				// moving to VFX 2 at rate 0.5 gives 3.5, stored as 3, and 2 moving to 7 at rate
				// 0.5 gives 4.5, stored as 4.
				TempData.ReductionLevel = (int)math.lerp( TempData.ReductionLevel, VFXControlData.ReductionLevel, vfxBlendRate );
				TempData.Threshold = math.lerp( TempData.Threshold, VFXControlData.Threshold, vfxBlendRate );
				TempData.Dispersion = math.lerp( TempData.Dispersion, VFXControlData.Dispersion, vfxBlendRate );
				TempData.OutputRatio = math.lerp( TempData.OutputRatio, VFXControlData.OutputRatio, vfxBlendRate );
				// The flags cannot be interpolated, so they switch to the VFX values as soon as
				// the rate is nonzero, however small.
				TempData.UseUserDefinedBlurColor = VFXControlData.UseUserDefinedBlurColor;
				TempData.BlurColor = curve.linear( TempData.BlurColor, VFXControlData.BlurColor, vfxBlendRate );
				TempData.IsHighPrecision = VFXControlData.IsHighPrecision;
			}

			// 最終制御
			SoftBloom.Enabled = TempData.Enabled;
			SoftBloom.ReductionLevel = TempData.ReductionLevel;
			SoftBloom.Threshold = TempData.Threshold;
			SoftBloom.Dispersion = TempData.Dispersion;
			SoftBloom.OutputRatio = TempData.OutputRatio;
			SoftBloom.UseUserDefinedBlurColor = TempData.UseUserDefinedBlurColor;
			SoftBloom.BlurColor = TempData.BlurColor;
			SoftBloom.IsHighPrecision = TempData.IsHighPrecision;
		}
	}
}
