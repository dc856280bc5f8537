namespace app.Em4100.Action
{
	/// <summary>
	/// Starts at 4 like the other table, but the same names sit at other numbers here, such as
	/// Grapple at 0x17 and Appear at 0x18, so values must not be shared across types.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x04: ターゲットへ攻撃する行動</summary>
		Attack = 4,
		/// <summary>0x05: タロンストライク（攻撃1種）</summary>
		StrikeScratch,
		/// <summary>0x06: タロンストライク（攻撃2種）突進突き刺し</summary>
		StrikeDash,
		/// <summary>0x07: タロンストライク（攻撃3種）跳び下がりから回転</summary>
		StrikeJump,
		/// <summary>0x08: タロンストライク（攻撃3種）跳び下がりから回転</summary>
		StrikeLongJump,
		/// <summary>0x09: タロンストライク（攻撃3種）海老反り回転尻尾振り回し</summary>
		StrikeBackblow,
		/// <summary>0x0A: タロンストライクからのガード行動</summary>
		StrikeToGuard,
		/// <summary>0x0B: 柱に張り付いて尻尾で薙ぐ攻撃（試験実装）</summary>
		WallAttack,
		/// <summary>0x0C: ゆっくり後方移動（先行柱ありだと特別な移動になる）</summary>
		Backstep,
		/// <summary>0x0D: チャンスタイムの反応アクション</summary>
		ChanceCounter,
		/// <summary>0x0E: 部位解体時の落下攻撃ふっとばされ</summary>
		BlownAway,
		/// <summary>0x0F: 炎や挙動による足滑り</summary>
		SlipFire,
		/// <summary>0x10: 酸性地帯の挙動による足滑り</summary>
		SlipAcid,
		/// <summary>0x11: プレイヤー発見離れた位置からの威嚇</summary>
		Notice,
		/// <summary>0x12: プレイヤー発見近距離での威嚇</summary>
		Threat,
		/// <summary>0x13: ビット火炎攻撃対策の緊急回避行動</summary>
		Dodge,
		/// <summary>0x14: 釘消滅してキレる</summary>
		Anger,
		/// <summary>0x15: 柱を登ったり降りたりする特別な移動</summary>
		Climb,
		/// <summary>0x16: スパテラが天井付近を予定外の移動で通過した時の反応に使用する</summary>
		AroundFlewover,
		/// <summary>0x17: 赤ん坊を捕獲する攻撃</summary>
		Grapple,
		/// <summary>0x18: 生成アニメーション</summary>
		Appear,
		/// <summary>0x19: ゆっくり落下してドンと落ちる</summary>
		Falling,
		/// <summary>0x1A: 攻撃アクションの初期所、中断停止フレーム</summary>
		Suspend,
		/// <summary>0x1B: 攻撃アクションの後続、初期くんの待機→中断停止フレームで共有</summary>
		Resume,
	}
}
