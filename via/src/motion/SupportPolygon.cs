/*
 * Represents a native support region that is set up from two IkJacobian links, one passed as each
 * foot. It offers a vertex query, a point-inside test, a native update, and a read-only center.
 * SupportMode selects which feet take part.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class SupportPolygon
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern vec3 getVertex(int no);

        /// <summary>
        /// The point is passed by ref, so callers must supply a variable, and the vec3 is not
        /// copied for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool /* via::bit */ isIn(ref vec3 point);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setup(IkJacobian.Link jointFootL, IkJacobian.Link jointFootR);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        /// <summary>ポリゴン使用タイプ</summary>
        public extern SupportModeType SupportMode { get; set; }

        /// <summary>中心座標</summary>
        public extern vec3 /* via::vec3 */ Center { get; }

        /// <summary>SupportPolygon.SupportModeType ポリゴン使用タイプ</summary>
        [NativeType]
        public enum SupportModeType : int
        {
            None = 0,

            FootL = 1,

            FootR = 2,

            /// <summary>
            /// FootLR's value, 3, equals FootL | FootR.
            /// </summary>
            FootLR = 3,
        }
    }
}
