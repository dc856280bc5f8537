/*
 * Switches the camera's color correction to BlendTargetIndex when a collider carrying a
 * PlayerCamera touches this object's colliders. onContact resolves the camera's LDR color
 * correction and its optional ColorCorrectController. requestBlend then starts the blend through
 * the controller when that is enabled, or directly on the color correction otherwise.
 */
using System;
using via;
using via.attribute;
using via.render;
using via.physics;

namespace app
{
    public class SwitchColorCorrect : via.Behavior, via.physics.IColliders
    {
        #region Private Field

        [DataMember]
        [Description("設定したいデータ")]
        private uint BlendTargetIndex = 1;

        private ColorCorrectController ColorCorrectController;
        private LDRColorCorrect ColorCorrectRef;

        private bool FirstRequest = false;
        #endregion

        #region Public Method
        public void onContact(CollisionInfo collisionInfo)
        {
            if (!Enabled) return;

            // Only CollidableB is inspected; a contact that lacks a PlayerCamera, a camera or an
            // LDRPostProcess is ignored.
            var playerCamera = collisionInfo.CollidableB.GameObject.getComponent<PlayerCamera>();
            if (playerCamera == null) return;

            var camera = playerCamera.camera;
            if (camera == null) return;

            var ldr = camera.GameObject.getComponent<LDRPostProcess>();
            if (ldr == null) return;

            ColorCorrectRef = ldr.ColorCorrect;
            ColorCorrectController = camera.GameObject.getComponent<ColorCorrectController>();
           
            requestBlend();
        }
        public void onOverlapping(CollisionInfo collisionInfo)
        {
            
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
        }

        public void requestBlend()
        {
            if (ColorCorrectRef == null) return;

            // The first request always goes through; later ones do so only when the current target
            // index differs, so repeated contacts inside the zone do not restart the blend.
            if (!FirstRequest || ColorCorrectRef.BlendTargetIndex != BlendTargetIndex)
            {
                if (ColorCorrectController != null && ColorCorrectController.Enabled)
                {
                    ColorCorrectController.setBlendRequest(ColorCorrectController.Type.Zone, BlendTargetIndex, 1f);
                }
                else {
                    ColorCorrectRef.BlendTargetIndex = BlendTargetIndex;
                    ColorCorrectRef.beginBlend();
                }
                FirstRequest = true;
            }
        }
        #endregion
    }
}
