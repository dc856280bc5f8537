/*
 * Numbers Em8950 actions from Idle_Move at zero through Appear at nine.
 */
namespace app.Em8950.Action
{
	public enum ActionNo
	{
		Idle_Move,
		Idle_Offense,
		MoveForward,
		MoveForward_L,
		MoveForward_R,
		Damage,
		Dead,
		//噛みつき攻撃の初動モーション
		BiteAttack,
		//噛みつき攻撃からの掴みモーション
		BiteAttackGrapple,
		Appear,
	}
}
