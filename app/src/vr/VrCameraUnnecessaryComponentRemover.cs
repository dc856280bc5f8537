/*
 * Strips a fixed list of app and engine components from its GameObject when it wakes, including
 * post-process controllers, the Wwise listener and the fog. It then destroys itself, so its work
 * happens once per object it is attached to.
 */
using via;
using via.render;

using app;


namespace app.vr
{
    [via.attribute.Browsable(false)]
    public class VrCameraUnnecessaryComponentRemover : VrBehavior
    {
        public override void awake()
        {
            base.awake();

            // アプリ制作側のPostChainに対する処理をRemove
            removeComponent<PostControllerAccessor>();
            removeComponent<LensDistortionController>();
            removeComponent<AdaptiveResolutionControl>();
            removeComponent<via.wwise.WwiseListener>();
            removeComponent<ToneMapController>();
            removeComponent<FogController>();
            removeComponent<SSAOController>();
            removeComponent<FilmGrainController>();
            removeComponent<ColorCorrectController>();
            removeComponent<SoftBloomController>();
            removeComponent<DOFController>();
            removeComponent<ViewPoint>();
            removeComponent<SSRController>();
            removeComponent<DOFViewPointController>();
            removeComponent<BrightnessViewPointController>();
            removeComponent<PlayerCameraHijackIntegrator>();
            removeComponent<ObjectLabel>();
            removeComponent<via.render.RetroFilm>();
            removeComponent<via.render.SSAOControl>();
            removeComponent<via.render.MotionBlur>();
            removeComponent<via.render.SoftBloom>();
            removeComponent<via.render.DepthOfField>();
            removeComponent<via.render.LightShaftFilterControl>();
            removeComponent<via.render.SSRControl>();
            removeComponent<via.render.SSSSSControl>();
            removeComponent<via.render.FXAA>();
            removeComponent<via.render.CapturePlane>();
            removeComponent<via.render.ShadowQualityControl>();
            removeComponent<via.render.ViewScaling>();

            // 前フレームの情報をクリアするため、Fakeのフォグを無効化（デフォルトではオン）
            removeComponent<via.render.Fog>();



            // Destroying itself comes last, after every removal above has been issued, and ends
            // the component after a single awake.
            destroy(this);
        }

        /// <summary>
        /// Removes the component only if the GameObject has one; absent types are skipped without
        /// error.
        /// </summary>
        private void removeComponent<T0>() where T0 : Component
        {
            T0 ret = GameObject.getComponent<T0>();
            if (ret != null)
            {
                destroy(ret);
            }
        }
    }
}
