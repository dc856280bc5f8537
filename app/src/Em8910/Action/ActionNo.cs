/*
 * Numbers Em8910 actions from zero, with attack actions running from AttackReadyStart at eight to
 * AttackPoundingEnd at seventeen.
 */
namespace app.Em8910.Action
{
	public enum ActionNo
	{
		Idle,
		Idle_L,
		Idle_R,
		MoveForward,
		MoveForward_L,
		MoveForward_R,
		Dead,
		Recover,
		AttackReadyStart,
		AttackReadyLoop,
		AttackReadyEnd,
		AttackCleave,
		AttackPierce,
		AttackReadyDamage,
		AttackBattleEnd,
		AttackPoundingStart,
		AttackPoundingLoop,
		AttackPoundingEnd,
	}
}
