namespace app.Em5570.Action
{
	/// <summary>
	/// Appear is 5 here, after Dead (4).
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 移動アクション</summary>
		Move,
		/// <summary>0x02: 攻撃アクション</summary>
		Attack,
		/// <summary>0x03: 被ダメアクション</summary>
		Damage,
		/// <summary>0x04: 死亡アクション</summary>
		Dead,
		/// <summary>0x05: 出現アクション</summary>
		Appear,
	}
}
