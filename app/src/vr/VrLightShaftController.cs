/*
 * Turns off the main camera's LightShaftFilterControl when stereo begins and turns it back on when
 * stereo ends. Each step quietly does nothing if there is no main camera or the camera has no such
 * component.
 */
using via;
using via.attribute;
using via.render;
using app.vr;

namespace app.vr
{
    public class VrLightShaftController : VrBehavior
    {
        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
            var camera = CameraManager.Instance.mainCamera;
            if(camera == null)
            {
                return;
            }
            var lightShaftFilter = camera.GameObject.getComponent<LightShaftFilterControl>();
            if(lightShaftFilter == null)
            {
                return;
            }
            lightShaftFilter.Enabled = false;
        }
        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();

            var camera = CameraManager.Instance.mainCamera;
            if(camera == null)
            {
                return;
            }
            var lightShaftFilter = camera.GameObject.getComponent<LightShaftFilterControl>();
            if(lightShaftFilter == null)
            {
                return;
            }
            // This sets Enabled to true on exit whatever its state was before entry.
            lightShaftFilter.Enabled = true;
        }
    }
}
