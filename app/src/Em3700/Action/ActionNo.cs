namespace app.Em3700.Action
{
	/// <summary>
	/// Appear is 3; appending keeps Idle through Dead at 0 to 2.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 被ダメアクション</summary>
		Damage,
		/// <summary>0x02: 死亡アクション</summary>
		Dead,
		/// <summary>0x03: 生成専用アクション</summary>
		Appear
	}
}
