namespace app.Em8520.Action
{
	/// <summary>
	/// The attack actions begin at 4, after the basic four; each Ready action directly follows the
	/// attack it prepares, so StraightAttackLongReady is 0x0A.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 被ダメアクション</summary>
		Damage,
		/// <summary>0x02: 死亡アクション</summary>
		Dead,
		/// <summary>0x03: 出現アクション</summary>
		Appear,

		/// <summary>0x04: ノックバック攻撃アクション</summary>
		KnockAttack,
		/// <summary>0x05: 噛みつき攻撃アクション</summary>
		BiteAttack,
		/// <summary>0x06: 噛みつき攻撃予備動作アクション</summary>
		BiteAttackReady,
		/// <summary>0x07: 直進攻撃アクション</summary>
		StraightAttack,
		/// <summary>0x08: 直進攻撃予備動作アクション</summary>
		StraightAttackReady,
		/// <summary>0x09: 直進攻撃・長距離アクション</summary>
		StraightAttackLong,
		/// <summary>0x0A: 直進攻撃・長距離・予備動作アクション</summary>
		StraightAttackLongReady,
	}
}
