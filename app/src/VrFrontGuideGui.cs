/*
 * While stereo VR is active, places the GUI object at the player's position each open-update and
 * turns it to the player camera's rotation. It also sets the arrow panel to UIOffset within that
 * frame.
 */
using via;
using via.gui;
using app;

using app.vr;

namespace app
{
    public class VrFrontGuideGui : MenuBase
    {
        public vec3 UIOffset = new vec3(0f, -50f, 300f);

        private GUIElementCache<Panel> _ArrowPanel;

        protected override bool IsDipHUDOff { get { return true; } }

        protected override void onStart()
        {
            _ArrowPanel = new GUIElementCache<Panel>("main/arrow", GUIControl);
        }
        protected override void onOpenUpdate()
        {
            if (!VrManager.IsStereoModeWithInstanceCheck)
                return;

            _ArrowPanel.Element.Position = UIOffset;

            var player = GameManager.getPlayer();
            var camera = player.getComponent<PlayerCamera>();
            GameObject.Transform.Rotation = camera.CameraRotation;
            GameObject.Transform.Position = player.Transform.Position;
        }
    }
}
