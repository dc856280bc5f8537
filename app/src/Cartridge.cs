/*
 * Runs an ejected shell casing as a pooled physics object that lives for a fixed time. activate
 * places it, enables its rigid body and gives it initial linear and angular velocity. doUpdate
 * accumulates frame time until LifeSec is reached, and doLateUpdate then calls deactivate.
 * deactivate hides it, moves it back to the origin and disables the body. doStart deactivates, so
 * each casing starts hidden until activate is called.
 */
using via;
using via.hid;
using via.attribute;
using via.havok;

using app;
using app.Havok;

namespace app {
/// <summary>
/// カテゴリ „Behavior/Weapons“
/// </summary>
[MenuCategory("Behavior/Weapons")]
public class Cartridge : DoomsUpdater {
	/// <summary>
	/// Lifetime in seconds. At about 1/60 s per frame this is roughly 1200 updates.
	/// </summary>
	private const float LifeSec = 20.0f;
	public bool isActive { get; private set; }

	#region	メンバ変数
	private RigidBody RigidBody;
	private RigidBodyDynamics RigidBodyDynamics;
	private float ElapsedTimer;
	private bool IsMoveEnd;
	#endregion

	#region	overrideメソッド
	protected override void doAwake() {
		base.doAwake();
		gatherComponents();
	}
	protected override void doStart() {
		base.doStart();
		deactivate();
	}
	protected override void doUpdate() {
		base.doUpdate();
		// The timer stops once LifeSec is reached. Deactivation waits for doLateUpdate, so
		// isActive stays true for the rest of this frame's updates.
		if ( checkMoveEnd() ) {
			IsMoveEnd	= true;
		}else{
			ElapsedTimer	+= Application.ElapsedSecond;
		}
	}
	protected override void doLateUpdate() {
		base.doLateUpdate();
		if ( IsMoveEnd ) {
			deactivate();
		}
	}

	protected override void doOnDestroy() {
		base.doOnDestroy();
		releaseComponents();
	}
	#endregion

	#region	メソッド
	public void activate( vec3 position, Quaternion rotation, vec3 linear, vec3 angular ) {
		isActive	= true;
		base.GameObject.UpdateSelf	= true;
		base.GameObject.DrawSelf	= true;
		base.GameObject.Transform.Position	= position;
		base.GameObject.Transform.Rotation	= rotation;
		if ( RigidBody != null ) {
			RigidBody.Enabled	= true;
		}
		if ( RigidBodyDynamics != null ) {
			// initTransform runs before setVelocity, so the body starts from the new position and
			// rotation set just above.
			RigidBodyDynamics.initTransform();
			RigidBodyDynamics.setVelocity( linear, angular );
		}
		ElapsedTimer	= 0;
		IsMoveEnd	= false;
	}
	public void deactivate() {
		isActive	= false;
		base.GameObject.UpdateSelf	= false;
		base.GameObject.DrawSelf	= false;
		base.GameObject.Transform.Position	= vec3.Zero;
		base.GameObject.Transform.Rotation	= Quaternion.Identity;
		if ( RigidBody != null ) {
			RigidBody.Enabled	= false;
		}
		ElapsedTimer	= 0;
		IsMoveEnd	= false;
	}
	#endregion

	#region privateメソッド
	private void gatherComponents() {
		RigidBody		= base.GameObject.getComponent<RigidBody>();
		RigidBodyDynamics	= base.GameObject.getComponent<RigidBodyDynamics>();
	}

	private void releaseComponents() {
		RigidBody		= null;
		RigidBodyDynamics	= null;
	}
	private bool checkMoveEnd() {
		if ( LifeSec <= ElapsedTimer ) {
			return true;
		}
		return false;
	}

	#endregion
}
}
