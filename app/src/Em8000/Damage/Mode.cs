namespace app.Em8000.Damage
{
	/// <summary>
	/// Common is 0, so a zeroed value means the common mode.
	/// </summary>
	public enum Mode
	{
		/// <summary>0x00: 通常</summary>
		Common,
		/// <summary>0x01: 蝋燭抜いた</summary>
		Hand,
		/// <summary>0x02: 斧の災厄</summary>
		Axe,
		/// <summary>0x03: 鋏足</summary>
		Scissors,
	}
}
