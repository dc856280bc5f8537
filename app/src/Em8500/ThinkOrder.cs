/*
 * Lists Em8500 think orders, with StartBattle4 after None at one.
 */
namespace app.Em8500
{
	public enum ThinkOrder
	{
		/// <summary>0x00: 思考命令なし</summary>
		None,
		StartBattle4
	}
}
