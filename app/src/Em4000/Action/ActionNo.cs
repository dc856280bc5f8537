namespace app.Em4000.Action
{
	/// <summary>
	/// Numbering starts at 4, so 0 to 3 are left free; each later member is one above the previous,
	/// ending with Resume at 0x1F.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x04: 噛み付き突進</summary>
		BiteTry = 4,
		/// <summary>0x05: 噛み付き突進・近中距離</summary>
		NearBiteTry,
		/// <summary>0x06: タロンストライク（突進攻撃1種）</summary>
		Strike,
		/// <summary>0x07: タロンストライク（突進攻撃2種）振り下ろし</summary>
		StrikeUpper,
		/// <summary>0x08: タロンストライク（突進攻撃1種）からのガード行動</summary>
		StrikeToGuard,
		/// <summary>0x09: 首斬り（魔神剣コンボ）</summary>
		SlashPursuit,
		/// <summary>0x0A: 首斬り試行（魔神剣コンボ）</summary>
		SlashTry,
		/// <summary>0x0B: 天井直噛み付き</summary>
		BiteCrawl,
		/// <summary>0x0C: ガード中被弾からのタロンストライク</summary>
		DamageToStrike,
		/// <summary>0x0D: ガード中被弾からの移動</summary>
		DamageToMove,
		/// <summary>0x0E: 尻尾突き刺しツバメスイング</summary>
		Thrust,
		/// <summary>0x0F: 口攻撃（定位置からの溜め攻撃）</summary>
		Mouth,
		/// <summary>0x10: プレイヤー掴み攻撃</summary>
		Grapple,
		/// <summary>0x11: 生成専用アクション</summary>
		Appear,
		/// <summary>0x12: 部位破壊落下ダウン</summary>
		LostParts,
		/// <summary>0x13: 炎場ぶっ飛ばされダウン</summary>
		BlownAway,
		/// <summary>0x14: チャンスタイムの反応</summary>
		ChanceCounter,
		/// <summary>0x15: 炎や挙動による足滑り</summary>
		SlipFire,
		/// <summary>0x16: 酸性地帯の挙動による足滑り</summary>
		SlipAcid,
		/// <summary>0x17: SpectreModeでのみ使用する仮攻撃行動（固着後攻撃待ち）</summary>
		ExtraWait,
		/// <summary>0x18: 緊急回避行動・ビット炎対策</summary>
		Dodge,
		/// <summary>0x19: プレイヤー発見</summary>
		Notice,
		/// <summary>0x1A: 擬態？</summary>
		Mimicry,
		/// <summary>0x1B: ゆっくり落下してドンと落ちる</summary>
		Falling,
		/// <summary>0x1C: 威嚇・鳴き</summary>
		Threat,
		/// <summary>0x1D: 追加された飛行モーションアクション</summary>
		Warp,
		/// <summary>0x1E: 攻撃アクションの初期所、中断停止フレーム</summary>
		Suspend,
		/// <summary>0x1F: 攻撃アクションの後続、初期くんの待機→中断停止フレームで共有</summary>
		Resume,
	}
}
