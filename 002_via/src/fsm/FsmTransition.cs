namespace via.fsm
{
    [via.attribute.NativeType]
    public enum RestartType
    {
        ExecuteOn = 0,
        ExecuteOff,
        UseResource,
        Ignore,
    }

    [via.attribute.NativeType]
    public enum TransitionAttribute
    {
        None = 0,
        Warp,
        /// <summary>
        /// 32 is the number of attribute bits, the width of a 32-bit word.
        /// </summary>
        TransitionAttributeBitNum = 32
    }
}
