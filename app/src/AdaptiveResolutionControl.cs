/*
 * Scales the horizontal render resolution to keep the measured render frame rate above a target,
 * and lets callers set a fixed image-quality scale. start turns on the adaptive path only when the
 * platform string is "XB1". After that, each update runs adaptiveProc, which smooths the rate
 * taken from Renderer.RenderTime and at once drops to the largest of four scale steps projected to
 * clear saftyFrameRate. After more than waitFrame good frames it tries one step up, if the
 * projected rate clears saftyFrameRate plus guardFrameRate. The result is clamped and written to
 * HorizontalScreenScale, while requestChangeResolution writes ImageQuality instead.
 */
using System;
using via;
using via.attribute;
using via.render;

namespace app
{
    public class AdaptiveResolutionControl : via.Behavior
    {
        [IgnoreDataMember][HideAttribute] public int checkCount = 0;
        [HideAttribute][IgnoreDataMember] public bool use_adaptive = false;

        private RenderOutput RenderOut;
        private bool ChangeFlag;

        /// <summary>
        /// 現在の解像度スケール値。
        /// </summary>
        [HideAttribute][IgnoreDataMember] public float targetResolution = 1.0f;

        /// <summary>
        /// フレームレート平滑化係数。
        /// </summary>
        public float frameSmoothRate = 0.9f;

        /// <summary>
        /// これを下回ると解像度を引き下げるフレームレート。
        /// </summary>
        public float saftyFrameRate = 60;

        /// <summary>
        /// 解像度を引き上げる際のフレームレートの余裕。
        /// </summary>
        public float guardFrameRate = 10;

        /// <summary>
        /// 解像度の引き上げを試みるまでの待機フレーム数。
        /// </summary>
        public int waitFrame = 15;

        /// <summary>
        /// Smoothed render frame rate. It starts at 1000 so the first frames do not look slow, and
        /// after each step change it is overwritten with the projected rate.
        /// </summary>
        [HideAttribute][IgnoreDataMember] public float avgRFPS = 1000.0f;

        /// <summary>
        /// 解像度スケール下限。
        /// </summary>
        public float minAFR = 0.5f;

        /// <summary>
        /// 1/1。
        /// </summary>
        private float targetResolution0 = 1.0f / 1;

        /// <summary>
        /// 41/48。
        /// </summary>
        private float targetResolution1 = 41.0f / 48;

        /// <summary>
        /// 17/24。
        /// </summary>
        private float targetResolution2 = 17.0f / 24;

        /// <summary>
        /// 12/24。
        /// </summary>
        private float targetResolution3 = 1.0f / 2;

        public override void start()
        {
            // RenderOutput is looked up only once; if the object has none, adaptiveProc and
            // requestChangeResolution both return without effect.
            RenderOut = base.GameObject.getComponent<RenderOutput>();

            String platform = os.getPlatform();

            switch (platform)
            {
                case "XB1":
                    use_adaptive = true;
                    break;

                default:
                    use_adaptive = false;
                    break;
            }
        }

        public override void update()
        {
            if (use_adaptive)
            {
                if (ChangeFlag)
                {
                    ChangeFlag = false;
                }
            }

            if (use_adaptive)
            {
                adaptiveProc();
            }
        }

        public void requestChangeResolution(ResolutionTypeEnum type)
        {
            if (RenderOut == null)
            {
                return;
            }

            float scale = 1.0f;

            // Each scale is the named line count over 1080, for example 900/1080 ≈ 0.8334. A type
            // without a case keeps 1.0.
            switch (type)
            {
                case ResolutionTypeEnum.FHD_1080:
                    scale = 1.0f;
                    break;

                case ResolutionTypeEnum.HD_900:
                    scale = 0.8334f;
                    break;

                case ResolutionTypeEnum.HD_720:
                    scale = 0.6667f;
                    break;

                case ResolutionTypeEnum.X68000_512:
                    scale = 0.4741f;
                    break;

            }

            RenderOut.ImageQuality = scale;
        }

        /// <summary>
        /// 描画フレームレートに応じて解像度スケールを調整する。
        /// </summary>
        private void adaptiveProc()
        {
            // Skips frames with a zero render time, for which 1000 / RenderTime would be infinite.
            if (RenderOut == null || Renderer.RenderTime == 0)
            {
                return;
            }

            // RenderTime is read as milliseconds per frame, so 16.6 gives about 60 fps.
            float RenderFPS = 1000.0f / Renderer.RenderTime;

            avgRFPS = math.lerp(avgRFPS, RenderFPS, frameSmoothRate);

            if (saftyFrameRate > avgRFPS)
            {

                // Each w projects the rate at one step, assuming the rate scales inversely with
                // the scale. At scale 1.0, 50 fps and a target of 60: w1 = 50, w2 ≈ 58.5 and w3 ≈
                // 70.6, so 17/24 is chosen and avgRFPS becomes 70.6. If even w4 fails, the scale
                // stays as it is.
                float Tf100 = avgRFPS;
                float w1 = targetResolution / targetResolution0 * Tf100;
                float w2 = targetResolution / targetResolution1 * Tf100;
                float w3 = targetResolution / targetResolution2 * Tf100;
                float w4 = targetResolution / targetResolution3 * Tf100;

                if (w1 > saftyFrameRate)
                {
                    targetResolution = targetResolution0;
                    avgRFPS = w1;
                }

                else if (w2 > saftyFrameRate)
                {
                    targetResolution = targetResolution1;
                    avgRFPS = w2;
                }

                else if (w3 > saftyFrameRate)
                {
                    targetResolution = targetResolution2;
                    avgRFPS = w3;
                }

                else if (w4 > saftyFrameRate)
                {
                    targetResolution = targetResolution3;
                    avgRFPS = w4;
                }

                // Any slow frame restarts the wait before a step up.
                checkCount = 0;

            }

            else
            {

                checkCount++;

                if (checkCount > waitFrame)
                {
                    checkCount = 0;

                    // Picks the next larger step. Full scale stays at 1, and a value that is not
                    // one of the steps also gives 1.
                    float nextResolution = 1;

                    if (targetResolution == targetResolution0)
                    {
                        nextResolution = targetResolution0;
                    }

                    if (targetResolution == targetResolution1)
                    {
                        nextResolution = targetResolution0;
                    }

                    if (targetResolution == targetResolution2)
                    {
                        nextResolution = targetResolution1;
                    }

                    if (targetResolution == targetResolution3)
                    {
                        nextResolution = targetResolution2;
                    }

                    // Starting from 0.5 at 100 fps, Tf = 0.5 / (17/24) × 100 ≈ 70.6, which is
                    // above 60 + 10, so the scale rises. At 75 fps Tf ≈ 52.9 and the scale stays.
                    float Tf = targetResolution / nextResolution * avgRFPS;

                    if (Tf > saftyFrameRate + guardFrameRate)
                    {
                        targetResolution = nextResolution;
                        avgRFPS = Tf;
                    }

                }

            }

            // With the default minAFR of 0.5, every step already lies inside the clamp range.
            RenderOut.HorizontalScreenScale = math.clamp(targetResolution, minAFR, 1);
        }

        public enum ResolutionTypeEnum
        {

            FHD_1080,
            HD_900,
            HD_720,
            X68000_512,

        }
    }
}
