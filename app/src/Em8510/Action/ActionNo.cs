namespace app.Em8510.Action
{
	/// <summary>
	/// Appear is 4, after Dead (3).
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 攻撃アクション</summary>
		Attack,
		/// <summary>0x02: 被ダメアクション</summary>
		Damage,
		/// <summary>0x03: 死亡アクション</summary>
		Dead,
		/// <summary>0x04: 出現アクション</summary>
		Appear
	}
}
