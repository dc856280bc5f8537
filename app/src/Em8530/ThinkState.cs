namespace app.Em8530
{
	/// <summary>
	/// There is no None member, so 0 is BustlingWall and a zeroed value selects that state.
	/// </summary>
	public enum ThinkState
	{
		/// <summary>0x00: ボスごっちゃん畳突進移動運動</summary>
		BustlingWall,
		/// <summary>0x01: 待ち構えからの噛みつき攻撃</summary>
		BiteAttack,
		/// <summary>0x02: 盾投げ攻撃</summary>
		StraightAttack,
		/// <summary>0x03: 盾投げ攻撃2行動ランダム攻撃</summary>
		StraightRandomAttack,
		/// <summary>0x04: スパイク緊密傷攻撃</summary>
		MeatWall,
		/// <summary>0x05: JUST横突進攻撃</summary>
		PressWall
	}
}
