/*
 * Sets the inventory extend level on a target object and ends on start, even when the level could
 * not be set. If no target is given, the active player is used.
 */
using System;
using via.attribute;

namespace app.fsm
{
	[DisplayName("appFsm.SetInventoryExtend")]
	public class SetInventoryExtend : via.fsm.Action
	{
		[Description("設定するターゲット。指定が無い場合は、現在アクティブなプレイヤーがターゲットになります。")]
		[DataMember]
		private via.GameObjectRef _TargetGameObject;

		[Description("設定するインベントリーの拡張レベル。デフォルト（12スロット）=Lv1。")]
		[DataMember]
		private Inventory.ExtendLvDef _SetExtendLv;

		public override void start(via.fsm.ActionArg arg)
		{
			var targetGameObj = this.getTarget(this._TargetGameObject);
			this.setInventoryExtendLv(targetGameObj, this._SetExtendLv, arg.OwnerGameObject);
			arg.notifyActionEnd();
		}

		/// <summary>
		/// An empty reference falls back to GameManager.getPlayer(). A set reference returns its
		/// Target, which may be null.
		/// </summary>
		private via.GameObject getTarget(via.GameObjectRef targetGameObjRef)
		{
			if(targetGameObjRef.IsEmpty) {
				return (GameManager.getPlayer());
			}

			return (targetGameObjRef.Target);
		}

		/// <summary>
		/// Each failure logs an error against the FSM owner and returns. A missing object or a
		/// missing Inventory component leaves the level unchanged.
		/// </summary>
		private void setInventoryExtendLv(via.GameObject targetGameObj, Inventory.ExtendLvDef extendLv, via.GameObject fsmOwnerGameObj)
		{
			if(targetGameObj == null) {
				via.debug.errorLine(fsmOwnerGameObj, "FSMアクション SetInventoryExtend:ターゲットのGameObjectが無い為、拡張レベルの設定ができませんでした。");
				return;
			}

			var inventory = targetGameObj.getComponent<Inventory>();
			if(inventory == null) {
				via.debug.errorLine(fsmOwnerGameObj, "FSMアクション SetInventoryExtend:ターゲットのGameObjectにInventoryビヘイビアが無い為、拡張レベルの設定ができませんでした。");
				return;
			}

			inventory.setExtendLv(extendLv);
		}
	}
}
