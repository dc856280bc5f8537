/*
 * Adjusts the player for VR: entering stereo mode puts the player mesh into VR mode and applies
 * the wall and door hand-touch settings, and leaving stereo mode turns VR mesh mode off and clears
 * both touch disables. The player object and its two components are looked up on demand and
 * cached.
 */
using via;
using via.attribute;
using app;

namespace app.vr
{
    public class VrPlayerVisibleController : VrBehavior
    {
        public enum PlayerVisibleType
        {
            Default,
            OnlyArm,
        }


        /// <summary>
        /// Applied to the player's hand touch when stereo mode is entered; leaving stereo mode
        /// resets both settings to false, whatever these values are.
        /// </summary>
        [DataMember]
        [Description("VR中壁手付きを無効にするか")]
        private bool WallTouchDisable = true;

        [DataMember]
        [Description("VR中ドア手付きを無効にするか")]
        private bool DoorTouchDisable = false;

        /// <summary>
        /// Nothing in this class changes this value, so entering stereo mode turns VR mesh mode on.
        /// </summary>
        private PlayerVisibleType VisibleType = PlayerVisibleType.OnlyArm;
        private GameObject _PlayerObject = null;
        private GameObject PlayerObject
        {
            get
            {
                // The player is fetched again when the cache is empty or the cached object is no
                // longer valid.
                if (_PlayerObject == null || !_PlayerObject.Valid)
                {
                    _PlayerObject = GameManager.getPlayer();
                }
                return _PlayerObject;
            }
        }

        private app.PlayerMeshController _PlayerMeshController = null;
        private app.PlayerMeshController PlayerMeshController
        {
            get
            {
                // Once found, the component is cached and is not fetched again, even if
                // PlayerObject later returns a different object.
                if(_PlayerMeshController == null && PlayerObject != null)
                {
                    _PlayerMeshController = PlayerObject.getComponent<app.PlayerMeshController>();
                }
                return _PlayerMeshController;
            }
        }

        private app.PlayerHandTouch _PlayerHandTouch = null;
        private app.PlayerHandTouch PlayerHandTouch
        {
            get
            {
                if (_PlayerHandTouch == null && PlayerObject != null)
                {
                    _PlayerHandTouch = PlayerObject.getComponent<app.PlayerHandTouch>();
                }
                return _PlayerHandTouch;
            }
        }


        protected override void onStereoMode()
        {
            base.onStereoMode();

            // All three must be found; if any is missing, entering stereo mode does nothing, not
            // even the touch settings.
            if (PlayerObject == null || PlayerMeshController == null || PlayerHandTouch == null)
            {
                return;
            }

            if (VisibleType == PlayerVisibleType.Default)
            {
                PlayerOnlyArmEnable(false);
            }
            else if (VisibleType == PlayerVisibleType.OnlyArm)
            {
                PlayerOnlyArmEnable(true);
            }

            PlayerHandTouch.setWallTouchDisable(WallTouchDisable);
            PlayerHandTouch.setDoorTouchDisable(DoorTouchDisable);
        }

        protected override void onStereoModeExit()
        {
            base.onStereoModeExit();

            // Each component is checked on its own, so whatever can be reached is reset.
            if (PlayerMeshController != null)
            {
                PlayerMeshController.setVRMode(false);
            }

            if(PlayerHandTouch != null)
            {
                PlayerHandTouch.setDoorTouchDisable(false);
                PlayerHandTouch.setWallTouchDisable(false);
            }

        }

        private void PlayerOnlyArmEnable(bool enable)
        {
            PlayerMeshController.setVRMode(enable);
        }
    }
}
