/*
 * Names the curve shapes passed to the native runtime by value; some names are aliases that share
 * one value.
 */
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
        INTERPOLATION_EASE_OUT = EaseOut,
        /// <summary>
        /// EaseInOut equals Smooth, so both are 1.
        /// </summary>
        EaseInOut = Smooth,
        Hermite = 4,
        InterpolationCurve_Linear = Linear,
        SLERP = 6,
        SMOOTH_STEP = 7,
    }
}
