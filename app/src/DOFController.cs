/*
 * Builds the depth-of-field settings each frame by layering several control sources over a
 * baseline and writing the result to the DepthOfField component on the same object. The baseline
 * ZoneData is captured from the component in doStart. Each lateUpdate copies it into TempData and
 * then applies, in fixed order, view-point data, two keyframed post blocks, VFX, leg-cut,
 * detail-search, game-over and inventory GUI data, each later layer working from what the earlier
 * ones produced. Timeline blocks act through their blend rates, while the request methods copy
 * caller data into internal fields that stay in effect until new data or their own fade turns them
 * off.
 */
using via;
using via.attribute;
using via.render;

namespace app
{
    public class DOFController : DoomsBehavior
    {
        /// <summary>
        /// Baseline captured once in doStart; because applyData overwrites the component every
        /// frame, later component values do not feed back into it.
        /// </summary>
        private DOFController.Data ZoneData = new DOFController.Data();
        private DOFController.ViewPointControlData ViewPointData = new DOFController.ViewPointControlData();
        [VolatileDataMember]
        [DisplayName("ポスト用タイムライン制御データ（優先度0）")]
        [KeyableAttribute]
        [Browsable(false)]
        private DOFController.PostTimelineControlData PostControlData0 = new DOFController.PostTimelineControlData();
        /// <summary>
        /// Applied after PostControlData0, so where both blend the same parameter, this block
        /// blends from block 0's result.
        /// </summary>
        [KeyableAttribute]
        [DisplayName("ポスト用タイムライン制御データ（優先度1）")]
        [VolatileDataMember]
        [Browsable(false)]
        private DOFController.PostTimelineControlData PostControlData1 = new DOFController.PostTimelineControlData();
        [VolatileDataMember]
        [Browsable(false)]
        [DisplayName("エフェクト用タイムライン制御データ")]
        [KeyableAttribute]
        private DOFController.VFXTimelineControlData VFXControlData = new DOFController.VFXTimelineControlData();
        [DisplayName("足切断用タイムライン制御データ")]
        [Browsable(false)]
        [Keyable]
        [VolatileDataMember]
        private DOFController.LegCutTimelineControlData LegCutControlData = new DOFController.LegCutTimelineControlData();
        /// <summary>
        /// Stateful: applyData counts its FadeOutTimer down and clears Enabled when the timer runs
        /// out.
        /// </summary>
        private DOFController.DetailSearchControlData DetailSearchData = new DOFController.DetailSearchControlData();
        [KeyableAttribute]
        [Browsable(false)]
        [VolatileDataMember]
        private DOFController.GameOverTimelineControlData GameOverControlData = new DOFController.GameOverTimelineControlData();
        /// <summary>
        /// Also stateful: applyGuiControlData advances NowRate and clears Enabled after a finished
        /// fade-out.
        /// </summary>
        private DOFController.GuiControlData InventoryControlData = new DOFController.GuiControlData();
        /// <summary>
        /// Scratch result reused every frame; applyData first reassigns all twelve fields from
        /// ZoneData, so nothing carries over between frames.
        /// </summary>
        private DOFController.Data TempData = new DOFController.Data();
        private DepthOfField DepthOfField;

        protected override void doAwake()
        {
            base.doAwake();
            this.gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();
            if (!(this.DepthOfField != null))
                return;
            // Without a component the baseline keeps the Data defaults, though applyData returns
            // early in that case anyway.
            this.ZoneData.copy(this.DepthOfField);
        }

        public override void update()
        {
            base.update();
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            this.applyData();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.releaseComponents();
        }

