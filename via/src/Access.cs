/*
 * Two access levels; Private is zero, so it is the default.
 */
namespace via {
    [via.attribute.NativeType()]
    public enum Access {
        Private = 0,
        Public = 1,
    }
}
