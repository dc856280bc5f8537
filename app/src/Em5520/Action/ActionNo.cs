namespace app.Em5520.Action
{
	/// <summary>
	/// Suspend is 0x07 here, unlike the enemies whose Suspend follows their attacks with larger
	/// numbers.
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
		/// <summary>0x06: 消滅アクション</summary>
		Leave,
		/// <summary>0x07: 攻撃アクションの中断場所用</summary>
		Suspend,
	}
}
