/*
 * Keeps an SSAOControl's Enabled flag and AO intensity in step with a baseline captured from the
 * component at start. requestControl eases that baseline to new values over a set time, using the
 * same wait-for-one scheme as the fog controller: a request made mid-animation waits, then starts
 * from the end values when the running one finishes. applyData writes the baseline to the
 * component every late update.
 */
using via;
using via.render;

namespace app {
	public class SSAOController : DoomsBehavior {
		public class Data {
			public bool Enabled = true;
			public float AOIntensity = 1.0f;

			public void copy( SSAOControl src )
			{
				Enabled = src.Enabled;
				AOIntensity = src.AOIntensity;
			}
		}

		public class ControlData {
			public bool Enabled = true;
			public float AOIntensity = 1.0f;
			public float AnimationTime = 1.0f;

			public void copy( Data src )
			{
				Enabled = src.Enabled;
				AOIntensity = src.AOIntensity;
			}

			public void copy( ControlData src )
			{
				Enabled = src.Enabled;
				AOIntensity = src.AOIntensity;
				AnimationTime = src.AnimationTime;
			}
		}

		private SSAOControl SSAOControl = null;
		private ControlData RequestData = new ControlData();
		private ControlData AnimationStartData = new ControlData();
		private ControlData AnimationEndData = new ControlData();
		private bool IsAnimation = false;
		private bool IsRequested = false;
		private float AnimationTimer = 0.0f;
		/// <summary>
		/// Baseline written to the component each frame; it keeps its field defaults if no
		/// SSAOControl was found.
		/// </summary>
		private Data ZoneData = new Data();
		private Data TempData = new Data();

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doStart()
		{
			base.doStart();

			if (SSAOControl != null) {
				ZoneData.copy( SSAOControl );
			}
		}

		public override void lateUpdate()
		{
			base.lateUpdate();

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

		public void resetControl()
		{
			// ここでの初期化要素なし
		}

		/// <summary>
		/// Starts at once when idle; a call while animating replaces any request already waiting.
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
			SSAOControl = GameObject.getComponent<SSAOControl>();
		}

		private void releaseComponents()
		{
			SSAOControl = null;
		}

		private void saveRequestData( ControlData data )
		{
			RequestData.copy( data );
			IsRequested = true;
		}

		private void startAnimation( ControlData data )
		{
			// Starts from the current baseline, so a chained request picks up exactly where the
			// last one ended.
			AnimationStartData.copy( ZoneData );
			AnimationEndData.copy( data );
			AnimationTimer = 0.0f;
			IsAnimation = true;
		}

		private void updateAnimation()
		{
			AnimationTimer += Application.ElapsedSecond;
			// An AnimationTime of zero also ends here on the first update, before the division
			// below.
			if (AnimationEndData.AnimationTime <= AnimationTimer) {
				ZoneData.Enabled = AnimationEndData.Enabled;
				ZoneData.AOIntensity = AnimationEndData.AOIntensity;
				if (IsRequested) {
					IsRequested = false;
					startAnimation( RequestData );
				} else {
					IsAnimation = false;
				}
				return;
			}
			// For example, AnimationTime 1 and timer 0.25 take an intensity going from 1.0 to 0.0
			// to 0.75. Enabled flips to the target immediately.
			float t = AnimationTimer / AnimationEndData.AnimationTime;
			ZoneData.Enabled = AnimationEndData.Enabled;
			ZoneData.AOIntensity = math.lerp( AnimationStartData.AOIntensity, AnimationEndData.AOIntensity, t );
		}

		private void applyData()
		{
			if (SSAOControl == null) {
				return;
			}

			// ゾーンデータから設定
			TempData.Enabled = ZoneData.Enabled;
			TempData.AOIntensity = ZoneData.AOIntensity;

			// 最終制御
			SSAOControl.Enabled = TempData.Enabled;
			SSAOControl.AOIntensity = TempData.AOIntensity;
		}
	}
}