        /// <summary>
        /// Zeroing the rates switches off each timeline block, because applyData skips a block
        /// whose rate (or summed rates) is near zero; Enabled and target values are left unchanged.
        /// </summary>
        public void resetControl()
        {
            this.PostControlData0.FNumberBlendRate = 0.0f;
            this.PostControlData0.SensorSizeBlendRate = 0.0f;
            this.PostControlData0.FocusDistanceBlendRate = 0.0f;
            this.PostControlData1.FNumberBlendRate = 0.0f;
            this.PostControlData1.SensorSizeBlendRate = 0.0f;
            this.PostControlData1.FocusDistanceBlendRate = 0.0f;
            this.VFXControlData.BlendRate = 0.0f;
            this.LegCutControlData.BlendRate = 0.0f;
            this.GameOverControlData.BlendRate = 0.0f;
        }

        /// <summary>
        /// Copies field by field, so later changes to the caller's object have no effect until it
        /// is requested again.
        /// </summary>
        public void requestViewPointControl(DOFController.ViewPointControlData data)
        {
            this.ViewPointData.copy(data);
        }

        public void requestDetailSearchControl(DOFController.DetailSearchControlData data)
        {
            this.DetailSearchData.copy(data);
        }

        public void requestInventoryControl(DOFController.GuiControlData data)
        {
            this.InventoryControlData.copy(data);
        }

        /// <summary>
        /// Returns 0 when no DepthOfField component was found.
        /// </summary>
        public float getSnappedCenterDepth()
        {
            if (this.DepthOfField != null)
                return this.DepthOfField.SnappedCenterDepth;
            return 0.0f;
        }

        private void gatherComponents()
        {
            this.DepthOfField = this.GameObject.getComponent<DepthOfField>();
        }

        private void releaseComponents()
        {
            this.DepthOfField = null;
        }

