/*
 * Names the interpolation modes sent to the native runtime by value: implicit values 0 to 7, then
 * explicit values 8 to 26.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum InterpolationMode
    {
        /// <summary>
        /// None is 0 and means no interpolation.
        /// </summary>
        None,
        FrontFade,
        CrossFade,
        SyncCrossFade,
        Linear,
        Interpolate,
        MBH_EASE,
        BothBlend,
        BLEND = 8,
        BeginAccelEndDecel = 9,
        Bezier23 = 10,
        Curve = 11,
        EaseInOut = 12,
        FrameFrame = 13,
        FrameMatch = 14,
        FrameZero = 15,
        FrozenFade = 16,
        FrozenPose = 17,
        LERP = 18,
        /// <summary>
        /// LINEAR aliases Linear, so both are 4; motion and Motion differ only by case yet hold
        /// different values, 26 and 19.
        /// </summary>
        LINEAR = Linear,
        Motion = 19,
        Parallel = 20,
        SPHERICAL_INTERPOLATION = 21,
        SRT = 22,
        Spherical = 23,
        Standard = 24,
        WORLD = 25,
        motion = 26,
    }
}
