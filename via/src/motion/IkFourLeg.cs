/*
 * Declares the native-backed settings of an IK secondary animation that has two center joints and
 * four foot joints (fore and back, left and right). Each has its own name property, next to leg
 * axis directions, foot heights, a lean angle, limits, ground-contact distances and enable flags.
 * Center adjustment is read and written only through a get and set method pair, not through a
 * property.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class IkFourLeg : SecondaryAnimation {
        /// <summary>
        /// The value passed and returned is this class's nested CenterAdjust, not IkLeg's type of
        /// the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern CenterAdjust getCenterAdjust();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setCenterAdjust(CenterAdjust flag);

        public extern via.motion.ExpressionUpdate UpdateTiming { get; set; }
        public extern string BackCenterJointName { get; set; }
        public extern AxisDirection BackLegDirection { get; set; }
        public extern string ForeCenterJointName { get; set; }
        public extern AxisDirection ForeLegDirection { get; set; }
        public extern string BackLeftFootJointName { get; set; }
        public extern string BackRightFootJointName { get; set; }
        public extern string ForeLeftFootJointName { get; set; }
        public extern string ForeRightFootJointName { get; set; }
        public extern float HealHeight { get; set; }
        public extern float ToeHeight { get; set; }
        public extern via.vec3 LeanAngle { get; set; }
        public extern float LimitTrans { get; set; }
        public extern float LimitAngle { get; set; }
        public extern bool EnabledJointRay { get; set; }
        public extern bool EnabledGroundAdjust { get; set; }
        public extern bool EnabledToeAdjust { get; set; }
        public extern float GroundContactUpDistance { get; set; }
        public extern float GroundContactDownDistance { get; set; }
        public extern float GroundContactRotationAdjustDistance { get; set; }

        /// <summary>
        /// Default numbering gives None = 0 and ThreePoint = 1; IkLeg.CenterAdjust is a separate
        /// type where 1 means ToRoot, so casting between the two changes the meaning.
        /// </summary>
        [via.attribute.NativeType]
        public enum CenterAdjust {
            None,
            ThreePoint,
        }

        [via.attribute.NativeType]
        public enum CenterDistance {
            OriginalLeg,
            LeachLeg,
        }

        /// <summary>
        /// Numbered 0 to 4 in declaration order, so reordering the members changes the value each
        /// name stands for.
        /// </summary>
        [via.attribute.NativeType]
        public enum EffectorCtrl {
            None,
            LocalOffset,
            WorldOffset,
            Local,
            World,
        }
        
        [via.attribute.NativeType]
        public enum EffectorOffsetCtrl {
            None,
            Local,
            World,
        }

        /// <summary>
        /// Heal = 0 and Toe = 1 by default numbering.
        /// </summary>
        [via.attribute.NativeType]
        public enum EffectorTarget {
            Heal,
            Toe,
        }

        [via.attribute.NativeType]
        public enum Lean {
            Center,
            CenterAndHeal,
        }
    }
}
