namespace app.Em8510
{
	/// <summary>
	/// Single is 1 and Group is 2.
	/// </summary>
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		/// <summary>0x01: 小ボス単体</summary>
		Single,
		/// <summary>0x02: 小ボス大量生産中</summary>
		Group
	}
}
