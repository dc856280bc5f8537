/*
 * Exposes a native render entity drawn as a simple shape. The shape is read and changed through
 * getShapeType and setShapeType, and its surface look comes from a colour plus metallic,
 * roughness, subsurface and translucency scalars.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class Primitive : RenderEntity {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Primitive.ShapeType getShapeType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShapeType(Primitive.ShapeType RenderEntity);

        public extern Color Color { get; set; }
        public extern float Metallic { get; set; }
        public extern float Roughness { get; set; }
        public extern float SubSurface { get; set; }
        public extern float Translucency { get; set; }

        [NativeType]
        public enum ShapeType : int
        {
            Sphere = 0,
            Tetrahedron = 1,
            Cube = 2,
            Cone = 3,
            Cylinder = 4,
            /// <summary>
            /// Max sits one past the last shape, Cylinder, and its value equals the number of
            /// shapes before it, five.
            /// </summary>
            Max = 5,
        }
    }
}
