namespace app.Em3600.Action
{
	/// <summary>
	/// Values run from 0x00 to 0x26 in declaration order, so a new action belongs at the end;
	/// inserting one shifts every later value and breaks anything stored by number.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
		/// <summary>0x01: 通常移動アクション</summary>
		TwoLegMove,
		/// <summary>0x02: 通常前移動カニ歩き</summary>
		TwoLegStrafeMove,
		/// <summary>0x03: 赤ん坊前移動</summary>
		FourLegMove,
		/// <summary>0x04: 通常後ろ移動</summary>
		TwoLegMoveBack,
		/// <summary>0x05: 赤ん坊後ろ移動</summary>
		FourLegMoveBack,
		/// <summary>0x06: 赤ん坊左歩き</summary>
		FourLegMoveLeft,
		/// <summary>0x07: 赤ん坊右歩き</summary>
		FourLegMoveRight,
		/// <summary>0x08: 赤ん坊曲がって発見</summary>
		FourLegRevMove,
		/// <summary>0x09: 赤ん坊Uターン開始</summary>
		FourLegRevStart,
		/// <summary>0x0A: 赤ん坊Uターン終了</summary>
		FourLegRevEnd,
		/// <summary>0x0B: ポーズ変形</summary>
		PoseChange,
		/// <summary>0x0C: 威嚇アクション</summary>
		Menace,
		/// <summary>0x0D: ターンアクション</summary>
		Turn,
		/// <summary>0x0E: 攻撃アクション</summary>
		Attack,
		/// <summary>0x0F: 連続攻撃アクション</summary>
		ComboAttack,
		/// <summary>0x10: 被ダメアクション</summary>
		Damage,
		/// <summary>0x11: 死亡アクション</summary>
		Dead,
		/// <summary>0x12: 赤ん坊掴み攻撃</summary>
		GrappleAttack,
		/// <summary>0x13: 赤ん坊掴みプレイヤー</summary>
		Grapple,
		/// <summary>0x14: 壁登りアクション</summary>
		Climb,
		/// <summary>0x15: 壁降りアクション</summary>
		Descend,
		/// <summary>0x16: 見失い隠れ</summary>
		Hide,
		/// <summary>0x17: 隠れ終り待機</summary>
		Appear,
		/// <summary>0x18: スニーク開始アニメ</summary>
		Sneak,
		/// <summary>0x19: スニーク時被ダメアニメ</summary>
		SneakDamage,
		/// <summary>0x1A: スニーク終了アニメ</summary>
		SneakEnd,
		/// <summary>0x1B: 壁登り中間ダミーアクション</summary>
		WallUp,
		/// <summary>0x1C: 壁降り中間ダミーアクション</summary>
		WallDown,
		/// <summary>0x1D: 飛び移る小穴のアクション</summary>
		Jump,
		/// <summary>0x1E: 生成待機アクション</summary>
		Generate,
		/// <summary>0x1F: 壁貼り付き攻撃</summary>
		WallAttack,
		/// <summary>0x20: 踏み込み（山なり）リアクション</summary>
		Step,
		/// <summary>0x21: 後ろへジャンプ</summary>
		BackJump,
		/// <summary>0x22: 足場があった時のあの穴に吸い込まれるよう用ジャンプ</summary>
		CellJump,
		/// <summary>0x23: 専用のドアを開けるアクション（内部で実装されている動作とは別物）</summary>
		DoorOpen,
		/// <summary>0x24: 落下穴へ落ちるアクション</summary>
		Fall,
		/// <summary>0x25: 特殊移動アクション</summary>
		ExMove,
		/// <summary>0x26: 23/06/26 追加 赤ん坊前移動しながら曲がる</summary>
		FourLegMoveTurn,
	}
}
