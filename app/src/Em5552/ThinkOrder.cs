namespace app.Em5552
{
	/// <summary>
	/// Dead is 1; None stays 0 as the default.
	/// </summary>
	public enum ThinkOrder
	{
		/// <summary>0x00: 思考命令なし</summary>
		None,
		/// <summary>0x01: 死亡移行要請</summary>
		Dead
	}
}
