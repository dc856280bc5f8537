/*
 * Turns a broken-off enemy part into a free physics object. At start it detaches from its parent
 * and copies the parent's position, rotation and the pose of each listed joint. It then parks
 * under the first Souko-tagged object, if one exists, and pushes its rigid body along the
 * direction given to requestImpulse, scaled by ImpulseScalar and VelocityScalar. requestImpulse
 * has to be called before doStart to have any effect.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    public class EnemyLostPartsController : DoomsBehavior
    {
        [DescriptionAttribute("剛体に対する Impulse の Scalar 値")]
        [DataMemberAttribute()]
        private float ImpulseScalar = 8f;

        [DataMemberAttribute()]
        [DescriptionAttribute("剛体に対する Velocity の Scalar 値")]
        private float VelocityScalar = 1f;

        [DataMemberAttribute()]
        [DescriptionAttribute("コンストレイントするジョイント名")]
        private List<string> jointNames = new List<string>();

        public void adjustParent()
        {
            var parent = Util.getParentObject(GameObject);
            // Without a parent nothing is moved or stored, but doStart still applies the push.
            if (parent == null) return;

            // 取れたパーツは親を持たないようにリアタッチ、位置を補正
            Util.disconnectParent(GameObject);
            GameObject.Transform.Position = parent.Transform.Position;
            GameObject.Transform.Rotation = parent.Transform.Rotation;

            jointNames.ForEach(jn =>
            {
                var referenceJoint = parent.Transform.getJointByName(jn);
                var adjustJoint = GameObject.Transform.getJointByName(jn);
                // Joints missing on either skeleton are skipped, so a name only one side has is
                // harmless.
                if (adjustJoint != null && referenceJoint != null)
                {
                    adjustJoint.Position = referenceJoint.Position;
                    adjustJoint.Rotation = referenceJoint.Rotation;
                }
            });

            // 倉庫プレハブが存在しているときは親子付けして保管しておく
            List<GameObject> list = ObjectManager.findObjectListWithTag("Souko");
            if (list.Count > 0)
            {
                GameObject souko = list[0];
                if (souko != null) Util.connectParent(souko, GameObject, false);
            }
        }

        /// <summary>
        /// Stays the zero vector unless requestImpulse is called, which makes both the impulse and
        /// the velocity zero.
        /// </summary>
        private vec3 impulseDirection = new vec3();

        public void requestImpulse(vec3 direction)
        {
            impulseDirection = direction;
        }

        protected override void doStart()
        {
            base.doStart();

            adjustParent();

            var rigidbody = GameObject.getComponent<Havok.RigidBodyDynamics>();
            if (rigidbody != null)
            {
                rigidbody.IsResetJoint = false;
                rigidbody.initTransform();
                // With direction (0,1,0) and the defaults, the impulse is (0,8,0) and the velocity
                // is (0,1,0).
                rigidbody.setImpulse(impulseDirection * ImpulseScalar, default(vec3));
                rigidbody.setVelocity(impulseDirection * VelocityScalar);
                // The part is only drawn and updated when it has a rigid body.
                GameObject.DrawSelf = true;
                GameObject.UpdateSelf = true;
            }

            isInitialized = false;
        }

        bool isInitialized = false;
        public override void update()
        {
            base.update();
            if (isInitialized == false)
            {
                isInitialized = true;
            }
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
        }

    }
}
