namespace app.Em8900
{
	/// <summary>
	/// Battle is 1.
	/// </summary>
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		Battle
	}
}
