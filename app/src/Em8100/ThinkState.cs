/*
 * Numbers Em8100 think states: None zero, Idle one, Battle two.
 */
namespace app.Em8100
{
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		Idle,
		Battle
	}
}
