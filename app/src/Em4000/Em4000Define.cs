namespace app.Em4000Define.Action
{
    /// <summary>
    /// The ids the Em4000 actions register under: the numbers of Em4000.Action.ActionNo.
    /// </summary>
    public enum ActionID
    {
        Strike = app.Em4000.Action.ActionNo.Strike,
        StrikeUpper = app.Em4000.Action.ActionNo.StrikeUpper,
        StrikeToGuard = app.Em4000.Action.ActionNo.StrikeToGuard,
        SlashPursuit = app.Em4000.Action.ActionNo.SlashPursuit,
        SlashTry = app.Em4000.Action.ActionNo.SlashTry,
        DamageToStrike = app.Em4000.Action.ActionNo.DamageToStrike,
        DamageToMove = app.Em4000.Action.ActionNo.DamageToMove,
        Thrust = app.Em4000.Action.ActionNo.Thrust,
        Mouth = app.Em4000.Action.ActionNo.Mouth,
        Notice = app.Em4000.Action.ActionNo.Notice,
        Suspend = app.Em4000.Action.ActionNo.Suspend,
        Resume = app.Em4000.Action.ActionNo.Resume,
    }

    /// <summary>
    /// Action categories as EnemyCommandActionBase reads them to pick the cancel rule: a stun is a
    /// damage reaction.
    /// </summary>
    public enum ActionCategoryType
    {
        Neutral = EnemyActionCategory.General,
        Attack = EnemyActionCategory.Attack,
        Stun = EnemyActionCategory.Damage,
    }
}
