/*
 * Mirrors the source fog's settings onto the left and right eye fog components on each replication
 * pass, after the base class's own replication runs. The global VR fog switch overrides the
 * source: when it is off, both eyes are disabled whatever the source says.
 */
using via;
using app;
using via.render;
using app.vr;


namespace app.vr
{
    public class FogReplication : ParameterReplication<via.render.Fog>
    {
        public override void doReplication()
        {
            base.doReplication();

            if(!vr.VrSettings.Instance.FogEnable)
            {
                left.Enabled = right.Enabled = false;
                return;
            }

            left.Enabled = right.Enabled = source.Enabled;

            // While the source is disabled, the eyes keep whatever parameters they last received.
            if(!source.Enabled) { return;  }

            left.Density = right.Density = source.Density;
            left.HeightFalloff = right.HeightFalloff = source.HeightFalloff;
            left.InscatteringColor = right.InscatteringColor = source.InscatteringColor;
            left.Intensity = right.Intensity = source.Intensity;
            left.MaxOpacity = right.MaxOpacity = source.MaxOpacity;
            left.StartDistance = right.StartDistance = source.StartDistance;
            left.StartHeightDistance = right.StartHeightDistance = source.StartHeightDistance;
        }
    }
}
