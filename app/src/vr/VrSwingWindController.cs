/*
 * Pushes the SwingWindEnable setting to the renderer while in stereo mode, setting it on entry and
 * afterwards writing it only when the value changes.
 */
namespace app.vr {
	public class VrSwingWindController : VrBehavior {
		bool CurrentEnable = false;
		bool PrevEnable = false;
		protected override void onStereoModeEnter() {
			base.onStereoModeEnter();
			CurrentEnable = VrSettings.Instance.SwingWindEnable;
			PrevEnable = CurrentEnable;
			via.render.Renderer.SwingEnable = CurrentEnable;
		}
		protected override void onStereoMode() {
			base.onStereoMode();
			//設定の更新
			CurrentEnable = VrSettings.Instance.SwingWindEnable;
			// Comparing with PrevEnable avoids writing the renderer flag every frame.
			if (CurrentEnable != PrevEnable) {
				via.render.Renderer.SwingEnable = CurrentEnable;
				PrevEnable = CurrentEnable;
			}
		}
	}
}
