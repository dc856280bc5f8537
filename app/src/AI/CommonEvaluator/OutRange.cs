/*
 * Is true when the target or beacon is beyond the checked distance. It is not the plain opposite
 * of InRange: when no distance can be produced, both return false.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが範囲外にいるか
	public class OutRange : CheckRange
	{
		public OutRange( AITarget aiTarget, float distance, bool useNav = false )
			: base( aiTarget, distance, useNav )
		{
		}

		public OutRange( AISensorBeacon beacon, float distance, bool useNav = false )
			: base( beacon, distance, useNav )
		{
		}

		protected override bool condition()
		{
			float diatanceSq = 0;
			if( getDistanceSq( ref diatanceSq ) == false )
			{
				return false;
			}
			return !insideRange( diatanceSq );
		}
	}
}
