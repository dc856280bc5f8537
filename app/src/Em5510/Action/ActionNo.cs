namespace app.Em5510.Action
{
	/// <summary>
	/// Generate is 3 here, where the related tables use Appear for that slot.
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
		Generate
	}
}
