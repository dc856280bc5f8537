/*
 * Forwards overlap callbacks from this collider to the DoorPush found among its parents as
 * existNear calls, and ignores contact and separation.
 */
using via;
using via.motion;
using via.physics;

namespace app
{
	[via.attribute.MenuCategory("Behavior/Props/Door/")]
	public class DoorCloseCollider : DoomsBehavior, via.physics.IColliders
	{
		private DoorPush DoorPush;
	
		protected override void doAwake()
		{
			base.doAwake();
			this.gatherComponents();
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			this.releaseComponents();
		}
		public void onContact(CollisionInfo collisionInfo)
		{
		}
		public void onOverlapping(CollisionInfo collisionInfo)
		{
			if(null != this.DoorPush)
			{
				this.DoorPush.existNear(collisionInfo);
			}
		}
		public void onSeparate(CollisionInfo collisionInfo)
		{
		}


		#region components
		/// <summary>
		/// Looked up once at awake and cleared on destroy; if none is found, overlaps are dropped.
		/// </summary>
		private void gatherComponents()
		{
			this.DoorPush = Util.getComponentInParents<DoorPush>(this.GameObject);
		}
		private void releaseComponents()
		{
			this.DoorPush = null;
		}
		#endregion
	}
}
