/*
 * Once the ObjectEffectManager on the nearest ancestor creates the effect with ShellEffectID from
 * a state machine or sequence, this builds sphere colliders from that effect through this object's
 * RequestSetCollider. It also makes the parent object the owner of this object's hits. Each part
 * is skipped when its component is missing.
 */
using via;
using via.physics;

namespace app {
public class Em3500Shell : DoomsBehavior {
	static readonly EffectID ShellEffectID = new EffectID(2, 1);

	const uint ShellCollisionStartID = 0;
	const uint ShellCollisionEndID = 4;

	protected override void doStart() {
		base.doStart();
		ObjectEffectManager	manager = Util.getComponentInParent<ObjectEffectManager>(GameObject);

		if( manager != null ) {
			RequestSetCollider	rsc	= GameObject.getComponent<RequestSetCollider>();
			if( rsc != null ) {
				manager.addHandlerForEffectCreatedByFsmOrSequence(ShellEffectID, delegate(ISimpleEffectContainer container){
					EffectSphereCollider.create(rsc, container, ShellCollisionStartID, ShellCollisionEndID);
				});
			}
		}

		app.Collision.HitController	hc	= GameObject.getComponent<app.Collision.HitController>();
		if( hc != null ) {
			hc.setAttackOwner(Util.getParentObject(GameObject));
		}
	}
}

}
