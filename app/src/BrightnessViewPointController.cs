/*
 * Blends tone-mapping and soft-bloom settings between two presets according to whether the
 * player's light is on. In doStart it caches the ViewPoint on the same object, the player's
 * EquipManager, and the ToneMapping and SoftBloom components found through the parents. Each
 * lateUpdate first moves the blend rate and then writes the blended values into those post
 * effects. The blend rate is the only state carried from one frame to the next.
 */
using via.attribute;
using via.render;

namespace app{
    [UpdateOrder(-5), MenuCategory("Behavior/Weapons")]
    public class BrightnessViewPointController : DoomsBehavior
    {
        /// <summary>
        /// Blend rate from the last frame: 1 selects the far (遠隔時) values and 0 the near (近接時)
        /// ones. The light-off reset also returns it to 1, so the component starts in the same
        /// state it returns to.
        /// </summary>
        private float _CurrentBlendRate = 1.0f;

        /// <summary>
        /// Third argument to lerp in updateBlendRate. At the default 0.5 the rate moves halfway to
        /// the ViewPoint rate each frame, for example 1.0, then 0.5, then 0.25 toward a target of
        /// 0.
        /// </summary>
        [Description("パラメータのブレンド率遷移係数（値が小さいほど早く遷移する）"), DataMember] private float _BlendRateCoef = 0.5f;

        [Description("ToneMappingパラメータ"), DataMember] private ToneMappingParameter _ToneMappingParameter = new ToneMappingParameter();
        [Description("SoftBloomパラメータ"), DataMember] private SoftBloomParameter _SoftBloomParametr = new SoftBloomParameter();

        /// <summary>
        /// Each pair holds the value written at blend rate 0 (suffix 0) and the value written at
        /// blend rate 1 (suffix 1).
        /// </summary>
        private class ToneMappingParameter
        {
            [Description("近接時")] public float MaxWhitePoint0 = 15.0f;
            [Description("遠隔時")] public float MaxWhitePoint1 = 15.0f;

            [Description("近接時")] public float MinWhitePoint0 = 0.7f;
            [Description("遠隔時")] public float MinWhitePoint1 = 0.8f;

            [Description("近接時")] public float WhiteRange0 = 0.98f;
            [Description("遠隔時")] public float WhiteRange1 = 1.0f;
        }

        private class SoftBloomParameter
        {
            [Description("近接時")] public float OutputRatio0 = 1.0f;
            [Description("遠隔時")] public float OutputRatio1 = 1.0f;
        }

        private ViewPoint _ViewPoint;
        private EquipManager _PlayerEquipManager;
        private ToneMapping _ToneMapping;
        private SoftBloom _SoftBloom;


        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();

            _ViewPoint = GameObject.getComponent<ViewPoint>();

            {
                var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                // The player is looked up only once, here. If no player exists at start, the
                // manager stays null and updateBlendRate treats the light as off for the life of
                // this component.
                if (player)
                {
                    _PlayerEquipManager = player.getComponent<EquipManager>();
                }
            }

            _ToneMapping = Util.getComponentInParent<ToneMapping>(GameObject);
            _SoftBloom = Util.getComponentInParent<SoftBloom>(GameObject);
        }

        public override void lateUpdate()
        {
            // The rate is updated first so that the parameters written next use this frame's
            // value.
            updateBlendRate();
            updatePostProcessParameter();
        }

        private void updateBlendRate()
        {
            bool isLightOn = _PlayerEquipManager && _PlayerEquipManager.IsLightOn;

            if (isLightOn)
            {
                //// ライト点灯中はカメラに合わせたブレンド率に。
                float viewPointBlendRate = _ViewPoint.BlendRate;
                //// 徐々に遷移する。
                _CurrentBlendRate = via.math.lerp(_CurrentBlendRate, viewPointBlendRate, _BlendRateCoef);

            }
            else
            {
                //// ライト消灯中は即座にブレンド率をリセットしておく。
                _CurrentBlendRate = 1.0f;
            }
        }

        private void updatePostProcessParameter()
        {
            float blendRate = _CurrentBlendRate;

            // トーンマッピング
            if (_ToneMapping)
            {
                var tonMap = _ToneMappingParameter;

                // Example: at blend rate 0.5, MinWhitePoint becomes 0.75, halfway between 0.7 and
                // 0.8; the other values are blended the same way.
                _ToneMapping.MaxWhitePoint = via.math.lerp(tonMap.MaxWhitePoint0, tonMap.MaxWhitePoint1, blendRate);
                _ToneMapping.MinWhitePoint = via.math.lerp(tonMap.MinWhitePoint0, tonMap.MinWhitePoint1, blendRate);
                _ToneMapping.WhiteRange = via.math.lerp(tonMap.WhiteRange0, tonMap.WhiteRange1, blendRate);

            }


            if (_SoftBloom)
            {
                var softBloom = _SoftBloomParametr;

                _SoftBloom.OutputRatio = via.math.lerp(softBloom.OutputRatio0, softBloom.OutputRatio1, blendRate);
            }
        }
    }
}
