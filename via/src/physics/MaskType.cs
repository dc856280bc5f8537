/*
 * Mask kinds: AND 0, NAND 1, Default 2, Max 3.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum MaskType : int {
        AND = 0,
        NAND,
        Default,
        Max,
    }
}
