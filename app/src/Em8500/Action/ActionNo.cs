namespace app.Em8500.Action
{
	/// <summary>
	/// The Battle1 actions (3 to 5) sit between BiteAttack and Damage, so plain Damage is 6 rather
	/// than following BiteAttack directly.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 移動アクション</summary>
		Move,
		/// <summary>0x02: 胴の噛みつき攻撃アクション</summary>
		BiteAttack,

		/// <summary>0x03: 移動アクション</summary>
		Battle1Move,
		/// <summary>0x04: 胴の噛みつき攻撃アクション</summary>
		Battle1BiteAttack,
		/// <summary>0x05: 被ダメアクション</summary>
		Battle1Damage,

		/// <summary>0x06: 被ダメアクション</summary>
		Damage,
		/// <summary>0x07: 死亡アクション</summary>
		Dead,
		/// <summary>0x08: 生成アクション</summary>
		Appear
	}
}
