/*
 * Numbers Em8500 think states: None zero, Battle1 one, Battle4 two.
 */
namespace app.Em8500
{
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		Battle1,
		Battle4,
	}
}
