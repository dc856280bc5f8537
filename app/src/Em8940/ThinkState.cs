namespace app.Em8940
{
	/// <summary>
	/// Only None is declared, so this enum's single value is 0.
	/// </summary>
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
	}
}
