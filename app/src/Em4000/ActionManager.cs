namespace app.Em4000
{
    /// <summary>
    /// The action numbers the Em4000 actions register and request under. The goals request 0 for the
    /// idle wait and 3 for moving (its type picking Destination or Wanderer); 1 and 2, which
    /// Em4000.Action.ActionNo leaves free below its first number, are the suspended move and the patrol.
    /// The others are the numbers of Em4000.Action.ActionNo.
    /// </summary>
    public static class ActionManager
    {
        public enum ActionAlias
        {
            Idle = 0,
            SuspendMove = 1,
            Patrol = 2,
            Move = 3,
            BiteTry = app.Em4000.Action.ActionNo.BiteTry,
            NearBiteTry = app.Em4000.Action.ActionNo.NearBiteTry,
            BiteCrawl = app.Em4000.Action.ActionNo.BiteCrawl,
            Grapple = app.Em4000.Action.ActionNo.Grapple,
            Appear = app.Em4000.Action.ActionNo.Appear,
            Dodge = app.Em4000.Action.ActionNo.Dodge,
            Falling = app.Em4000.Action.ActionNo.Falling,
        }
    }
}
