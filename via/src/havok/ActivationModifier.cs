/*
 * Exposes one natively backed on/off flag on a body modifier.
 */
using via.attribute;

namespace via.havok {
    [NativeType]
    public class ActivationModifier : PhysicsBodyModifier {
        extern public bool Activate { get; set; }
    }
}
