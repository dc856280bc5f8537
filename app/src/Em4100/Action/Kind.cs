namespace app.Em4100.Action
{
    /// <summary>
    /// Action numbers as the command action controller reports them (currentActionNo): the
    /// Em4100 actions of ActionNo, and the shared enemy damage action.
    /// </summary>
    public static class Kind
    {
        /// <summary>EnemyDamageAction's number.</summary>
        public const int Damage = 1;
        public const int WallAttack = (int)ActionNo.WallAttack;
        public const int ChanceCounter = (int)ActionNo.ChanceCounter;
        public const int SlipAcid = (int)ActionNo.SlipAcid;
        public const int Anger = (int)ActionNo.Anger;
        public const int Climb = (int)ActionNo.Climb;
        public const int Grapple = (int)ActionNo.Grapple;
        public const int Falling = (int)ActionNo.Falling;
        public const int Suspend = (int)ActionNo.Suspend;
        public const int Resume = (int)ActionNo.Resume;
        public const int BlownAway = (int)ActionNo.BlownAway;
    }
}