        private void applyData()
        {
            if (this.DepthOfField == null)
                return;
            this.TempData.Enabled = this.ZoneData.Enabled;
            this.TempData.FNumber = this.ZoneData.FNumber;
            this.TempData.SensorSize = this.ZoneData.SensorSize;
            this.TempData.FocusDistance = this.ZoneData.FocusDistance;
            this.TempData.CoCMagicNumber = this.ZoneData.CoCMagicNumber;
            this.TempData.QuadReductionThreshold = this.ZoneData.QuadReductionThreshold;
            this.TempData.QuaterResolutionThreshold = this.ZoneData.QuaterResolutionThreshold;
            this.TempData.SharpBokehIntensityThreshold = this.ZoneData.SharpBokehIntensityThreshold;
            this.TempData.NearBlurScaler = this.ZoneData.NearBlurScaler;
            this.TempData.DepthAdjustFactor = this.ZoneData.DepthAdjustFactor;
            this.TempData.BokehShapeFactor = this.ZoneData.BokehShapeFactor;
            this.TempData.HQMode = this.ZoneData.HQMode;
            // View-point data replaces sensor size and focus distance outright and forces the
            // effect on.
            if (this.ViewPointData.Enabled)
            {
                this.TempData.Enabled = true;
                this.TempData.SensorSize = this.ViewPointData.SensorSize;
                this.TempData.FocusDistance = this.ViewPointData.FocusDistance;
            }
            // A post block counts as active if any of its three rates is non-zero. Its Enabled
            // flag then replaces the current one, and each parameter blends with its own rate, so
            // a parameter whose rate is 0 is left as it was.
            if (!this.PostControlData0.isBlendRateZero)
            {
                this.TempData.Enabled = this.PostControlData0.Enabled;
                this.TempData.FNumber = via.math.lerp(this.TempData.FNumber, this.PostControlData0.FNumber, this.PostControlData0.FNumberBlendRate);
                this.TempData.SensorSize = via.math.lerp(this.TempData.SensorSize, this.PostControlData0.SensorSize, this.PostControlData0.SensorSizeBlendRate);
                this.TempData.FocusDistance = via.math.lerp(this.TempData.FocusDistance, this.PostControlData0.FocusDistance, this.PostControlData0.FocusDistanceBlendRate);
            }
            if (!this.PostControlData1.isBlendRateZero)
            {
                this.TempData.Enabled = this.PostControlData1.Enabled;
                this.TempData.FNumber = via.math.lerp(this.TempData.FNumber, this.PostControlData1.FNumber, this.PostControlData1.FNumberBlendRate);
                this.TempData.SensorSize = via.math.lerp(this.TempData.SensorSize, this.PostControlData1.SensorSize, this.PostControlData1.SensorSizeBlendRate);
                this.TempData.FocusDistance = via.math.lerp(this.TempData.FocusDistance, this.PostControlData1.FocusDistance, this.PostControlData1.FocusDistanceBlendRate);
            }
            float blendRate1 = this.VFXControlData.BlendRate;
            // Rates within 0.0001 of zero count as off. VFX is the only layer that blends every
            // float parameter, and it takes Enabled and HQMode outright.
            if (!MathEx.approximate(blendRate1, 0.0f, 0.0001f))
            {
                this.TempData.Enabled = this.VFXControlData.Enabled;
                this.TempData.FNumber = via.math.lerp(this.TempData.FNumber, this.VFXControlData.FNumber, blendRate1);
                this.TempData.SensorSize = via.math.lerp(this.TempData.SensorSize, this.VFXControlData.SensorSize, blendRate1);
                this.TempData.FocusDistance = via.math.lerp(this.TempData.FocusDistance, this.VFXControlData.FocusDistance, blendRate1);
                this.TempData.CoCMagicNumber = via.math.lerp(this.TempData.CoCMagicNumber, this.VFXControlData.CoCMagicNumber, blendRate1);
                this.TempData.QuadReductionThreshold = via.math.lerp(this.TempData.QuadReductionThreshold, this.VFXControlData.QuadReductionThreshold, blendRate1);
                this.TempData.QuaterResolutionThreshold = via.math.lerp(this.TempData.QuaterResolutionThreshold, this.VFXControlData.QuaterResolutionThreshold, blendRate1);
                this.TempData.SharpBokehIntensityThreshold = via.math.lerp(this.TempData.SharpBokehIntensityThreshold, this.VFXControlData.SharpBokehIntensityThreshold, blendRate1);
                this.TempData.NearBlurScaler = via.math.lerp(this.TempData.NearBlurScaler, this.VFXControlData.NearBlurScaler, blendRate1);
                this.TempData.DepthAdjustFactor = via.math.lerp(this.TempData.DepthAdjustFactor, this.VFXControlData.DepthAdjustFactor, blendRate1);
                this.TempData.BokehShapeFactor = via.math.lerp(this.TempData.BokehShapeFactor, this.VFXControlData.BokehShapeFactor, blendRate1);
                this.TempData.HQMode = this.VFXControlData.HQMode;
            }
            float blendRate2 = this.LegCutControlData.BlendRate;
            // Leg-cut blends only sensor size and focus distance and leaves Enabled as the earlier
            // layers set it.
            if (!MathEx.approximate(blendRate2, 0.0f, 0.0001f))
            {
                this.TempData.SensorSize = via.math.lerp(this.TempData.SensorSize, this.LegCutControlData.SensorSize, blendRate2);
                this.TempData.FocusDistance = via.math.lerp(this.TempData.FocusDistance, this.LegCutControlData.FocusDistance, blendRate2);
            }
            // Detail search forces the effect on; without a fade-out, its focus distance replaces
            // the current one outright.
            if (this.DetailSearchData.Enabled)
            {
                this.TempData.Enabled = true;
                if (this.DetailSearchData.IsFadeOut)
                {
                    // The timer drops by frame time; when it reaches zero the data disables
                    // itself, but this frame still blends, at rate 1.
                    this.DetailSearchData.FadeOutTimer -= Application.ElapsedSecond;
                    if (this.DetailSearchData.FadeOutTimer <= 0.0)
                    {
                        this.DetailSearchData.Enabled = false;
                        this.DetailSearchData.FadeOutTimer = 0.0f;
                    }
                    // The rate climbs from 0 to 1 over the last half second of the timer: timer 1
                    // or 0.5 gives 0 (search focus held), 0.3 gives 0.4, and 0 gives 1 (layered
                    // focus fully back).
                    float blendRate3 = 1f - this.DetailSearchData.FadeOutTimer * 2f;
                    if ((double) blendRate3 < 0.0)
                        blendRate3 = 0.0f;
                    this.TempData.FocusDistance = via.math.lerp(this.DetailSearchData.FocusDistance, this.TempData.FocusDistance, blendRate3);
                }
                else
                    this.TempData.FocusDistance = this.DetailSearchData.FocusDistance;
            }
            // Game-over comes after detail search, so while its rate is non-zero it blends from
            // the search-adjusted focus.
            float blendRate4 = this.GameOverControlData.BlendRate;
            if (!MathEx.approximate(blendRate4, 0.0f, 0.0001f))
            {
                this.TempData.Enabled = this.GameOverControlData.Enabled;
                this.TempData.FNumber = via.math.lerp(this.TempData.FNumber, this.GameOverControlData.FNumber, blendRate4);
                this.TempData.SensorSize = via.math.lerp(this.TempData.SensorSize, this.GameOverControlData.SensorSize, blendRate4);
                this.TempData.FocusDistance = via.math.lerp(this.TempData.FocusDistance, this.GameOverControlData.FocusDistance, blendRate4);
            }
            // Inventory GUI data is the last layer and may change the state stored in
            // InventoryControlData.
            this.applyGuiControlData(this.InventoryControlData, this.TempData);
            // Every parameter is written every frame, so this controller's result replaces
            // whatever the component held.
            this.DepthOfField.Enabled = this.TempData.Enabled;
            this.DepthOfField.FNumber = this.TempData.FNumber;
            this.DepthOfField.SensorSize = this.TempData.SensorSize;
            this.DepthOfField.FocusDistance = this.TempData.FocusDistance;
            this.DepthOfField.CoCMagicNumber = this.TempData.CoCMagicNumber;
            this.DepthOfField.QuadReductionThreshold = this.TempData.QuadReductionThreshold;
            this.DepthOfField.QuaterResolutionThreshold = this.TempData.QuaterResolutionThreshold;
            this.DepthOfField.SharpBokehIntensityThreshold = this.TempData.SharpBokehIntensityThreshold;
            this.DepthOfField.NearBlurScaler = this.TempData.NearBlurScaler;
            this.DepthOfField.DepthAdjustFactor = this.TempData.DepthAdjustFactor;
            this.DepthOfField.BokehShapeFactor = this.TempData.BokehShapeFactor;
            this.DepthOfField.HQMode = this.TempData.HQMode;
        }

