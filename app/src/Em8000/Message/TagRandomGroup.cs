namespace app.Em8000.Message
{
	/// <summary>
	/// These follow the Tag prefixes, except that the Dead_ tags map to Finish (8); AttackGuard and
	/// Appear have no group of their own.
	/// </summary>
	public enum TagRandomGroup
	{
		/// <summary>0x00: Noneグループによるメッセージ再生重み調整なし</summary>
		None,
		/// <summary>0x01: Generate_系グループによるメッセージ再生重み調整</summary>
		Generate,
		/// <summary>0x02: Move_系グループによるメッセージ再生重み調整</summary>
		Move,
		/// <summary>0x03: CoreRecovery_系グループによるメッセージ再生重み調整</summary>
		CoreRecovery,
		/// <summary>0x04: Lost_系グループによるメッセージ再生重み調整</summary>
		Lost,
		/// <summary>0x05: AttackScissors_系グループによるメッセージ再生重み調整</summary>
		AttackScissors,
		/// <summary>0x06: AttackHit_系グループによるメッセージ再生重み調整</summary>
		AttackHit,
		/// <summary>0x07: AttackMiss_系グループによるメッセージ再生重み調整</summary>
		AttackMiss,
		/// <summary>0x08: Dead_系グループによるメッセージ再生重み調整</summary>
		Finish,
	}
}
