/*
 * Operations 1 to 5, with no zero member. Num 6 is one past Max.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum BlendOp : int
    {
        Add = 1,
        Subtract = 2,
        RevSubtract = 3,
        Min = 4,
        Max = 5,
        Num = 6,
    }
}
