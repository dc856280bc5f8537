/*
 * Conditions on the door found along the current navigation route. The base is true whenever
 * currentUseDoorInfo is valid, and each subclass requires that and then tests one door status or a
 * distance.
 */
using via;
using app.AI;

namespace app.AI.CommonEvaluator
{
	/**
	@brief 自身が現在進行中の経路上に「ドア」があるかを評価
	*/
	public class CurrentRouteNearDoor : ConditionBase
	{
		protected override bool condition()
		{
			return Context.navigation.currentUseDoorInfo.valid;
		}
	}


	/**
	@brief 開き具合
	*/
	public class CurrentRouteNearDoorClose : CurrentRouteNearDoor
	{
		protected override bool condition()
		{
			return base.condition() && Context.navigation.currentUseDoorInfo.doorStatus == UseDoorInfo.useDoorStatus.Close;
		}
	}

	public class CurrentRouteNearDoorFrontHalfOpen : CurrentRouteNearDoor
	{
		protected override bool condition()
		{
			return base.condition() && Context.navigation.currentUseDoorInfo.doorStatus == UseDoorInfo.useDoorStatus.FrontHalfOpen;
		}
	}
	public class CurrentRouteNearDoorBackHalfOpen : CurrentRouteNearDoor
	{
		protected override bool condition()
		{
			return base.condition() && Context.navigation.currentUseDoorInfo.doorStatus == UseDoorInfo.useDoorStatus.BackHalfOpen;
		}
	}


	public class CurrentRouteNearDoorInRange : CurrentRouteNearDoor
	{
		private float CheckRangeSq;

		/// <summary>
		/// The range is squared once here so checkRange can compare squared distances without a
		/// square root.
		/// </summary>
		public CurrentRouteNearDoorInRange( float range )
		{
			CheckRangeSq = MathEx.sq( range );
		}

		protected override bool condition()
		{
			return base.condition() && checkRange();
		}

		private bool checkRange()
		{
			var useDoor = Context.navigation.currentUseDoorInfo.currentUseDoor;
			if( useDoor != null )
			{
				// The point half a unit along the door's local X axis is moved into world space by
				// the door's world matrix.
				var doorCenterOffset = new vec3( 0.5f, 0, 0 );
				var calcDoorPos = vector.transformCoord( doorCenterOffset, useDoor.GameObject.Transform.WorldMatrix );

				var distanceSq = MathEx.distanceSq( Context.GameObject.Transform.Position, calcDoorPos );
				// The compare is strict: a range of 2 gives 4, so a squared distance of 2.25
				// passes and exactly 4 fails.
				if( distanceSq < CheckRangeSq )
				{
					return true;
				}
			}
			return false;
		}
	}
}
