/*
 * An animation type with a scalar UValue and three vec3 points, all stored natively, and no
 * managed logic.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class MotionPathTest : Animation
    {
        public extern float /* via::F32 */ UValue { get; set; }
        public extern vec3 /* via::vec3 */ Pos0 { get; set; }
        public extern vec3 /* via::vec3 */ Pos1 { get; set; }
        public extern vec3 /* via::vec3 */ Pos2 { get; set; }
    }
}
