/*
 * Finds a push door ahead of the owner along its navigation direction and stores it with a status
 * of closed, or half open toward the front or back. valid is true whenever the status is not None,
 * and clear() resets both the door and the status.
 */
using via;

namespace app.AI
{
	public class UseDoorInfo
	{
		public enum useDoorStatus
		{
			None = 0,
			Close = 1,
			FrontHalfOpen = 2,
			BackHalfOpen = 3,
		}

		private DoorPush CurrentUseDoor            = null;

		public bool valid
		{
			get
			{
				return ( doorStatus != useDoorStatus.None );
			}
		}
		public useDoorStatus doorStatus  { get; private set; }
		public DoorPush currentUseDoor { get { return CurrentUseDoor; } }

		public void searchUseDoor( GameObject owner, via.navigation.NavigationInfo naviInfo )
		{
			// 適当に下から探知してみる
			var rayStart = owner.Transform.Position + vec3.AxisY * 1; // できるだけ下から
			var dir = naviInfo.DirectionVectorXZ;
			var rayDist = 2.0f;
			var rayEnd = rayStart + dir * rayDist;
			var hit = new app.Collision.CollisionSystem.HitResult();
			var filter = app.Collision.CollisionSystem.Filter.PressCheckDefault;
			if( Collision.CollisionSystem.Instance.castRay( rayStart, rayEnd, owner, ref hit, filter ) == true )
			{
				// 敵やプレイヤーだったら無視
				if( (hit.GameObject.Tag == "Enemy" )|| ( hit.GameObject.Tag == "Player" ) )
				{
					return;
				}

				var doorPush = Util.getComponentInParents<DoorPush>( hit.GameObject );
				if( doorPush == null )
				{
					return;
				}

				// Only Closed and Push doors are stored. In every other case, including a miss,
				// the earlier values stay, so a fresh search needs clear() first.
				if( ( doorPush.doorState == DoorPush.State.Closed ) || ( doorPush.doorState == DoorPush.State.Push ) )
				{
					CurrentUseDoor = doorPush;
					if( doorPush.doorState == DoorPush.State.Closed )
					{
						doorStatus = useDoorStatus.Close;
					}
					else if(  doorPush.isOpenTargetDirection( rayStart ) == false )
					{
						doorStatus = useDoorStatus.FrontHalfOpen;
					}
					else
					{
						doorStatus = useDoorStatus.BackHalfOpen;
					}
				}
			}
		}

		public void clear()
		{
			doorStatus = useDoorStatus.None;
			CurrentUseDoor = null;
		}
	}
}
