/*
 * Drives the ToneMapping component on this object from two sources: a zone EV animation and four
 * timeline overlays. ZoneData holds the base values; doStart copies them from ToneMapping, and
 * afterwards only the EV animation started or queued by requestControl changes them. Every
 * lateUpdate advances that animation, then applyData layers PostControlData, FFControlData,
 * DamageControlData and LegCutControlData onto a copy of ZoneData and writes the result back to
 * ToneMapping.
 */
using via;
using via.attribute;

namespace app
{
    public class ToneMapController : DoomsBehavior
    {
        #region Private Field

        private via.render.ToneMapping ToneMapping;


        /// <summary>
        /// RequestData is a single waiting slot; IsRequested says whether it holds a request not
        /// yet started.
        /// </summary>
        private ControlData RequestData = new ControlData();
        private ControlData AnimationStartData = new ControlData();
        private ControlData AnimationEndData = new ControlData();

        private Data ZoneData = new Data();

        private bool IsAnimation;
        private bool IsRequested;
        private float AnimationTimer;

        /// <summary>
        /// These four overlay blocks are keyable, and each takes effect only while its BlendRate is
        /// not approximately zero.
        /// </summary>
        [VolatileDataMember, Browsable(false), Keyable]
        [DisplayName("ポスト用タイムライン制御データ")]
        private PostTimelineControlData PostControlData = new PostTimelineControlData();
        [VolatileDataMember, Browsable(false), Keyable]
        [DisplayName("ファウンドフッテージ用タイムライン制御データ")]
        private FFTimelineControlData FFControlData = new FFTimelineControlData();
        [VolatileDataMember, Browsable(false), Keyable]
        [DisplayName("ダメージ用タイムライン制御データ")]
        private DamageTimelineControlData DamageControlData = new DamageTimelineControlData();
        [VolatileDataMember, Browsable(false), Keyable]
        [DisplayName("足切断用タイムライン制御データ")]
        private LegCutTimelineControlData LegCutControlData = new LegCutTimelineControlData();
        /// <summary>
        /// Scratch values rebuilt on every applyData, so the overlays never alter ZoneData.
        /// </summary>
        private Data TempData = new Data();


        #endregion

        #region Data 

        
        public class Data
        {
            public float EV = 4.0f;
            public float Sharpness;
            public bool EchoEnabled;
            public float EchoPrevRate;

            public void copy(via.render.ToneMapping src)
            {
                EV = src.EV;
                Sharpness = src.Sharpness;
                EchoEnabled = src.EchoEnabled;
                EchoPrevRate = src.EchoPrevRate;
            }
        }

        /// <summary>
        /// Target EV and the seconds taken to reach it; copy(Data) takes only EV and keeps
        /// AnimationTime as it is.
        /// </summary>
        public class ControlData
        {
            public float EV = 4.0f;
            public float AnimationTime = 1.0f;

            public void copy(Data src)
            {
                EV = src.EV;
            }

            public void copy(ControlData src)
            {
                EV = src.EV;
                AnimationTime = src.AnimationTime;
            }
        }

        #endregion


        #region Override Method
        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();

