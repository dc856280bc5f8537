/*
 * Test behaviour that moves and turns the camera rig with the merged gamepad on each update. The
 * left stick moves the eye root along the binocular root's normalized Z and X axes, and the LUp
 * and LDown buttons move it along that root's Y axis. The right stick's x rotates the eye root
 * about vec3.AxisY.
 */
using via.attribute;
using via.hid;

namespace via.dev.vr
{
    public class VrTestGamePadController : VrApplicationBehavior
    {
        [DataMember]
        float _PositionSpeed = 0.1f;

        [DataMember]
        float _RotationSpeed = 0.03f;

        public override void update()
        {
            via.hid.GamePadDevice device = GamePad.MergedDevice;

            updatePosition(device);
            updateRotation(device);
        }

        void updatePosition(via.hid.GamePadDevice device)
        {
            // Stick y is negated, so at the default speed a stick y of -1 moves the root 0.1 along
            // +Z.
            CameraObject.Transform.Position += vector.normalize(TargetObject.Transform.AxisZ) * -device.AxisL.y * _PositionSpeed;
            CameraObject.Transform.Position += vector.normalize(TargetObject.Transform.AxisX) * device.AxisL.x * _PositionSpeed;

            // increase position
            float up = 0.0f;

            // decrease position.y
            if ((device.Button & GamePadButton.LDown) != 0)
            {
                up -= _PositionSpeed;
            }

            // increase position.y
            if ((device.Button & GamePadButton.LUp) != 0)
            {
                up += _PositionSpeed;
            }

            // Pressing LUp and LDown together cancels out to no vertical movement.
            CameraObject.Transform.Position += vector.normalize(TargetObject.Transform.AxisY) * up;
        }

        void updateRotation(via.hid.GamePadDevice device)
        {
            // At the default speed, a right-stick x of 1 turns the root by -0.03 per update.
            CameraObject.Transform.Rotation *= quaternion.makeRotationAxis(vec3.AxisY, -device.AxisR.x * _RotationSpeed);
        }

        GameObject TargetObject
        {
            get
            {
                return CameraService.BinocularEyes.Root;
            }
        }

        GameObject CameraObject
        {
            get
            {
                return CameraService.EyeRoot;
            }
        }
    }
}
