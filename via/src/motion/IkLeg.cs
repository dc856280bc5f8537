/*
 * Declares the native-backed settings of a two-foot IK secondary animation: center and foot joint
 * names, separate constraint joint names and game object references per foot, heights, lean,
 * center offset, ground contact and per-foot target position and rotation. Center adjustment and
 * effector target are reached only through get and set method pairs. Feet can also be addressed by
 * a uint foot number through four accessor methods. How each target value is applied is picked by
 * a control enum: the five-member EffectorCtrl for center position, foot position and foot
 * rotation, and the three-member EffectorOffsetCtrl for lean.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class IkLeg : SecondaryAnimation {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern CenterAdjust getCenterAdjust();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern EffectorTarget getEffectorTarget();
        /// <summary>
        /// foot_no is the key shared by getFootPos, getFootRot, setFootPos and setFootRot. It has
        /// the same uint type as the read-only LeftFootNo and RightFootNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.vec3 getFootPos(uint foot_no);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern via.Quaternion getFootRot(uint foot_no);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setCenterAdjust(CenterAdjust flag);
        /// <summary>
        /// Takes this class's nested EffectorTarget, where Heal = 0 and Toe = 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setEffectorTarget(EffectorTarget eff);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setFootPos(uint foot_no, via.vec3 pos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setFootRot(uint foot_no, via.Quaternion rot);

        public extern string CenterJointName { get; set; }
        public extern string LeftFootJointName { get; set; }
        public extern string RightFootJointName { get; set; }
        public extern string ConstraintsLeftFootJointName { get; set; }
        public extern string ConstraintsRightFootJointName { get; set; }
        public extern via.GameObjectRef LeftFootGameObjectRef { get; set; }
        public extern via.GameObjectRef RightFootGameObjectRef { get; set; }
        public extern float HealHeight { get; set; }
        public extern float ToeHeight { get; set; }
        public extern Lean LeanMode { get; set; }
        /// <summary>
        /// Lean is steered by EffectorOffsetCtrl (None, Local, World), which has no
        /// offset-versus-absolute split, unlike EffectorCtrl below.
        /// </summary>
        public extern EffectorOffsetCtrl LeanCtrl { get; set; }
        public extern via.vec3 LeanAngle { get; set; }
        public extern EffectorCtrl CenterPositionCtrl { get; set; }
        public extern via.vec3 CenterOffset { get; set; }
        public extern bool EnabledGroundAdjust { get; set; }
        public extern float GroundContactUpDistance { get; set; }
        public extern float GroundContactDownDistance { get; set; }
        public extern float GroundContactRotationAdjustDistance { get; set; }
        /// <summary>
        /// Position and rotation each take their own EffectorCtrl, so the two can be set
        /// independently of each other.
        /// </summary>
        public extern EffectorCtrl FootPositionCtrl { get; set; }
        public extern via.vec3 LeftFootPos { get; set; }
        public extern via.vec3 RightFootPos { get; set; }
        public extern EffectorCtrl FootRotationCtrl { get; set; }
        public extern via.Quaternion LeftFootRot { get; set; }
        public extern via.Quaternion RightFootRot { get; set; }
        /// <summary>
        /// Both foot numbers are get-only and can't be assigned from script.
        /// </summary>
        public extern uint LeftFootNo { get; }
        public extern uint RightFootNo { get; }
        public extern float AdjustFootDumping { get; set; }

        /// <summary>
        /// None = 0, ToRoot = 1 and Center = 2: the same name as IkFourLeg.CenterAdjust but a
        /// distinct type with a third member.
        /// </summary>
        [via.attribute.NativeType]
        public enum CenterAdjust {
            None,
            ToRoot,
            Center,
        }

        [via.attribute.NativeType]
        public enum CenterDistance {
            OriginalLeg,
            LeachLeg,
        }

        /// <summary>
        /// Numbered 0 to 4 in order: None, LocalOffset, WorldOffset, Local, World.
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
