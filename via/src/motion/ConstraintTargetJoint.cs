/*
 * Declares a native-backed record of a target joint name, an own-joint name and local position and
 * rotation offsets.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class ConstraintTargetJoint {
        public extern string JointName { get; set; }
        public extern string MyJointName { get; set; }
        public extern via.vec3 LocalPositionOffset { get; set; }
        public extern via.Quaternion LocalRotationOffset { get; set; }
    }
}
