namespace app.Em8550.Action
{
	/// <summary>
	/// Idle is the only action.
	/// </summary>
	public enum ActionNo
	{
		/// <summary>0x00: 待機アクション</summary>
		Idle,
	}
}
