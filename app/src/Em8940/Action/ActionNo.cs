namespace app.Em8940.Action
{
	/// <summary>
	/// Appear is 3.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x000: 待機アクション</summary>
		Idle,
		/// <summary>0x001: 被ダメアクション</summary>
		Damage,
		/// <summary>0x002: 死亡アクション</summary>
		Dead,
		/// <summary>0x003: 生成専用アクション</summary>
		Appear
	}
}
