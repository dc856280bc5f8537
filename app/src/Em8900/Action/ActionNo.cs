/*
 * Numbers Em8900 actions from Idle at zero to Appear at ten.
 */
namespace app.Em8900.Action
{
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		Idle_L,
		Idle_R,
		Idle_Offense,
		MoveForward,
		MoveForward_L,
		MoveForward_R,
		Damage,
		Dead,
		Recover,
		Appear,
	}
}
