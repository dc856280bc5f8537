namespace app.Em5540
{
	/// <summary>
	/// Dead is 1 and Revive is 2; None stays 0 as the default.
	/// </summary>
	public enum ThinkOrder
	{
		/// <summary>0x00: 思考命令なし</summary>
		None,
		/// <summary>0x01: 思考命令・死亡</summary>
		Dead,
		/// <summary>0x02: 思考命令・生き返る</summary>
		Revive,
	}
}
