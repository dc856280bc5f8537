/*
 * Numbers Em8520 think states from None at zero through StraightAttack at four.
 */
namespace app.Em8520
{
	public enum ThinkState
	{
		/// <summary>0x00: 思考なし</summary>
		None,
		Battle1,
		Battle2,
		BiteAttack,
		StraightAttack,
	}
}
