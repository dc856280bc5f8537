/*
 * Aspect ratio choices; Fit is zero, so it is the default.
 */
namespace via {
    [via.attribute.NativeType()]
    public enum AspectRatio {
        Fit = 0,
        Uniform4x3 = 1,
        Uniform16x9 = 2,
        Uniform16x10 = 3,
    }
}
