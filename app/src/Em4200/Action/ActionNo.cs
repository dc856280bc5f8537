namespace app.Em4200.Action
{
	/// <summary>
	/// Starts at 4, and Warp (0x17) comes after Suspend and Resume, so these three do not share
	/// positions with the other tables.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x04: 噛みつき攻撃</summary>
		MountTry = 4,
		/// <summary>0x05: 掴みからの攻撃行動</summary>
		Grapple,
		/// <summary>0x06: 出現ムービー</summary>
		Appear,
		/// <summary>0x07: 部位喪失</summary>
		LostParts,
		/// <summary>0x08: 炎場ふっとばされ</summary>
		BlownAway,
		/// <summary>0x09: 炎や挙動による足滑り</summary>
		SlipFire,
		/// <summary>0x0A: 酸性地帯の挙動による足滑り</summary>
		SlipAcid,
		/// <summary>0x0B: ゆっくり落下してドンと落ちる</summary>
		Falling,
		/// <summary>0x0C: プレイヤー発見してから攻撃までのフェイント</summary>
		Feint,
		/// <summary>0x0D: 怒り</summary>
		Anger,
		/// <summary>0x0E: 距離を詰めながら威嚇</summary>
		Rush,
		/// <summary>0x0F: 叩きつけ突進</summary>
		Splash,
		/// <summary>0x10: 炎ブレス攻撃</summary>
		Breath,
		/// <summary>0x11: 最初の炎ブレス攻撃</summary>
		BreathFirst,
		/// <summary>0x12: 部位レベル2の時に使う、動作だけではなく攻撃拘束時間がある攻撃モーション</summary>
		BreathForce,
		/// <summary>0x13: チャンスタイムの反応</summary>
		ChanceCounter,
		/// <summary>0x14: 攻撃から移行した待機アクション用：実行条件到達待機</summary>
		Wait,
		/// <summary>0x15: 攻撃アクションの初期所、中断停止フレーム</summary>
		Suspend,
		/// <summary>0x16: 攻撃アクションの後続、初期くんの待機→中断停止フレームで共有</summary>
		Resume,
		/// <summary>0x17: 飛行モーション追加</summary>
		Warp,
	}
}
