/*
 * Collects the post-process controllers on this object when it wakes, plus a HandLightController
 * looked up through its children, and lets callers reset all their timeline control with one call.
 * Any controller the object lacks stays null and is skipped, so resetControl works on objects that
 * carry only some of them. All references are dropped on destroy.
 */
namespace app {
	public class PostControllerAccessor : DoomsBehavior {
		private ToneMapController ToneMapController = null;
		private FogController FogController = null;
		private SSAOController SSAOController = null;
		private LensDistortionController LensDistortionController = null;
		private FilmGrainController FilmGrainController = null;
		private ColorCorrectController ColorCorrectController = null;
		private SoftBloomController SoftBloomController = null;
		private DOFController DOFController = null;
		private SSRController SSRController = null;
		private HandLightController HandLightController = null;

		protected override void doAwake()
		{
			base.doAwake();
			gatherComponents();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			releaseComponents();
		}

		/// <summary>
		/// Each controller is null-checked because gatherComponents stores null for every component
		/// the object lacks.
		/// </summary>
		public void resetControl()
		{
			if (ToneMapController != null) {
				ToneMapController.resetControl();
			}
			if (FogController != null) {
				FogController.resetControl();
			}
			if (SSAOController != null) {
				SSAOController.resetControl();
			}
			if (LensDistortionController != null) {
				LensDistortionController.resetControl();
			}
			if (FilmGrainController != null) {
				FilmGrainController.resetControl();
			}
			if (ColorCorrectController != null) {
				ColorCorrectController.resetControl();
			}
			if (SoftBloomController != null) {
				SoftBloomController.resetControl();
			}
			if (DOFController != null) {
				DOFController.resetControl();
			}
			if (SSRController != null) {
				SSRController.resetControl();
			}
			if (HandLightController != null) {
				HandLightController.resetControl();
			}
		}

		private void gatherComponents()
		{
			ToneMapController = GameObject.getComponent<ToneMapController>();
			FogController = GameObject.getComponent<FogController>();
			SSAOController = GameObject.getComponent<SSAOController>();
			LensDistortionController = GameObject.getComponent<LensDistortionController>();
			FilmGrainController = GameObject.getComponent<FilmGrainController>();
			ColorCorrectController = GameObject.getComponent<ColorCorrectController>();
			SoftBloomController = GameObject.getComponent<SoftBloomController>();
			DOFController = GameObject.getComponent<DOFController>();
			SSRController = GameObject.getComponent<SSRController>();
			// Unlike the others, this one is looked up with Util.getComponentInChildren rooted at
			// this object instead of getComponent.
			HandLightController = Util.getComponentInChildren<HandLightController>( GameObject );
		}

		private void releaseComponents()
		{
			ToneMapController = null;
			FogController = null;
			SSAOController = null;
			LensDistortionController = null;
			FilmGrainController = null;
			ColorCorrectController = null;
			SoftBloomController = null;
			DOFController = null;
			SSRController = null;
			HandLightController = null;
		}
	}
}
