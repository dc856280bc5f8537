namespace app.Em5400.Action
{
	/// <summary>
	/// Appear and Generate, and also Grapple and GrappleToAttack, carry the same description but
	/// are distinct values.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 通常待機からの反応アクションの攻撃飛行</summary>
		GroundIdleReaction,
		/// <summary>0x02: 通常攻撃アクション</summary>
		Attack,
		/// <summary>0x03: プレイヤーの方を向くアクション</summary>
		Turn,
		/// <summary>0x04: 移動アクション陸</summary>
		GroundMove,
		/// <summary>0x05: 移動アクション空中</summary>
		FlyMove,
		/// <summary>0x06: 着陸アクション</summary>
		FlyToGround,
		/// <summary>0x07: ホバリング開始</summary>
		GroundToFly,
		/// <summary>0x08: 威嚇発見時・飛行中</summary>
		MenaceHovering,
		/// <summary>0x09: 威嚇発見時・地上</summary>
		MenaceGround,
		/// <summary>0x0A: 被ダメアクション</summary>
		Damage,
		/// <summary>0x0B: 死亡アクション</summary>
		Dead,
		/// <summary>0x0C: 生成専用アクション</summary>
		Appear,
		/// <summary>0x0D: 生成専用アクション</summary>
		Generate,
		/// <summary>0x0E: プレイヤーが捕まえられた時の待機アクション</summary>
		Grapple,
		/// <summary>0x0F: プレイヤーが捕まえられた時の待機アクション</summary>
		GrappleToAttack,
	}
}
