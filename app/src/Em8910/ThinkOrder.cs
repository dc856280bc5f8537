/*
 * Lists Em8910 think orders, from None at zero through BattleEndPierceAttack at six.
 */
namespace app.Em8910
{
	public enum ThinkOrder
	{
		/// <summary>0x000: なし</summary>
		None,
		CleaveAttack,
		PierceAttack,
		PoundingAttack,
		ForceDead,
		ForceAttackEnd,
		BattleEndPierceAttack,
	}
}
