/*
 * Names the physics shape kinds Aabb = 0 through Triangle = 9, then Invalid = 10 and Max = 11,
 * with aliases sharing existing values.
 */
namespace via.physics
{
    /// <summary>
    /// Aabb is 0. Invalid is 10 and Max is 11.
    /// </summary>
    [via.attribute.NativeType]
    public enum ShapeType : int {
        Aabb = 0,
        Sphere,
        ContinuousSphere,
        Capsule,
        ContinuousCapsule,
        Box,
        Mesh,
        StaticCompound,
        Area,
        Triangle,
        Invalid,
        Max,
        /// <summary>
        /// Aliases add no new values, so SPHERE and Sphere both equal 1.
        /// </summary>
        SPHERE = Sphere,
        CAPSULE = Capsule,
        SphereContinuous = ContinuousSphere,
        CapsuleContinuous = ContinuousCapsule,
        BOX = Box,
        AREA = Area,
    }
}
