/*
 * Exposes one natively backed integer layer id on a body modifier.
 */
using via.attribute;

namespace via.havok {
    [NativeType]
    public class LayerModifier : PhysicsBodyModifier {
        extern public int LayerId { get; set; }
    }
}
