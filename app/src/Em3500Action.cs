/*
 * Turns this object to face the player while a motion tagged Float plays. If a MotionManager was
 * found on awake, startup registers processFloat with it. Entering the tagged motion captures the
 * player's transform. Each run step aims the local Z axis at the player on the horizontal plane.
 * Exit drops the captured transform.
 */
using via;
using via.physics;

namespace app {
public class Em3500Action : DoomsBehavior {
	private MotionManager	MotionManager;

	protected override void doAwake() {
		base.doAwake();

		MotionManager	= GameObject.getComponent<MotionManager>();
	}

	protected override void doStart() {
		base.doStart();

		if( MotionManager != null ) {
			MotionManager.addOwnerDelegates(processFloat);
		}
	}

	protected override void doOnDestroy() {
		base.doOnDestroy();

		MotionManager	= null;
	}

	void processFloat(MotionDelegate.AddTagHandlerParam param) {
		Transform target = null;
		param.Hashes.Add(MotionTag.Float);
		param.Enter = delegate(MotionDelegate.HandlerArg arg){
			target	= SingletonBehavior<ObjectManager>.Instance.getPlayer().Transform;
		};
		param.Run = delegate(MotionDelegate.HandlerArg arg) {
			vec3	dist	= target.Position - GameObject.Transform.Position;
			dist.y = 0.0f;
			dist	= MathEx.normalize(dist);
			GameObject.Transform.Rotation	= quaternion.makeRotationArc(vec3.AxisZ, dist);
		};
		param.Exit = delegate(MotionDelegate.HandlerArg arg){
			target	= null;
		};
	}

	static class MotionTag {
		public static readonly uint Float		= MotionDelegate.makeHash("Float");
	}
}

}
