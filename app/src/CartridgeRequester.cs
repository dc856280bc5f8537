/*
 * Spawns a shell casing when the owner's sequence asks for one. In lateUpdate it reads a
 * CartridgeRequestTrack on layer 0 of the SequenceController. When the flag is set, it asks the
 * ShellManager singleton to create a casing, using the bullet type of the WeaponGun on the same
 * object and a pose and velocity derived from CartridgeData.
 */
using via;
using via.attribute;

using app.SequenceTrackObject;
using via.hid;

namespace app {
/// <summary>
/// カテゴリ "Behavior/Weapons"
/// </summary>
[MenuCategory("Behavior/Weapons")]
[UpdateOrder( 120 )]
public class CartridgeRequester : DoomsBehavior {
	#region メンバ変数
	private SequenceController SequenceController;
	private WeaponGun WeaponGun;
	[DataMember][DescriptionAttribute("薬莢データ")]
	private CartridgeData CartridgeData;
	private CartridgeRequestTrack CartridgeRequestTrack = new CartridgeRequestTrack();
	#endregion	メンバ変数

	#region	overrideメソッド
	protected override void doAwake() {
		base.doAwake();
		gatherComponents();
	}
	public override void lateUpdate() {
		base.lateUpdate();
		bool isRequested = false;
		if ( SequenceController != null ) {
			// The lambda overwrites isRequested on every visit, so if several tracks are visited,
			// the last one decides.
			SequenceController.foreachTrackObj( 0, CartridgeRequestTrack, (CartridgeRequestTrack track) => { isRequested = track.isRequested; });
		}
		if ( isRequested ) {
			createCartridge();
		}
	}
	protected override void doOnDestroy() {
		base.doOnDestroy();
		releaseComponents();
	}
	#endregion

	#region	メソッド
	private void gatherComponents() {
		SequenceController	= base.GameObject.getComponent<SequenceController>();
		WeaponGun	= base.GameObject.getComponent<WeaponGun>();
	}
	private void releaseComponents() {
		SequenceController	= null;
		WeaponGun	= null;
	}
	protected void createCartridge() {
		// Nothing happens without a ShellManager instance or assigned CartridgeData.
		if ( SingletonBehavior<ShellManager>.Instance == null ) {
			return;
		}
		if ( CartridgeData == null ) {
			return;
		}
		// Falls back to the Unknown bullet type when no WeaponGun sits on the same object.
		ShellManager.BulletType type = (WeaponGun != null ? WeaponGun.getBulletType() : ShellManager.BulletType.Unknown);
		vec3 position	= vec3.Zero;
		Quaternion rotation	= Quaternion.Identity;
		vec3 linear	= vec3.AxisZ;
		vec3 angular	= vec3.Zero;
		// The defaults above are only initial values, because getParameter writes all four outputs
		// from this object's transform.
		CartridgeData.getParameter( base.GameObject.Transform, out position, out rotation, out linear, out angular );
		SingletonBehavior<ShellManager>.Instance.createCartridge( type, position, rotation, linear, angular );
	}
	#endregion
}
}
