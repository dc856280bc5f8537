/*
 * On start, requests an environment effect by element ID 0 and attaches a sphere collider to the
 * returned container through this object's RequestSetCollider.
 */
using via;

namespace app
{
	public class TestEffectSphereCollider : via.Behavior
	{
		public override void awake ()
		{
		}

		public override void start ()
		{
			via.physics.RequestSetCollider setCollider = GameObject.getComponent<via.physics.RequestSetCollider>();
			EnvironmentEffectManager effectManager = GameObject.getComponent<EnvironmentEffectManager>();
			CreatedEffectContainer container = effectManager.requestEffect(EffectID.createFromElementID(0));
			EffectSphereCollider.create(setCollider, container, 1, 3, false);
		}

		public override void update ()
		{
		}
	}
}
