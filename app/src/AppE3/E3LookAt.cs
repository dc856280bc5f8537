/*
 * Turns a character's neck and head, and optionally the eye joints of a separate head object,
 * toward a target on each late update. start caches the two referenced objects once. lateUpdate
 * takes the aim point from a named joint on the target, or from the target's own position, plus an
 * offset. resolve then blends each joint's local rotation toward facing that point.
 */
using via;
using via.attribute;

namespace AppE3
{
    public class E3LookAt : Behavior
    {
        private uint[] JointNameHash = new uint[] { str.makeHash("Neck"), str.makeHash("Head") };

        public GameObjectRef Head;

        public GameObjectRef Target;

        private uint[] EyeNameHash = new uint[] 
        { 
            str.makeHash("jointEyeRight"), 
            str.makeHash("jointEyeLeft") 
        };

        private GameObject HeadLocal;
        private GameObject TargetLocal;
        
        [SliderAttribute(0, 1)]
        [DescriptionAttribute("IK全てのブレンド率")]
        public float BlendRate = 1.0f;
        public vec3 TargetOffset;

        /// <summary>
        /// 目標にするジョイント名。空または見つからない場合はTargetの位置を使う
        /// </summary>
        public string TargetJoint = "Neck";

        public override void start()
        {
            // References are resolved only here, so a target assigned after start is not picked
            // up.
            HeadLocal = Head.Target;
            TargetLocal = Target.Target;
        }

        public override void lateUpdate()
        {
            if (TargetLocal != null)
            {
                Joint TargetJointComponent = null;
                // TargetJointを取得する
                if (!string.IsNullOrEmpty(this.TargetJoint))
                {
                    TargetJointComponent = TargetLocal.Transform.getJointByName(this.TargetJoint);

                }
                // 目標位置をJoint基準に設定する
                vec3 targetPos;
                // A failed joint lookup falls back to the target object's position, so a mistyped
                // TargetJoint still aims at the object itself.
                if (TargetJointComponent != null)
                {
                    targetPos = TargetJointComponent.Position + TargetOffset;
                }
                else
                {
                    targetPos = TargetLocal.Transform.Position + TargetOffset;
                }

                // 首ジョイント
                resolve(GameObject.Transform.getJointByHash(JointNameHash[0]), targetPos, 0.5f);
                // 頭ジョイント
                resolve(GameObject.Transform.getJointByHash(JointNameHash[1]), targetPos, 1.0f);

                // 目ジョイント
                if (HeadLocal != null)
                {
                    resolve(HeadLocal.Transform.getJointByHash(EyeNameHash[0]), targetPos, 1.0f);      //Eye_Right
                    resolve(HeadLocal.Transform.getJointByHash(EyeNameHash[1]), targetPos, 1.0f);      //Eye_Left
                }
            }
        }

        /// <summary>
        /// Builds a world frame whose Z axis points from the joint to the target. Its X is
        /// cross(the joint's current Y row, dir), and Y completes the frame. The frame is turned
        /// into a rotation relative to the parent's world rotation. The local rotation is then
        /// slerped toward it by BlendRate times rate; e.g. BlendRate 1 and rate 0.5 moves the neck
        /// half of the remaining way on that frame.
        /// </summary>
        private void resolve(Joint joint, vec3 targetPos, float rate)
        {
            var worldMat = joint.WorldMatrix;

            var dir = vector.normalize(targetPos - new vec3(worldMat.m3));
            var vecNeckUp = vector.normalize(vector.cross(new vec3(worldMat.m1), dir));
            var calcDir = vector.cross(dir, vecNeckUp);
            var dstWorldMat = new mat4(new vec4(vecNeckUp, 0.0f), new vec4(calcDir, 0.0f), new vec4(dir, 0.0f), worldMat.m3);
            var parentWorldMat = joint.Parent.Rotation;
            var localMat = quaternion.makeRotationMatrix(dstWorldMat) * quaternion.conjugate(parentWorldMat);
            joint.LocalRotation = quaternion.slerp(joint.LocalRotation, localMat, BlendRate * rate);
        }
    }
}
