namespace app
{
	/// <summary>
	/// Action numbers the Em3600 goals request by name; those of Em3600.Action.ActionNo, with
	/// EndFourLegRev for the end of the reversed four-leg walk.
	/// </summary>
	public enum Em3600ActionCode
	{
		Damage = Em3600.Action.ActionNo.Damage,
		EndFourLegRev = Em3600.Action.ActionNo.FourLegRevEnd,
		Hide = Em3600.Action.ActionNo.Hide,
		WallAttack = Em3600.Action.ActionNo.WallAttack,
	}
}
