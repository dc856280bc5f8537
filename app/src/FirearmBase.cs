/*
 * Fires when R2 goes down: update polls the button and calls shootRequest, which calls
 * createShell, a hook that does nothing here until a subclass overrides it.
 */
using via.attribute;
using via;
using via.hid;

namespace app {
/// <summary>
/// カテゴリ 無し
/// </summary>
public class FirearmBase : Behavior {
	#region メンバ変数
	[DataMemberAttribute]
	protected Prefab Bullet = new Prefab();
	public float FiringRange;
	public float Speed;
	public float Acceleration;
	#endregion	メンバ変数

	#region	overrideメソッド
	public override void update() {
		if ( MergeDevice.getButtonDown( GamePadButton.R2 ) ) {
			shootRequest();
		}
	}
	#endregion

	#region	メソッド
	public void shootRequest() {
		// Bullet starts as a new Prefab, so this check fails only if it is set to null.
		if ( this.Bullet != null ) {
			createShell();
		}
	}
	protected virtual void createShell() {
	}
	#endregion
}
}
