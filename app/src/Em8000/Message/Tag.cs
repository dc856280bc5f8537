namespace app.Em8000.Message
{
	/// <summary>
	/// The hundreds digit marks the group: 100s Appear, 200s Generate, 300s Move, 400s
	/// CoreRecovery, 500s Lost, 800s AttackScissors, 900s AttackHit, 1000 AttackMiss, 1100
	/// AttackGuard and 1400 Dead. Members without a value count up within a block, so Generate_C_1
	/// is 203.
	/// </summary>
	public enum Tag
	{
		/// <summary>0x000: なし</summary>
		None,
		/// <summary>0x064: 開始時演出終了</summary>
		Appear_A_0 = 100,
		/// <summary>0x0C8: プレイヤー見つけた攻撃 →173行</summary>
		Generate_A_0 = 200,
		/// <summary>0x0C9: 赤ん坊発見 →95行</summary>
		Generate_B_0,
		/// <summary>0x0CA: プレイヤー発見　赤ん坊未発見 →ジャンプ見回し 2行ぐらい</summary>
		Generate_C_0,
		/// <summary>0x0CB: プレイヤー発見　赤ん坊未発見と赤ん坊発見が来たとき →27行？</summary>
		Generate_C_1,
		/// <summary>0x12C: バックステップで警戒 →134行</summary>
		Move_A_0 = 300,
		/// <summary>0x12D: バックステップで赤ん坊を探す →95行</summary>
		Move_A_1,
		/// <summary>0x12E: 後ずさった後に警戒（後ずさりの軸線変更後プレイヤー見失い再発見で出会った場合）</summary>
		Move_A_2,
		/// <summary>0x190: コアリカバリイベント抜いた直後硬直に使用</summary>
		CoreRecovery_A_0 = 400,
		/// <summary>0x191: コアリカバリイベント中のスパテラの硬直に使用</summary>
		CoreRecovery_B_0,
		/// <summary>0x1F4: 指定場所にいられなかった時に見失い▼は〜行</summary>
		Lost_A_0 = 500,
		/// <summary>0x1F5: 捕食場所に動けずに見られていた場所探せなかったとき▼にれーへ̷</summary>
		Lost_B_0,
		/// <summary>0x320: クラッチ攻撃発生直前 →5行</summary>
		AttackScissors_A_0 = 800,
		/// <summary>0x321: クラッチ攻撃 →23行 </summary>
		AttackScissors_B_0,
		/// <summary>0x384: 攻撃命中 →48行 </summary>
		AttackHit_A_0 = 900,
		/// <summary>0x385: 攻撃命中 戦闘終了確定 +5行（0 or 4）プレイヤー憊</summary>
		AttackHit_B_0 = 901,
		/// <summary>0x3E8: プレイヤー攻撃命中</summary>
		AttackMiss_A_0 = 1000,
		/// <summary>0x44C: 攻撃ガードされた</summary>
		AttackGuard_A_0 = 1100,
		/// <summary>0x578: 戦闘終了ムービー：-4行 プレイヤー死亡なし</summary>
		Dead_A_0 = 1400,
	}
}
