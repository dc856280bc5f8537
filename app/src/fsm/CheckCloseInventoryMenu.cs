/*
 * Decides in one step whether the inventory, item box and item select menus are closed, asking
 * MenuManager only about the menus whose flags are set. start ends the action when none of the
 * checked menus is open and fails it otherwise, so the FSM branches on the result at once; there
 * is no update, so the check is never repeated.
 */
using System;
using System.Runtime.Serialization;
using DataMember = via.attribute.DataMemberAttribute;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm {
	/// <summary>
	/// 指定したメニューがすべて閉じていればActionEnd、開いていればActionFailed
	/// </summary>
	[DisplayName("appFsm.CheckCloseInventoryMenu")]
	public class CheckCloseInventoryMenu : via.fsm.Action {

		/// <summary>
		/// インベントリをチェックするか
		/// </summary>
		[DataMember]
		[Description("インベントリをチェックする？一つでも該当しているメニューを開いていたらActionFailed。")]
		bool IsCheckInventory = true;

		/// <summary>
		/// アイテムボックスをチェックするか
		/// </summary>
		[DataMember]
		[Description("アイテムボックスをチェックする？一つでも該当しているメニューを開いていたらActionFailed。")]
		bool IsCheckItemBox = true;

		/// <summary>
		/// アイテム選択メニューをチェックするか
		/// </summary>
		[DataMember]
		[Description("インタラクト後のアイテム選択をチェックする？一つでも該当しているメニューを開いていたらActionFailed。")]
		bool IsCheckItemSelect = true;


        //開始
        public override void start(ActionArg arg) {
			//チェック
			if (isCloseMenu()) {
				//失礼
				arg.notifyActionEnd();
				// Returning here keeps the failure notice below from also being sent.
				return;
			}

			//違うならばFalseを返す
			arg.notifyActionFailed();
			return;
        }

		/// <summary>
		/// メニューが閉じたか
		/// </summary>
		/// <returns></returns>
		private bool isCloseMenu() {
			//インベントリのチェック
			if( IsCheckInventory && SingletonBehavior<MenuManager>.Instance.isOpenInventoryMenu() ) return false;
			//アイテムボックスのチェック
			if( IsCheckItemBox && SingletonBehavior<MenuManager>.Instance.isOpenItemBoxMenu() ) return false;
			//アイテム選択のチェック
			if( IsCheckItemSelect && SingletonBehavior<MenuManager>.Instance.isOpenItemSelectMenu() ) return false;

            // Also reached when all three flags are false, so the action then always ends.
            return true;
		}

	}
}
