namespace app.Em8950
{
	/// <summary>
	/// Only None is declared, so this enum's single value is 0.
	/// </summary>
	public enum ThinkOrder
	{
		/// <summary>0x000: なし</summary>
		None,
	}
}
