/*
 * Joint codes counting up from Root at 0. The body joints run from Root to RightToe at 28. Three
 * entries per finger follow, the left hand at 29 to 43 and the right at 44 to 58. Count closes the
 * list.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum JointType : int
    {
        Root = 0,
        Hips,
        Spine,
        Spine1,
        Spine2,
        Spine3,
        Neck0,
        Neck1,
        Neck2,
        Neck3,
        Head,
        LeftEye,
        RightEye,
        LeftCollar,
        LeftUpperArm,
        LeftRightArm,
        LeftHand,
        RightCollar,
        RightUpperArm,
        RightRightArm,
        RightHand,
        LeftUpperLeg,
        LeftLowerLeg,
        LeftFoot,
        LeftToe,
        RightUpperLeg,
        RightLowerLeg,
        RightFoot,
        RightToe,
        /// <summary>
        /// Each finger has entries 0 to 2, in thumb, index, middle, ring and little order on both
        /// hands. A right-hand finger joint is therefore its left-hand counterpart plus 15; for
        /// example, LeftThumb0 is 29 and RightThumb0 is 44.
        /// </summary>
        LeftThumb0,
        LeftThumb1,
        LeftThumb2,
        LeftIndex0,
        LeftIndex1,
        LeftIndex2,
        LeftMiddle0,
        LeftMiddle1,
        LeftMiddle2,
        LeftRing0,
        LeftRing1,
        LeftRing2,
        LeftLittle0,
        LeftLittle1,
        LeftLittle2,
        RightThumb0,
        RightThumb1,
        RightThumb2,
        RightIndex0,
        RightIndex1,
        RightIndex2,
        RightMiddle0,
        RightMiddle1,
        RightMiddle2,
        RightRing0,
        RightRing1,
        RightRing2,
        RightLittle0,
        RightLittle1,
        RightLittle2,
        /// <summary>
        /// Count is 59, one past RightLittle2 at 58, so it equals the number of joint entries only
        /// while new joints are added before it.
        /// </summary>
        Count,
    }
}
