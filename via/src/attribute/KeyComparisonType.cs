/*
 * Enumerates comparison operators from Equal to GreaterEqual, with None as the zero value.
 */
namespace via.attribute
{
    [NativeType()]
    public enum KeyComparisonType : int
    {
        None = 0x0,
        Equal = 0x1,
        NotEqual = 0x2,
        Less = 0x3,
        LessEqual = 0x4,
        Greater = 0x5,
        GreaterEqual = 0x6
    }
}
