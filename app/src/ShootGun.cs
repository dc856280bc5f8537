using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// A gun that fires multiple bullets at once.
    /// </summary>
    public class ShootGun : FirearmBase
    {
        /// <summary>
        /// Number of shots fired(1 shot)
        /// </summary>
        public int ShootNum = 0;
        /// <summary>
        /// angle of variation on the Y axis
        /// </summary>
        public int LimitAngleY = 0;
        /// <summary>
        /// angle of variation on the X axis
        /// </summary>
        public int LimitAngleX = 0;

        /// <summary>
        /// Create a ball
        /// </summary>
        protected override void createShell()
        {
            // Each bullet gets its own random direction. With ShootNum 0 or less, nothing is
            // fired.
            for (int i = 0; i < ShootNum; ++i)
            {
                GameObject obj = Bullet.instantiate(GameObject.Transform.Position);
                if (obj == null)
                {
                    continue;
                }
                SampleShell shell = obj.getComponent<SampleShell>();
                if (shell == null)
                {
                    continue;
                }
                shell.FiringRange = FiringRange;
                shell.Speed = Speed;
                shell.Acceleration = Acceleration;
                // The target is the muzzle position plus a direction of one axis length, so
                // setTarget receives an aim point rather than a distance.
                shell.setTarget((GameObject.Transform.Position + setupDirection()), false);
            }
        }

        private vec3 setupDirection()
        {
            // Centered spread. With LimitAngleY 10, a random value of 0 gives -5 degrees and a
            // value of 1 gives +5 degrees. The integer limit is divided by 2.0f, so odd limits
            // keep their half degree.
            float rotationY = (via.random.genF32() * LimitAngleY) - (LimitAngleY / 2.0f);
            float rotationX = (via.random.genF32() * LimitAngleX) - (LimitAngleX / 2.0f);
            Quaternion rotateY = quaternion.makeRotationAxis(GameObject.Transform.AxisY, math.deg2rad(rotationY));
            Quaternion rotateX = quaternion.makeRotationAxis(GameObject.Transform.AxisX, math.deg2rad(rotationX));
            // The yaw and pitch are taken about the gun's own axes, combined, and applied to its
            // forward axis Z.
            Quaternion rotate = quaternion.mul(rotateY, rotateX);
            mat4 mat = matrix.makeRotateQuaternion(rotate);
            return vector.transformCoord(GameObject.Transform.AxisZ, mat);
        }
    }
}
