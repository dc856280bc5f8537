/*
 * Forwards collider contact and separation callbacks to the base zone generator's contact and
 * separate; overlapping is ignored, and the collision info is never read.
 */
using via;
using via.attribute;
using via.physics;
using via.wwise;

#pragma warning disable 1591

namespace app
{
    [MenuCategory("Behavior/Wwise/")]
    public class WwiseZoneGeneratorCollidersApp : WwiseZoneGeneratorColliders, IColliders
	{
        public void onContact(CollisionInfo collision_info)
		{
			base.contact();
		}

		public void onOverlapping(CollisionInfo collision_info)
		{
		}

		public void onSeparate(CollisionInfo collision_info)
		{
			base.separate();
		}
    }
}
#pragma warning restore 1591
