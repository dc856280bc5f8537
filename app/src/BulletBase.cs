/*
 * Runs the shared life cycle of a pooled projectile. setup binds it to its firing weapon, type and
 * shell ID, activate places it at the shot point, and deactivate unbinds it and unregisters its
 * collision request sets. Subclasses move it, call registerRequestSet on each step and use
 * checkHit to decide when to stop. checkHit reads the hit count that setup loads. The ShotPosition
 * stored by activate is what getAttenuationDamageRate measures travel from.
 */
using System;
using via;
using via.attribute;
using via.physics;

namespace app {
/// <summary>
/// カテゴリ "Behavior/Weapons"
/// </summary>
[MenuCategory("Behavior/Weapons")]
[UpdateOrder(-80)]
public abstract class BulletBase : DoomsUpdater {
	public bool isActive { get; private set; }
	public WeaponGun ownerWeapon { get; private set; }
	public ShellManager.BulletType bulletType { get; private set; }
	#region	メンバ変数
	private RequestSetCollider RequestSetCollider;
	private vec3 ShotPosition = vec3.Zero;
	protected app.Collision.HitController HitController;
	private int ShellID = -1;
	#endregion

	#region	overrideメソッド
	protected override void doAwake() {
		base.doAwake();
		gatherComponents();
	}
	protected override void doOnDestroy() {
		base.doOnDestroy();
		releaseComponents();
	}

	#endregion

	#region	メソッド
	/// <summary>
	/// Call this before activate, because registerRequestSet stamps the ShellID stored here onto
	/// attack data. The hit count depends on the type: Magnum gets 3, Burner 20 and any other type
	/// 1. Whenever a HitController is present, owner must be non-null, since its equipOwner is
	/// read.
	/// </summary>
	public virtual void setup( WeaponGun owner, ShellManager.BulletType type, int shellID ) {
		base.GameObject.UpdateSelf = true;
		ownerWeapon	= owner;
		ShellID	= shellID;
		if ( HitController != null ) {
			switch( type ) {
			default:
				HitController.BulletHitNum	= 1;
				break;
			case ShellManager.BulletType.Magnum:
				HitController.BulletHitNum	= 3;
				break;
			case ShellManager.BulletType.Burner:
				HitController.BulletHitNum	= 20;
				break;
			}
			HitController.setAttackOwner( ownerWeapon.equipOwner );
		}
		bulletType	= type;
		if ( RequestSetCollider != null ) {
			RequestSetCollider.Enabled	= true;
		}
	}
	public virtual void activate( vec3 position, Quaternion rotation ) {
		isActive	= true;
		ShotPosition	= position;
		base.GameObject.Transform.Position	= position;
		base.GameObject.Transform.Rotation	= rotation;
	}
	/// <summary>
	/// Every request set index is unregistered, not only the matched ones. Drawing is turned off
	/// here but activate does not turn it back on, so a subclass must do that.
	/// </summary>
	public virtual void deactivate() {
		isActive	= false;
		base.GameObject.UpdateSelf = false;
		base.GameObject.DrawSelf	= false;
		ownerWeapon	= null;
		ShellID		= -1;
		if ( RequestSetCollider != null ) {
			uint max = RequestSetCollider.NumRequestSets;
			for ( uint i = 0; i < max; i++ ) {
				RequestSetCollider.unregisterRequestSet( i );
			}
			RequestSetCollider.Enabled	= false;
		}
	}
	/// <summary>
	/// Example: a shot from (0,0,0) that hits at (3,4,0) passes a distance of 5 to the weapon. With
	/// no owner, as after deactivate, the rate is 1.
	/// </summary>
	public float getAttenuationDamageRate( vec3 hitPosition ) {
		if ( ownerWeapon != null ) {
			float distance	= vector.length( hitPosition - ShotPosition );
			return ownerWeapon.getAttenuationDamageRate( distance );
		}
		return 1.0f;
	}

	#endregion

	#region privateメソッド
	private void gatherComponents() {
		RequestSetCollider	= base.GameObject.getComponent<RequestSetCollider>();
		HitController		= base.GameObject.getComponent<app.Collision.HitController>();
	}
	private void releaseComponents() {
		RequestSetCollider	= null;
		HitController		= null;
	}
	/// <summary>
	/// Registers each request set whose user-data name equals any entry in names. The break stops
	/// at the first match, so each index is registered at most once per call. Null user data is
	/// skipped, and empty names register nothing.
	/// </summary>
	protected void registerRequestSet( params string[] names ) {
		if ( RequestSetCollider == null ) {
			return;
		}
		uint rs_num = RequestSetCollider.NumRequestSets;
		for ( uint i = 0; i < rs_num; i++ ) {
			RequestSetColliderUserData rs_ud =RequestSetCollider.getRequestSetUserData( i );
			if ( rs_ud == null ) {
				continue;
			}
			foreach( string name in names ) {
				if ( rs_ud.Name == name ) {
					RequestSetCollider.registerRequestSet( i );
					app.Collision.AttackUserData attack_ud	= rs_ud as app.Collision.AttackUserData;
					if ( attack_ud == null ) {
						break;
					}
					attack_ud.ShellID	= ShellID;
					break;
				}
			}
		}
	}
	protected bool checkHit( ref vec3 hitPosition ) {
		if ( HitController == null ) {
			return false;
		}
		// A hit count of zero counts as a body hit. hitPosition keeps the caller's value when the
		// strike list is empty.
		if ( HitController.BulletHitNum == 0 ) {
			if ( 0 < HitController.StrikeList.Count ) {
				hitPosition	= HitController.StrikeList[0].DamagePosition;
			}
			return true;
		}
		if ( HitController.Wall.IsActive ) {
			hitPosition	= HitController.Wall.Position;
			return true;
		}
		return false;
	}
	protected void setBulletHitNum( int num ) {
		if ( HitController == null ) {
			return;
		}
		HitController.BulletHitNum	= num;
	}
	#endregion
}
}
