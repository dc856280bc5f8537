namespace app
{
    /// <summary>
    /// The motion bank id under which facial motions are registered on a character's Motion.
    /// Other receivers (SecondaryMotionReceiver) place their banks at fixed offsets past it, so
    /// the ids never collide.
    /// </summary>
    public static class FacialMotionBankContainer
    {
        public static readonly uint FacialMotionBankID = 1000;
    }
}
