/*
 * Declares a native-backed constraint whose extern properties name a game object, a target joint
 * and its own joint, plus local position and rotation offsets.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class ConstraintParent : Constraint {
        public extern string GameObjectName { get; set; }
        public extern string JointName { get; set; }
        public extern string MyJointName { get; set; }
        public extern via.vec3 LocalPositionOffset { get; set; }
        public extern via.Quaternion LocalRotationOffset { get; set; }
    }
}
