/*
 * Gate kinds: Both 0, EnterA 1, EnterB 2.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum GateType : int {
        Both = 0,
        EnterA,
        EnterB,
    }
}
