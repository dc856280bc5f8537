/*
 * Update points 0 to 5 are implicit, and AfterUpdate is set explicitly to 6, continuing the
 * sequence.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum ExpressionUpdate
    {
        MotionBegin,
        MotionEnd,
        ConstraintsBegin,
        ConstraintsEnd,
        Last,
        ByBehavior,
        AfterUpdate = 6,
    }
}