        /// <summary>
        /// Moves controlData.NowRate toward 1 (fade-in) or 0 (fade-out) by AddRateSec per second,
        /// then blends the focus distance and sensor size toward the GUI values by that rate.
        /// Example: fadeTime 0.5 gives AddRateSec 2, so NowRate goes from 0 to 1 in about half a
        /// second; AddRateSec 0 jumps straight to the end value.
        /// </summary>
        private void applyGuiControlData(DOFController.GuiControlData controlData, DOFController.Data tempData)
        {
            if (!controlData.Enabled)
                return;
            if (controlData.IsFadeOut)
            {
                if (controlData.AddRateSec == 0.0)
                    controlData.NowRate = 0.0f;
                else
                    controlData.NowRate -= controlData.AddRateSec * Application.ElapsedSecond;
                // A finished fade-out disables the data, so later frames return at the top until a
                // new request enables it.
                if (controlData.NowRate <= 0.0)
                {
                    controlData.NowRate = 0.0f;
                    controlData.Enabled = false;
                }
            }
            else if (controlData.NowRate < 1.0)
            {
                if (controlData.AddRateSec == 0.0)
                    controlData.NowRate = 1f;
                else
                    controlData.NowRate += controlData.AddRateSec * Application.ElapsedSecond;
                if (controlData.NowRate > 1.0)
                    controlData.NowRate = 1f;
            }
            // At rate 0 the blend is skipped and tempData keeps the values from the earlier
            // layers.
            if (controlData.NowRate <= 0.0)
                return;
            tempData.FocusDistance = via.math.lerp(tempData.FocusDistance, controlData.FocusDistance, controlData.NowRate);
            tempData.SensorSize = via.math.lerp(tempData.SensorSize, controlData.SensorSize, controlData.NowRate);
        }

