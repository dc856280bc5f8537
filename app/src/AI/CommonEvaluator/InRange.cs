/*
 * Is true when the target or beacon lies within the checked distance. If getDistanceSq cannot
 * produce a distance, the result is false.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが範囲内にいるか
	public class InRange : CheckRange
	{
		public InRange( AITarget aiTarget, float distance, bool useNav = false )
			: base( aiTarget, distance, useNav )
		{
		}

		public InRange( AISensorBeacon beacon, float distance, bool useNav = false )
			: base( beacon, distance, useNav )
		{
		}

		protected override bool condition()
		{
			float distanceSq = 0;
			if( getDistanceSq( ref distanceSq ) == false )
			{
				return false;
			}
			return insideRange( distanceSq );
		}
	}
}
