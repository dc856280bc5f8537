namespace app.Em5552.Action
{
	/// <summary>
	/// Same four values, 0 to 3, as the Em5540 action table.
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
