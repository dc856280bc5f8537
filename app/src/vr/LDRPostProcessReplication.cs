/*
 * Mirrors the source LDRPostProcess onto left and right eye copies on each replication pass. A
 * global VR switch can force both eyes off; otherwise they follow the source's enabled flag. The
 * sub-effects are handled only while the source is enabled: color correction is copied and
 * re-blended when it changes, and film grain, lens distortion and color deficiency simulation are
 * always forced off for both eyes.
 */
using via;
using via.render;
using app;
using app.vr;


namespace app.vr
{
    public class LDRPostProcessReplication : ParameterReplication<via.render.LDRPostProcess>
    {
        private bool isFirst;

        public override void doReplication()
        {
            base.doReplication();

            // フラグがONではない
            if(!vr.VrSettings.Instance.LDRPostProcessEnable)
            {
                left.Enabled  = right.Enabled = false;
                return;
            }

            left.Enabled = right.Enabled = source.Enabled;
            if (!source.Enabled)
            {
                return;
            }
            replicationColorColect();
            replicationFilmGrain();
            replicationLensDistortion();
            replicationColorDeficiencySimulation();
        }

        /// <summary>
        /// Compares each color correction parameter of the left eye with the source and copies any
        /// differing value to both eyes, so the right eye is assumed to match the left. Any copy
        /// sets isDiffPrm, and then each eye gets one beginBlend call. For example, if only
        /// BlendTargetIndex moved from 2 to 3, both eyes take 3 and beginBlend runs once per eye;
        /// with no differences, no blend starts.
        /// </summary>
        private void replicationColorColect()
        {
            left.ColorCorrect.Enabled = right.ColorCorrect.Enabled = source.ColorCorrect.Enabled;
            if (!source.ColorCorrect.Enabled)
            {
                return;
            }

            bool isDiffPrm = false;
            if (left.ColorCorrect.BlendRate != source.ColorCorrect.BlendRate)
            {
                left.ColorCorrect.BlendRate = right.ColorCorrect.BlendRate = source.ColorCorrect.BlendRate;
                isDiffPrm = true;
            }

            if (left.ColorCorrect.BlendTargetIndex != source.ColorCorrect.BlendTargetIndex)
            {
                left.ColorCorrect.BlendTargetIndex = right.ColorCorrect.BlendTargetIndex = source.ColorCorrect.BlendTargetIndex;
                isDiffPrm = true;
            }

            if (left.ColorCorrect.ColorCube2BlendRate != source.ColorCorrect.ColorCube2BlendRate)
            {
                left.ColorCorrect.ColorCube2BlendRate = right.ColorCorrect.ColorCube2BlendRate = source.ColorCorrect.ColorCube2BlendRate;
                isDiffPrm = true;
            }

            // The loop bound comes from the left eye's element count, and the same index is used
            // on the source and the right eye.
            for (int i = 0; i < (int)left.ColorCorrect.getColorCubeElementCount(); i++)
            {
                if(left.ColorCorrect.ColorCubeElement[i] !=source.ColorCorrect.ColorCubeElement[i])
                {
                    left.ColorCorrect.ColorCubeElement[i] = right.ColorCorrect.ColorCubeElement[i] = source.ColorCorrect.ColorCubeElement[i];
                    isDiffPrm = true;
                }
            }

            if(isFirst)
            {
                isFirst = false;
                isDiffPrm = true;
            }

            if (isDiffPrm)
            {
                left.ColorCorrect.beginBlend();
                right.ColorCorrect.beginBlend();
            }
        }

        /// <summary>
        /// Film grain is disabled on both eyes whatever the source has.
        /// </summary>
        private void replicationFilmGrain()
        {
            left.FilmGrain.Enabled = right.FilmGrain.Enabled = false;
        }

        private void replicationLensDistortion()
        {
            left.LensDistortion.Enabled = right.LensDistortion.Enabled = false;
        }

        private void replicationColorDeficiencySimulation()
        {
            left.ColorDeficiencySimulation.Enabled = right.ColorDeficiencySimulation.Enabled = false;
        }
    }
}
