namespace via.motion
{
    [via.attribute.NativeType]
    public enum InterpolationCurve
    {
        /// <summary>
        /// Ordinals from 0, where Linear is 0.
        /// </summary>
        Linear,
        Smooth,
        EaseIn,
        EaseOut,
        INTERPOLATION_LINEAR = Linear,
        INTERPOLATION_EASE_OUT = EaseOut,
        EaseInOut = Smooth,
    }
}
