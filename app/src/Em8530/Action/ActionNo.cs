namespace app.Em8530.Action
{
	/// <summary>
	/// Appear is 3.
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
	}
}
