namespace app.Em8540
{
	/// <summary>
	/// Only None is declared, so this enum's single value is 0.
	/// </summary>
	public enum ThinkOrder
	{
		/// <summary>0x00: 思考命令なし</summary>
		None,
	}
}
