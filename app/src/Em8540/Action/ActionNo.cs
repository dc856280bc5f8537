namespace app.Em8540.Action
{
	/// <summary>
	/// Dead is 2.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 被ダメアクション</summary>
		Damage,
		/// <summary>0x02: 死亡アクション</summary>
		Dead,
	}
}
