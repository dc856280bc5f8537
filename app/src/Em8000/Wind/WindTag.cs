namespace app.Em8000.Wind
{
	/// <summary>
	/// Weak and Strong come in pairs, giving 2 and 3 for the idle state and 4 and 5 for motion.
	/// </summary>
	public enum WindTag
	{
		/// <summary>0x00: なし</summary>
		None,
		/// <summary>0x01: 囊待機時</summary>
		Corpsebag_Idle,
		/// <summary>0x02: 囊待機時 被弾風</summary>
		Corpsebag_Damage_Weak,
		/// <summary>0x03: 囊待機時 被弾風</summary>
		Corpsebag_Damage_Strong,
		/// <summary>0x04: 囊が動いている時 被弾風</summary>
		Corpsebag_Motion_Weak,
		/// <summary>0x05: 囊が動いている時 被弾風</summary>
		Corpsebag_Motion_Strong,
	}
}
