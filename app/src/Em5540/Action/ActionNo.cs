namespace app.Em5540.Action
{
	/// <summary>
	/// Dead is 3; Idle, Attack and Damage take 0 to 2.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 通常待機アクション</summary>
		Idle,
		/// <summary>0x01: 通常動きの攻撃行動</summary>
		Attack,
		/// <summary>0x02: 被ダメアクション</summary>
		Damage,
		/// <summary>0x03: 死亡アクション</summary>
		Dead,
	}
}
