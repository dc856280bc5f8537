/*
 * Spawns a bullet at the gun's position; when the spawned object has a SampleShell, the shell gets
 * the gun's range, speed and acceleration and is aimed from the gun's rotation.
 */
using via;

namespace app
{
    // 銃本体に付けるスクリプト
    public class Gun : FirearmBase
    {
        // ----------------------.
        // Shell, Bullet関連
        //

        // 弾の生成
        protected override void createShell()
        {
            // Nothing is configured when the bullet object cannot be made.
            var bulletObj = Bullet.instantiate(GameObject.Transform.Position);
            if (bulletObj == null) return;

            var shell = bulletObj.getComponent<SampleShell>();
            if (shell != null)
            {
                shell.FiringRange = this.FiringRange;
                shell.Speed = this.Speed;
                shell.Acceleration = this.Acceleration;

                // ? 回転と銃口が180度かみ合っていない状態..?
                var rot = via.quaternion.makeRotationAxis(GameObject.Transform.AxisY, math.PI);
                // Combines the gun rotation with a half turn (PI radians) about the gun's Y axis,
                // so the shell faces the reverse of the gun.
                via.Quaternion q = via.quaternion.mul(GameObject.Transform.Rotation, rot);

                shell.setTarget(q);
            }
        }
    }
}
