namespace app.Em8000
{
	/// <summary>
	/// INVALID is -1, so None stays 0 and Lerge is 3.
	/// </summary>
	internal enum ReactionType
	{
		/// <summary>-1: 自動算出</summary>
		INVALID = -1,
		/// <summary>0x00: 怯み行動無し</summary>
		None,
		/// <summary>0x01: 軽い怯み</summary>
		Small,
		/// <summary>0x02: 中くらいの怯み</summary>
		Middle,
		/// <summary>0x03: ボスの怯み</summary>
		Lerge
	}
}
