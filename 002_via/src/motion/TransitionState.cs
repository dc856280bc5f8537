namespace via.motion
{
    /// <summary>
    /// States count up from None = 0 to End = 4 in declaration order.
    /// </summary>
    [via.attribute.NativeType]
    public enum TransitionState : int
    {
        None = 0,
        Begin,
        Setuped,
        Update,
        End,
    }
}
