/*
 * Moves a pooled bullet forward in fixed steps, casting a ray ahead of it each step. setup chooses
 * the attack request-set names, the step length and the step limit from the bullet type and the
 * weapon's range. activate registers the request sets and casts the first segment. Each doUpdate
 * advances one step, re-registers and casts again until the limit is reached or checkHit reports a
 * hit. doLateUpdate then deactivates the bullet.
 */
using via;
using via.attribute;
using via.hid;
using via.physics;
using app.Collision;

using app;
using app.Havok;

namespace app {
/// <summary>
/// カテゴリ "Behavior/Weapons"
/// </summary>
[MenuCategory("Behavior/Weapons")]
[UpdateOrder(-80)]
public sealed class DefaultBullet : BulletBase {
	#region	定数
	private const string DefaultAttackToWeaponName	= "AttackToWeapon";
	private const string BurnerAttackToWeaponName	= "BurnerAttackToWeapon";
	private const uint DefaultMaxUpdateCount		= 20;
	private const float DefaultDistancePerUpdate	= 5.0f;
	/// <summary>
	/// Burner steps are much shorter, so for the same range it takes many more updates than other
	/// types.
	/// </summary>
	private const float BurnerDistancePerUpdate	= 0.3f;
	#endregion

	#region	メンバ変数
	private string AttackToWeaponName	= string.Empty;
	private string AttackName		= string.Empty;
	private uint UpdateCount;
	private float DistancePerUpdate		= DefaultDistancePerUpdate;
	private bool IsMoveEnd;
	private uint MaxUpdateCount = DefaultMaxUpdateCount;
	#endregion

	#region	overrideメソッド
	protected override void doAwake() {
		base.doAwake();
		gatherComponents();
		// A new instance starts inactive and hidden until setup and activate are called.
		deactivate();
	}
	protected override void doUpdate() {
		base.doUpdate();
		if ( !isActive ) {
			return;
		}
		if ( checkMoveEnd() ) {
			IsMoveEnd	= true;
		}else{
			// The bullet moves along its own forward axis (AxisZ), so the rotation passed to
			// activate sets the direction.
			base.GameObject.Transform.Position += base.GameObject.Transform.AxisZ * DistancePerUpdate;
			registerRequestSet( AttackName, AttackToWeaponName );
			requestHavokCastRay();
			UpdateCount++;
		}
	}
	protected override void doLateUpdate() {
		base.doLateUpdate();
		if ( !isActive ) {
			return;
		}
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
	public override void setup( WeaponGun owner, ShellManager.BulletType type, int shellID ) {
		base.setup( owner, type, shellID );
		GameObject.UpdateSelf = true;
		GameObject.DrawSelf = true;
		// The attack request set is looked up by the enum name of the type, so the collider's
		// user-data names have to match those names.
		AttackName	= type.ToString();
		switch ( type ) {
		default:
			AttackToWeaponName	= DefaultAttackToWeaponName;
			DistancePerUpdate	= DefaultDistancePerUpdate;
			break;
		case ShellManager.BulletType.Burner:
			AttackToWeaponName	= BurnerAttackToWeaponName;
			DistancePerUpdate	= BurnerDistancePerUpdate;
			break;
		}
		if ( this.ownerWeapon != null ) {
			// Step limit = ceil(max(range, 0) / step). Example: a range of 12 with 5-unit steps
			// gives ceil(2.4) = 3 updates. A range of 0 gives 0, so the bullet ends on its first
			// update. With no owner, the limit stays at the default of 20.
			MaxUpdateCount	= (uint)via.math.ceilf( via.math.max( this.ownerWeapon.range, 0.0f ) / DistancePerUpdate );
		}
		UpdateCount		= 0;
		IsMoveEnd	= false;
	}
	public override void activate( via.vec3 position, via.Quaternion rotation ) {
		base.activate( position, rotation );
		registerRequestSet( AttackName, AttackToWeaponName );
		requestHavokCastRay();
	}
	/// <summary>
	/// Clearing AttackToWeaponName makes later ray casts default to the Shoot attribute.
	/// </summary>
	public override void deactivate() {
		base.deactivate();
		AttackToWeaponName	= string.Empty;
		AttackName		= string.Empty;
		MaxUpdateCount	= DefaultMaxUpdateCount;
		UpdateCount		= 0;
		IsMoveEnd		= false;
	}

	#endregion

	#region privateメソッド
	private void gatherComponents() {
	}
	private void releaseComponents() {
	}
	private bool checkMoveEnd() {
		if ( MaxUpdateCount <= UpdateCount ) {
			return true;
		}
		vec3 dummy = vec3.Zero;
		if ( checkHit( ref dummy ) ) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Casts the segment the bullet will cover on its next step, from the current position to one
	/// step along AxisZ. Burner bullets use the Fire break attribute and all other bullets use
	/// Shoot.
	/// </summary>
	private void requestHavokCastRay() {
		uint attr = BreakType.Shoot;
		if ( AttackToWeaponName == BurnerAttackToWeaponName ) {
			attr = BreakType.Fire;
		}
		vec3 currentPoint	= base.GameObject.Transform.Position;
		vec3 nextPoint		= currentPoint + base.GameObject.Transform.AxisZ * DistancePerUpdate;
		SingletonBehavior<HavokSystem>.Instance.requestCastRay( base.GameObject, HitController.getAttackOwner( HitController ), currentPoint, nextPoint, attr );
	}
	#endregion
}
}
