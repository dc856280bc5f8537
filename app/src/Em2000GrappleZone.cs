using System.Collections.Generic;
using via;

namespace app
{
	/// <summary>
	/// Holds the grapple points placed as its children and registers itself with the
	/// ObjectManager, where Em2000Think and the player's Em2000 grapple look it up.
	/// </summary>
	public class Em2000GrappleZone : DoomsBehavior
	{
		private List<Em2000GrapplePoint> GrapplePoints = new List<Em2000GrapplePoint>();

		protected override void doAwake()
		{
			base.doAwake();

			foreach (via.Transform child in GameObject.Transform.Children)
			{
				Em2000GrapplePoint point = child.GameObject.getComponent<Em2000GrapplePoint>();
				if (point != null)
				{
					GrapplePoints.Add(point);
				}
			}
			SingletonBehavior<ObjectManager>.Instance.addBehaviorList(ObjectManager.ListType.Em2000GrappleZone, this);
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			if (SingletonBehavior<ObjectManager>.Instance != null) SingletonBehavior<ObjectManager>.Instance.delBehaviorList(ObjectManager.ListType.Em2000GrappleZone, this);
		}

		/// <summary>
		/// The point nearest to the target among those active for it; null when none is.
		/// </summary>
		public Em2000GrapplePoint getActiveGrapplePoint(GameObject target)
		{
			Em2000GrapplePoint nearest = null;
			float nearestDistSq = 0f;
			foreach (Em2000GrapplePoint point in GrapplePoints)
			{
				if (!point.isActive(target))
				{
					continue;
				}
				float distSq = MathEx.distanceXZSq(point.GameObject, target);
				if (nearest == null || distSq < nearestDistSq)
				{
					nearest = point;
					nearestDistSq = distSq;
				}
			}
			return nearest;
		}
	}
}
