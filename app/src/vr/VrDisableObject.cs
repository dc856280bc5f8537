/*
 * Hides its GameObject while stereo VR mode is active: update and drawing are switched off on
 * entry and back on at exit, and null or invalid objects are skipped.
 */
using via;
using app;


namespace app.vr
{
    public class VrDisableObject : VrBehavior
    {
        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
            if (GameObject == null || !GameObject.Valid) { return; }

            GameObject.UpdateSelf = false;
            GameObject.DrawSelf = false;
        }

        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();
            if (GameObject == null || !GameObject.Valid) { return; }

            GameObject.UpdateSelf = true;
            GameObject.DrawSelf = true;
        }
    }
}
