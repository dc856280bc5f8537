namespace app.Em5510
{
	/// <summary>
	/// None (0) and NoThink (1) are separate values even though both are described as no thinking.
	/// </summary>
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		/// <summary>0x01: 思考なし</summary>
		NoThink,
		/// <summary>0x02: 被弾すると火炎綿弾ける感じのやつ</summary>
		Passive,
	}
}