        /// <summary>
        /// Holds the DepthOfField parameters that applyData reads and writes.
        /// </summary>
        private class Data
        {
            public bool Enabled = false;
            public float FNumber = 300f;
            public float SensorSize = 70f;
            public float FocusDistance = 2f;
            public float CoCMagicNumber = 360f;
            public float QuadReductionThreshold = 0.015f;
            public float QuaterResolutionThreshold = 0.01f;
            public float SharpBokehIntensityThreshold = 1f;
            public float NearBlurScaler = 0.025f;
            public float DepthAdjustFactor = 0.0f;
            public float BokehShapeFactor = 1f;
            public bool HQMode = false;

            public void copy(DepthOfField src)
            {
                this.Enabled = src.Enabled;
                this.FNumber = src.FNumber;
                this.SensorSize = src.SensorSize;
                this.FocusDistance = src.FocusDistance;
                this.CoCMagicNumber = src.CoCMagicNumber;
                this.QuadReductionThreshold = src.QuadReductionThreshold;
                this.QuaterResolutionThreshold = src.QuaterResolutionThreshold;
                this.SharpBokehIntensityThreshold = src.SharpBokehIntensityThreshold;
                this.NearBlurScaler = src.NearBlurScaler;
                this.DepthAdjustFactor = src.DepthAdjustFactor;
                this.BokehShapeFactor = src.BokehShapeFactor;
                this.HQMode = src.HQMode;
            }
        }

        /// <summary>
        /// Copied in by requestViewPointControl; while Enabled, its values replace the layered ones
        /// without blending.
        /// </summary>
        public class ViewPointControlData
        {
            public bool Enabled = false;
            public float SensorSize = 70f;
            public float FocusDistance = 2f;

            public void copy(DOFController.ViewPointControlData src)
            {
                this.Enabled = src.Enabled;
                this.SensorSize = src.SensorSize;
                this.FocusDistance = src.FocusDistance;
            }
        }

        /// <summary>
        /// Keyframed block with separate blend rates for f-number, sensor size and focus distance.
        /// </summary>
        private class PostTimelineControlData
        {
            [KeyableAttribute]
            public bool Enabled = false;
            [Keyable]
            [Slider(0.0, 1.0)]
            [DisplayName("FNumberのブレンド率")]
            public float FNumberBlendRate = 0.0f;
            [DisplayName("SensorSizeのブレンド率")]
            [KeyableAttribute]
            [Slider(0.0, 1.0)]
            public float SensorSizeBlendRate = 0.0f;
            [Slider(0.0, 1.0)]
            [Keyable]
            [DisplayName("FocusDistanceのブレンド率")]
            public float FocusDistanceBlendRate = 0.0f;
            [Keyable]
            public float FNumber = 300f;
            [Keyable]
            public float SensorSize = 70f;
            [Keyable]
            public float FocusDistance = 2f;

            public bool isBlendRateZero
            {
                get
                {
                    // Uses the sum of the three rates, so rates of 0, 0 and 0.00005 still count as
                    // zero and the whole block is skipped.
                    return MathEx.approximate(this.FNumberBlendRate + this.SensorSizeBlendRate + this.FocusDistanceBlendRate, 0.0f, 0.0001f);
                }
            }
        }

