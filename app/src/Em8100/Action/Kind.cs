namespace app.Em8100.Action
{
    /// <summary>
    /// The action numbers as the goals name them. Some goals use older names: GrabClimb is the
    /// grab onto the ledge (the Grab action, typed by Grab.Type), ClimbUp the climb that follows
    /// (the GrabClimb action), AttackNear the Attack and Splash the SplashAttack.
    /// </summary>
    public static class Kind
    {
        public const int AttackNear = (int)ActionNo.Attack;
        public const int Splash = (int)ActionNo.SplashAttack;
        public const int Descend = (int)ActionNo.Descend;
        public const int GrabClimb = (int)ActionNo.Grab;
        public const int ClimbUp = (int)ActionNo.GrabClimb;
        public const int GrabDescend = (int)ActionNo.GrabDescend;
        public const int GrabTurn = (int)ActionNo.GrabTurn;
    }
}
