/*
 * Moves a projectile forward along its local Z axis each frame, with speed changing by
 * Acceleration. In Homing mode it also turns toward a target position by a fixed angle per second.
 * The shell is destroyed once it travels FiringRange from where start found it, or, when no range
 * is set, after LifeTime seconds. The capsule collider is stretched backward each frame to cover
 * the distance just moved. setTarget can be called before or after start: it either aims the shell
 * once with lookAt or switches it to homing.
 */
using via;
using via.physics;
using via.attribute;
using via.fsm;
using via.motion;

namespace app
{
    public class SampleShell : Behavior, IColliders
    {
        //弾の種類
        public enum ShellType
        {
            Normal,
            Homing
        };

        //射撃可能な射程。0なら弾の速度とライフタイムに準拠して消滅する
        public float FiringRange { get; set; }
        /// <summary>
        /// Stays Normal unless setTarget is called with the homing flag; nothing here switches it
        /// back to Normal.
        /// </summary>
        public ShellType Type;
        //発射弾の速度
        public float Speed { get; set; }
        //射出した弾が消える時間
        public float LifeTime { get; set; }

        public float Acceleration { get; set; }
        /// <summary>
        /// Homing turn rate in radians per second; e.g. Rad 3 at 60 fps turns about 0.05 rad per
        /// frame.
        /// </summary>
        public float Rad;

        /// <summary>
        /// When set, homing copies this object's position into _targetPosition every frame; when
        /// null, the last stored position is used.
        /// </summary>
        private GameObject TargetObject = null;
        CapsuleShape _capsule = null;
        public vec3 _targetPosition;
        /// <summary>
        /// A working copy of Speed, so acceleration changes this value while Speed keeps its
        /// initial setting.
        /// </summary>
        private float _calcSpeed;
        private float _calcLifeTime = 0.0f;
        vec3 _cross;
        /// <summary>
        /// Position captured in start; range is measured from here, so moving the shell before
        /// start shifts the origin.
        /// </summary>
        vec3 _createPos;

        public override void awake()
        {
            // Only the visual scale is reduced; the collider radius is set to real scale in start.
            GameObject.Transform.LocalScale = new vec3(0.1f, 0.1f, 0.1f);
        }

        public override void start()
        {
            var colliders = GameObject.getComponent<Colliders>();
            // Uses the first collider of the Colliders component and treats its shape as a
            // capsule.
            var colliderSphere = colliders.getColliders(0);

            _capsule = colliderSphere.Shape as CapsuleShape;
            _capsule.PosA = vec3.Zero;
            _capsule.PosB = vec3.AxisZ * 0.001f;
            _capsule.Radius = 0.1f; //物理は実スケールに合わせる必要がある

            _calcSpeed = Speed;

            _createPos = GameObject.Transform.Position;

            //とりあえずシェルが消えないと寄りが確認しづらいため
            if (LifeTime == 0.0f)
            {
                // A LifeTime of 0 becomes 10 seconds, so a shell with neither range nor lifetime
                // still disappears.
                LifeTime = 10.0f;
            }
        }

        public override void update()
        {
            // Rotation happens before moving, so the position update this frame already uses the
            // new heading.
            if (Type == ShellType.Homing)
            {
                if (TargetObject != null)
                {
                    _targetPosition = TargetObject.Transform.Position;
                }

                rotate2Target();
            }
            calcMove();
            aliveCheck();
        }

        /// <summary>
        /// Non-homing shells are aimed once here with lookAt; homing shells are turned gradually in
        /// update instead.
        /// </summary>
        public void setTarget(GameObject go, bool isHooming = false){
            TargetObject = go;
            if (isHooming){
                Type = ShellType.Homing;
            }
            else{
                rotate2Target(go.Transform.Position);
            }
        }

        /// <summary>
        /// With homing, only the stored target position changes; the shell's current heading is
        /// left as it is.
        /// </summary>
        public void setTarget(vec3 pos, bool isHooming = false)
        {
            if (isHooming)
            {
                Type = ShellType.Homing;
                _targetPosition = pos;
            }
            else
            {
                rotate2Target(pos);
            }
        }

        public void setTarget(Quaternion q)
        {
            GameObject.Transform.Rotation = q;
        }

        public virtual void onContact(CollisionInfo collisionInfo)
        {

        }

        public virtual void onOverlapping(CollisionInfo collisionInfo)
        {

        }

        public virtual void onSeparate(CollisionInfo collisionInfo)
        {

        }

        void calcMove()
        {
            vec3 Pos = GameObject.Transform.Position;
            // Distance uses the speed from before this frame's acceleration; e.g. speed 20,
            // acceleration 10, dt 0.016 moves 0.32 units, then speed becomes 20.16.
            Pos = Pos + GameObject.Transform.AxisZ * _calcSpeed
                * Application.ElapsedSecond;
            _calcSpeed = _calcSpeed + Acceleration * Application.ElapsedSecond;

            GameObject.Transform.Position = Pos;

            // PosB lies behind the shell by about one frame's travel at the updated speed, so fast
            // shells still overlap what they passed through.
            _capsule.PosB = vec3.AxisZ * _calcSpeed * Application.ElapsedSecond * -1.0f;
        }

        void rotate2Target()
        {
            float rad = Rad;
            // Unit direction from the shell to the target; its dot with the forward axis gives the
            // cosine of the angle between them.
            vec3 targetPos = vector.normalizeFast(_targetPosition - GameObject.Transform.Position);
            float cosTheta = vector.dot(GameObject.Transform.AxisZ, targetPos);
            float theta = math.acosf(cosTheta);

            // Only an exact zero angle skips turning; every other angle turns by the same Rad
            // times elapsed step, whatever its size.
            if (theta == 0.0f)
            {
                return;
            }
            makeRotateAxis(targetPos);

            // The new rotation is the current rotation multiplied by a rotation of Rad times
            // elapsed around _cross.
            var rotation = quaternion.mul(
                GameObject.Transform.Rotation,
                quaternion.makeRotationAxis(_cross, rad * Application.ElapsedSecond));
            GameObject.Transform.Rotation = rotation;
            return;
        }

        void rotate2Target(vec3 pos)
        {
            GameObject.Transform.lookAt(pos, GameObject.Transform.AxisY);
            return;
        }

        /// <summary>
        /// The cross product of forward and the target direction gives the turn axis.
        /// </summary>
        void makeRotateAxis(vec3 pos)
        {
            _cross = vector.cross(GameObject.Transform.AxisZ, pos);
            // When the cross product has zero length, forward and target are parallel, so the
            // local up axis is used as the turn axis.
            if (vector.lengthSq(_cross) == 0.0f)
            {
                _cross = GameObject.Transform.AxisY;
                return;
            }
            _cross = vector.normalizeFast(_cross);
            return;
        }

        void aliveCheck()
        {
            // When FiringRange is positive, lifetime is ignored and _calcLifeTime does not
            // advance.
            if (FiringRange > 0.0f)//Rangeが設定されていたらそちらを優先する
            {
                //射程から外れたら弾を消す
                vec3 NowDistance = GameObject.Transform.Position - _createPos;
                // Straight-line distance from the start position; e.g. range 50 and a shell 50.1
                // units away destroys it, even if a homing path made it travel farther.
                if (vector.length(NowDistance) >= FiringRange)
                {
                    GameObject.destroy(GameObject);
                }
            }
            else
            {
                _calcLifeTime += Application.ElapsedSecond;
                if (_calcLifeTime >= LifeTime)
                {
                    GameObject.destroy(GameObject);
                }
            }
            return;
        }
    }
}
