/*
 * Blends the LDR post-process lens distortion each late update. The base is a zone baseline
 * captured from the component at start, and a keyable timeline layer is weighted over it by
 * FFControlData.BlendRate. The result is written back to the component every frame.
 */
using via;
using via.render;

namespace app {
	public class LensDistortionController : DoomsBehavior {
		private class Data {
			public float DistortionCoef;
			public float Refraction;

			public void copy( LDRLensDistortion src )
			{
				DistortionCoef = src.DistortionCoef;
				Refraction = src.Refraction;
			}
		}

		/// <summary>
		/// Timeline layer: BlendRate 0 leaves the baseline in place and 1 replaces it.
		/// </summary>
		private class FFTimelineControlData {
			[via.attribute.DisplayNameAttribute( "ブレンド率" )]
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( 0.0f, 1.0f )]
			public float BlendRate = 0.0f;
			[via.attribute.KeyableAttribute]
			[via.attribute.SliderAttribute( -1.0f, 1.0f )]
			public float DistortionCoef = 0.1f;
			[via.attribute.KeyableAttribute]
			public float Refraction = 0.3f;
		}

		private LDRLensDistortion LensDistortion = null;
		private Data ZoneData = new Data();
		[via.attribute.BrowsableAttribute( false )]
		[via.attribute.KeyableAttribute]
		[via.attribute.VolatileDataMemberAttribute]
		[via.attribute.DisplayNameAttribute( "ファウンドフッテージ用制御データ" )]
		private FFTimelineControlData FFControlData = new FFTimelineControlData();
		private Data TempData = new Data();

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doStart()
		{
			base.doStart();

			if (LensDistortion != null) {
				ZoneData.copy( LensDistortion );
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

		/// <summary>
		/// Drops the timeline layer, so the baseline applies from the next late update.
		/// </summary>
		public void resetControl()
		{
			FFControlData.BlendRate = 0.0f;
		}

		private void gatherComponents()
		{
			// The distortion is reached through this object's LDRPostProcess; without one,
			// LensDistortion stays null and applyData does nothing.
			LDRPostProcess pp = GameObject.getComponent<LDRPostProcess>();
			if (pp != null) {
				LensDistortion = pp.LensDistortion;
			}
		}

		private void releaseComponents()
		{
			LensDistortion = null;
		}

		private void applyData()
		{
			if (LensDistortion == null) {
				return;
			}

			// ゾーンデータから設定
			TempData.DistortionCoef = ZoneData.DistortionCoef;
			TempData.Refraction = ZoneData.Refraction;

			// ファウンドフッテージ用制御データから設定
			float ffBlendRate = FFControlData.BlendRate;
			// Rates within 0.0001 of zero skip the layer; otherwise both values are lerped. For
			// example, baseline DistortionCoef 0 with timeline 0.1 at rate 0.25 gives 0.025.
			if (!MathEx.approximate( ffBlendRate, 0.0f, 0.0001f )) {
				TempData.DistortionCoef = math.lerp( TempData.DistortionCoef, FFControlData.DistortionCoef, ffBlendRate );
				TempData.Refraction = math.lerp( TempData.Refraction, FFControlData.Refraction, ffBlendRate );
			}

			// 最終制御
			LensDistortion.DistortionCoef = TempData.DistortionCoef;
			LensDistortion.Refraction = TempData.Refraction;
		}
	}
}
