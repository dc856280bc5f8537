/*
 * Pushes the chosen image quality to both eye RenderOutputs whenever it differs from the last
 * value applied. Entering or leaving stereo mode resets the last value to None, which forces the
 * next stereo frame to apply the quality again.
 */
using via;
using app.vr;


namespace app.vr
{
    /// 
    /// <summary> カメラ画質設定 </summary>
    /// 
    public class VrCameraQualitySetting : VrBehavior
    {
        /// 
        /// <summary> 画質の設定値 </summary>
        /// 
        public class QualityParam
        {
            public const float Default = 1.0f;     //標準
            public const float DotByDot = 1.4f;
        }

        public enum ImageQuality
        {
            None,       //何もなし
            Default,    // 標準
            DotByDot,
        }

        private ImageQuality quality = ImageQuality.Default;
        /// <summary>
        /// Starts as None, the enum's default, so the first stereo frame applies the setting even
        /// without onStereoModeEnter.
        /// </summary>
        private ImageQuality prevQuality;

        protected override void onStereoMode()
        {
            base.onStereoMode();

            // 品質に変化がなければ帰る
            if (prevQuality == quality) { return; }

            // 無効なら帰る
            if (!CameraService.Enabled || !CameraService.BinocularEyes.Enabled || !CameraService.BinocularEyes.Valid) { return; }

            // Default maps to 1.0 and DotByDot to 1.4; any other value, None included, falls back
            // to 1.0.
            float Qualitylevel = QualityParam.Default;

            if (quality == ImageQuality.DotByDot)
            {
                Qualitylevel = QualityParam.DotByDot;
            }

            CameraService.BinocularEyes[Eye.Left].RenderOutput.ImageQuality = Qualitylevel;
            CameraService.BinocularEyes[Eye.Right].RenderOutput.ImageQuality = Qualitylevel;

            // Recorded only after both eyes are set, so a frame skipped because of invalid cameras
            // is retried on the next frame.
            prevQuality = quality;
        }


        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();

            // ユーザー設定を強制的に反映するためにリセット
            prevQuality = ImageQuality.None;
        }

        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();

            // ユーザー設定を強制的に反映するためにリセット
            prevQuality = ImageQuality.None;
        }

        private void updateDipData()
        {
        }
    }
}