            if(ToneMapping != null)
            {
                ZoneData.copy(ToneMapping);
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();

            if(IsAnimation)
            {
                updateAnimation();
            }

            applyData();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        #endregion

        #region Public Method
        public void resetControl()
        {
            // With every BlendRate at zero, applyData writes ZoneData to ToneMapping unchanged.
            PostControlData.BlendRate = 0.0f;
            FFControlData.BlendRate = 0.0f;
            DamageControlData.BlendRate = 0.0f;
            LegCutControlData.BlendRate = 0.0f;
        }

        public void requestControl(ControlData data)
        {
            // A request that arrives during an animation waits and replaces any earlier waiting
            // request; it begins once the running animation ends.
            if(IsAnimation)
            {
                saveRequestData(data);
            }
            else
            {
                startAnimation(data);
            }
        }

        #endregion

        #region Private Method

        private void gatherComponents()
        {
            ToneMapping = GameObject.getComponent<via.render.ToneMapping>();
        }

        private void releaseComponents()
        {
            ToneMapping = null;
        }

        private void saveRequestData(ControlData data)
        {
            RequestData.copy(data);
            IsRequested = true;
        }

        private void startAnimation(ControlData data)
        {
            // Starts from the current zone EV; when chained from updateAnimation, that is the end
            // value just reached.
            AnimationStartData.copy(ZoneData);
            AnimationEndData.copy(data);
            AnimationTimer = 0.0f;

            IsAnimation = true;
        }

        private void updateAnimation()
        {
            AnimationTimer += via.Application.ElapsedSecond;
            // The <= check finishes on the first update when AnimationTime is zero, so the
            // division below never divides by zero.
            if(AnimationEndData.AnimationTime <= AnimationTimer)
            {
                ZoneData.EV = AnimationEndData.EV;

                // A queued request starts at once from the finished EV, so chained requests play
                // back to back.
                if(IsRequested)
                {
                    IsRequested = false;
                    startAnimation(RequestData);
                }
                else
                {
                    IsAnimation = false;
                }
            }
            else
            {
                // Linear progress: going from EV 4 to 8 over 2 seconds, a timer of 0.5 gives a
                // rate of 0.25 and an EV of 5.
                float rate = AnimationTimer / AnimationEndData.AnimationTime;
                ZoneData.EV = via.math.lerp(AnimationStartData.EV, AnimationEndData.EV, rate);
            }
        }

        private void applyData()
        {
            if (ToneMapping == null) return;

            TempData.EV           = ZoneData.EV;
            TempData.Sharpness    = ZoneData.Sharpness;
            TempData.EchoEnabled  = ZoneData.EchoEnabled;
            TempData.EchoPrevRate = ZoneData.EchoPrevRate;

            // Overlays apply in a fixed order, each on the result of the ones before, so LegCut
            // blends EV from the value Post produced, and its echo values override Damage's.
            float rate = PostControlData.BlendRate;
            // Rates within 0.0001 of zero count as off and leave the value untouched.
            if(!MathEx.approximate(rate, 0.0f, 0.0001f))
            {
                TempData.EV = via.math.lerp(TempData.EV, PostControlData.EV, rate);
            }

            rate = FFControlData.BlendRate;
            if(!MathEx.approximate(rate, 0.0f, 0.0001f))
            {
                TempData.Sharpness = via.math.lerp(TempData.Sharpness, FFControlData.Sharpness, rate);
            }

            rate = DamageControlData.BlendRate;
            if(!MathEx.approximate(rate, 0.0f, 0.0001f))
            {
                // EchoEnabled is a flag, so any active rate replaces it outright instead of
                // blending.
                TempData.EchoEnabled  = DamageControlData.EchoEnabled;
                TempData.EchoPrevRate = via.math.lerp(TempData.EchoPrevRate, DamageControlData.EchoPrevRate, rate);
            }

            rate = LegCutControlData.BlendRate;
            if(!MathEx.approximate(rate, 0.0f, 0.0001f))
            {
                TempData.EV           = via.math.lerp(TempData.EV, LegCutControlData.EV, rate);
                TempData.EchoEnabled  = LegCutControlData.EchoEnabled;
                TempData.EchoPrevRate = via.math.lerp(TempData.EchoPrevRate, LegCutControlData.EchoPrevRate, rate);
            }

            ToneMapping.EV = TempData.EV;
            ToneMapping.Sharpness = TempData.Sharpness;
            ToneMapping.EchoEnabled = TempData.EchoEnabled;
            ToneMapping.EchoPrevRate = TempData.EchoPrevRate;
        }
        #endregion

        public class PostTimelineControlData
        {
            [KeyableAttribute]
            [SliderAttribute(0d, 1d)]
            [DisplayName("ブレンド率")]
            public float BlendRate;
            [KeyableAttribute]
            public float EV = 4f;
        }

        private class FFTimelineControlData
        {
            [KeyableAttribute] [SliderAttribute(0d, 1d)]
            public float Sharpness;
            [KeyableAttribute] [SliderAttribute(0d, 1d)]
            [DisplayName("ブレンド率")]
            public float BlendRate;
        }

        private class DamageTimelineControlData
        {
            [KeyableAttribute(via.InterpolationFlag.Event, via.InterpolationType.Event)]
            public bool EchoEnabled;
            [KeyableAttribute] [SliderAttribute(0d, 1d)]
            public float EchoPrevRate;
            [KeyableAttribute]
            [SliderAttribute(0d, 1d)] public float BlendRate;
        }

        private class LegCutTimelineControlData
        {
            [KeyableAttribute(via.InterpolationFlag.Event, via.InterpolationType.Event)]
            public bool EchoEnabled;
            [KeyableAttribute]
            [SliderAttribute(0d, 1d)]
            public float EchoPrevRate;
            [KeyableAttribute]
            [SliderAttribute(0d, 1d)]
            public float BlendRate;
            [KeyableAttribute]
            public float EV = 4f;
        }
    }
}
