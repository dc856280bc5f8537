namespace app.Em8100
{
    /// <summary>
    /// Motion banks of the Em8100 overlay layers. Arm0 is the bank of the foot-press loops that the
    /// attacks and the splash attack blend in while the body faces right or left (bank 10).
    /// </summary>
    public static class Em8100MotionLayer
    {
        public enum MultiLayer : uint
        {
            Arm0 = 10,
        }
    }

    /// <summary>
    /// Motion numbers of the Em8100 override actions: the foot-press loops of bank Arm0, the same
    /// clips the attacks play for the right (22) and left (21) facing.
    /// </summary>
    public static class Em8100Action
    {
        public static class Override
        {
            public enum _ActionID
            {
                SplashTapL = 21,
                SplashTapR = 22,
            }
        }
    }
}