        /// <summary>
        /// Keyframed block whose single BlendRate applies to every float parameter.
        /// </summary>
        private class VFXTimelineControlData
        {
            [KeyableAttribute]
            public bool Enabled = false;
            [KeyableAttribute]
            public float DepthAdjustFactor = 0.0f;
            [Keyable]
            public bool HQMode = false;
            [Slider(0.0, 1.0)]
            [Keyable]
            public float BlendRate = 0.0f;
            [Keyable]
            public float FNumber = 300f;
            [KeyableAttribute]
            public float SensorSize = 70f;
            [KeyableAttribute]
            public float FocusDistance = 2f;
            [KeyableAttribute]
            public float CoCMagicNumber = 360f;
            [KeyableAttribute]
            public float QuadReductionThreshold = 0.015f;
            [KeyableAttribute]
            public float QuaterResolutionThreshold = 0.01f;
            [KeyableAttribute]
            public float SharpBokehIntensityThreshold = 1f;
            [Keyable]
            public float NearBlurScaler = 0.025f;
            [Keyable]
            public float BokehShapeFactor = 1f;
        }

        private class LegCutTimelineControlData
        {
            [KeyableAttribute]
            [Slider(0.0, 1.0)]
            public float BlendRate = 0.0f;
            [KeyableAttribute]
            public float SensorSize = 70f;
            [KeyableAttribute]
            public float FocusDistance = 2f;
        }

        /// <summary>
        /// With IsFadeOut set, applyData uses FadeOutTimer to ease from FocusDistance back to the
        /// layered focus.
        /// </summary>
        public class DetailSearchControlData
        {
            public bool Enabled = false;
            public float FocusDistance = 2f;
            public bool IsFadeOut = false;
            public float FadeOutTimer = 1f;

            public void copy(DOFController.DetailSearchControlData src)
            {
                this.Enabled = src.Enabled;
                this.FocusDistance = src.FocusDistance;
                this.IsFadeOut = src.IsFadeOut;
                this.FadeOutTimer = src.FadeOutTimer;
            }
        }

        private class GameOverTimelineControlData
        {
            [Keyable]
            public bool Enabled = false;
            [Keyable]
            [Slider(0.0, 1.0)]
            public float BlendRate = 0.0f;
            [Keyable]
            public float FNumber = 300f;
            [Keyable]
            public float SensorSize = 70f;
            [Keyable]
            public float FocusDistance = 2f;
        }

        /// <summary>
        /// Timed GUI blend; the four-argument constructor enables it and sets AddRateSec to 1 /
        /// fadeTime, or to 0 when fadeTime is not positive, which makes the change instant.
        /// </summary>
        public class GuiControlData
        {
            public bool Enabled = false;
            public bool IsFadeOut = false;
            public float FocusDistance = 0.25f;
            public float SensorSize = 0.02f;
            public float FadeTime = 1f;
            public float AddRateSec = 0.0f;
            public float NowRate = 0.0f;

            public GuiControlData()
            {
                this.Enabled = false;
                this.AddRateSec = 0.0f;
                this.NowRate = 0.0f;
            }

            public GuiControlData(float focusDistance, float sensorSize, bool isFadeOut, float fadeTime)
            {
                this.Enabled = true;
                this.FocusDistance = focusDistance;
                this.SensorSize = sensorSize;
                this.IsFadeOut = isFadeOut;
                this.FadeTime = fadeTime;
                if (this.FadeTime > 0.0)
                    this.AddRateSec = 1f / fadeTime;
                else
                    this.AddRateSec = 0.0f;
            }

            /// <summary>
            /// NowRate is not copied, so a new request continues from the current rate; e.g. a
            /// fade-out request at NowRate 1 starts lowering from 1.
            /// </summary>
            public void copy(DOFController.GuiControlData src)
            {
                this.Enabled = src.Enabled;
                this.FocusDistance = src.FocusDistance;
                this.SensorSize = src.SensorSize;
                this.IsFadeOut = src.IsFadeOut;
                this.FadeTime = src.FadeTime;
                this.AddRateSec = src.AddRateSec;
            }
        }
    }
}
