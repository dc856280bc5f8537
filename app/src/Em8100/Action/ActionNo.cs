/*
 * Numbers Em8100 actions from zero, so inserting an entry renumbers every later one.
 */
namespace app.Em8100.Action
{
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		IdleGrab,
		Walk,
		TurnWalk,
		Turn,
		Attack,
		SplashAttack,
		Descend,
		Grab,
		GrabClimb,
		GrabDescend,
		GrabTurn,
		Damage,
		Dead
	}
										  
	
}
