/*
 * Tells the parent DoorPush through passed when something stops touching this collider, and
 * ignores contact and overlap.
 */
using via;
using via.motion;
using via.physics;


namespace app
{
	[via.attribute.MenuCategory("Behavior/Props/Door/")]
	public class DoorPassCollider : DoomsBehavior, via.physics.IColliders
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
		}
		public void onSeparate(CollisionInfo collisionInfo)
		{
			if(null != this.DoorPush)
			{
				this.DoorPush.passed(collisionInfo);
			}
		}
	
	
		#region components
		/// <summary>
		/// Resolved at awake and released on destroy; with no DoorPush found, separations are
		/// dropped.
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
