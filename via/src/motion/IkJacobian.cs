/*
 * Exposes a native Jacobian IK solver. It holds indexed effectors and links, with each link
 * reaching its parent through Parent, along with solver gains, iteration count and momentum modes.
 * Effectors and links are stored by count and index through extern get and set pairs with no
 * managed list wrapper. The caller therefore sizes the arrays with setEffectorCount or
 * setLinkCount and fills them with setEffector or setLink. The read-only SupportPolygon's setup
 * method takes two of these links.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class IkJacobian
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void _update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern vec3 getCenterOfMass(int /*via::uint*/ no);

        /// <summary>
        /// There is no managed bounds check here. The index is handed straight to the runtime
        /// against whatever count was last set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Effector getEffector(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getEffectorCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Link getLink(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern int /* via::uint */ getLinkCount();

        /// <summary>
        /// Use this after setEffectorCount has made room for index; the same pairing holds for
        /// setLink and setLinkCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setEffector(int index, Effector effector);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setEffectorCount(int /*via::uint*/ size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLink(int index, Link link);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setLinkCount(int /*via::uint*/ size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setup();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        /// <summary>対象となるオブジェクト</summary>
        public extern GameObject GameObject { get; set; }

        /// <summary>制限領域</summary>
        public extern SupportPolygon SupportPolygon { get; }

        /// <summary>運動量 (構築時)</summary>
        public extern MomentumModeType NewMomentumMode { get; set; }

        /// <summary>運動量</summary>
        public extern MomentumModeType MomentumMode { get; set; }

        /// <summary>目標重心位置</summary>
        public extern vec3 /* via::vec3 */ TargetCenterOfMass { get; set; }

        /// <summary>重心位置補正</summary>
        public extern vec3 /* via::vec3 */ OffsetCenterOfMass { get; set; }

        /// <summary>反復回数</summary>
        public extern int /* via::uint */ Iteration { get; set; }

        /// <summary>ジャコビアンの誤差補正。大きくすると振動する</summary>
        public extern int /* via::uint */ DerivationCulling { get; set; }

        /// <summary>ラムダ</summary>
        public extern float /* via::F32 */ Lambda { get; set; }

        /// <summary>目標位置への力係数</summary>
        public extern float /* via::F32 */ GainDiffVelocityPos { get; set; }

        /// <summary>目標回転への力係数</summary>
        public extern float /* via::F32 */ GainDiffVelocityRot { get; set; }

        /// <summary>参照位置・回転への力係数</summary>
        public extern float /* via::F32 */ GainDiffReference { get; set; }

        /// <summary>運動量への力係数</summary>
        public extern float /* via::F32 */ GainDiffMomentum { get; set; }

        /// <summary>ルートノードへの影響度</summary>
        public extern float /* via::F32 */ RatioRoot { get; set; }

        /// <summary>演算ログを出力するか</summary>
        public extern bool /* via::bit */ IsLog { get; set; }

        /// <summary>ジョイントに値を書き戻さないか</summary>
        public extern bool /* via::bit */ IsSkipWriteBack { get; set; }

        /// <summary>
        /// リンク
        ///
        /// IkJacobian -> Effector -> Link -> Link -> Link -> Link.Parent
        /// </summary>
        [NativeType]
        public class Link
        {
            /// <summary>ジャコビアンの変位行列の演算</summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern mat4 calcDmat(int no);

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern vec3 calcLocalYawPitchRoll();

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern vec3 calcReferenceYawPitchRoll();

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clearCacheDmat();

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clearCacheLocalYawPitchRoll();

            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void clearCacheReferenceYawPitchRoll();

            /// <summary>親のリンク</summary>
            public extern Link Parent { get; }

            /// <summary>ワールド行列</summary>
            public extern mat4 /* via::mat4 */ WorldMat { get; }

            /// <summary>主にアニメーションの行列</summary>
            public extern mat4 /* via::mat4 */ AnimationMat { get; }

            /// <summary>ジョイント名やボーン名</summary>
            public extern string JointName { get; set; }

            /// <summary>可動軸</summary>
            public extern uint /* via::Bitset<via::uint> */ Axis { get; set; }

            /// <summary>角度制限を使用するか</summary>
            public extern bool /* via::bit */ IsLimitAngle { get; set; }

            /// <summary>角度制限最小値</summary>
            public extern float /* via::F32 */ AngleMin { get; set; }

            /// <summary>角度制限最大値</summary>
            public extern float /* via::F32 */ AngleMax { get; set; }

            /// <summary>質量</summary>
            public extern float /* via::F32 */ Mass { get; set; }

            /// <summary>可動軸の種類</summary>
            [NativeType]
            public enum AxisType : int
            {
                /// <summary>
                /// The values are distinct single bits, so Link.Axis can hold several at once. For
                /// example, X | Z = 5 sets both the X and Z bits, and all three bits together give
                /// 7.
                /// </summary>
                X = 1,

                Y = 2,

                Z = 4,
            }
        }

        /// <summary>
        /// エフェクタ
        ///
        /// IkJacobian -> Effector -> Link -> Link -> Link -> Link.Parent
        /// </summary>
        [NativeType]
        public class Effector
        {
            /// <summary>ジョイント名やボーン名</summary>
            public extern string JointName { get; set; }

            /// <summary>到達位置</summary>
            public extern GameObject GameObject { get; set; }

            /// <summary>属性</summary>
            public extern uint /* via::Bitset<via::ik::Jacobian::Effector::AttributeType> */ Attribute { get; set; }

            /// <summary>エフェクタの属性</summary>
            [NativeType]
            public enum AttributeType : int
            {
                /// <summary>
                /// The values are single bits combined into Effector.Attribute. For example,
                /// Position | Rotation = 3, and all four flags together give 15.
                /// </summary>
                Position = 1,

                Rotation = 2,

                Animation = 4,

                TargetObj = 8,
            }
        }

        /// <summary>運動量</summary>
        [NativeType]
        public enum MomentumModeType : int
        {
            /// <summary>
            /// The values are sequential (0 to 3) rather than single bits, so each value names one
            /// mode. MomentumMode and NewMomentumMode both take this type.
            /// </summary>
            Zero = 0,

            Animation = 1,

            TargetPos = 2,
            BackwardDifference = 3,
        }
    }
}
