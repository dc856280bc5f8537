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
    }
}
