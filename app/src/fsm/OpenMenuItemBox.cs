/*
 * Opens the item box menu from an FSM and adds to the telemetry and achievement counters when
 * those singletons exist. When _IsActionEndWaitCloseMenu is set, the returned handle is kept and
 * update ends the action once the menu reports closed; otherwise the action ends right after
 * opening.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
	// アイテムボックスのメニュー
	[DisplayName("appFsm.OpenMenuItemBox")]
	public class OpenMenuItemBox : via.fsm.Action
	{
		[DataMember]
		[Description("メニューが閉じられるまでActionEndを待つ？チェック無しの場合はメニュー開くと同時にActionEndが来る。")]
		private bool _IsActionEndWaitCloseMenu = false;

		private MenuHandle _ItemBoxMenuHandle;

		public override void start(ActionArg arg)
		{
			MenuHandle itemBoxMenuHandle = MenuManager.Instance.openItemBoxMenu();
			// A null handle means the menu did not open: the action ends at once and neither
			// counter is increased.
			if (itemBoxMenuHandle == null)
			{
				arg.notifyActionEnd();
				return;
			}
			if (_IsActionEndWaitCloseMenu == true)
            {
				_ItemBoxMenuHandle = itemBoxMenuHandle;
            }
            else
            {
				arg.notifyActionEnd();
            }

			// テレメトリスログの取得
			if( Telemetry.Instance != null ){
				Telemetry.Instance.addCountOthers( Telemetry.OtherCountType.CountOfOpenItemBox );
			}

            // アチーブメント進捗を送る。
            if (Achievement.Instance != null)
            {
                Achievement.Instance.addCount(Achievement.VariablesTagID.CountOfOpenItemBox);
            }
		}

		public override void update(ActionArg arg)
		{
			if (isCloseMenu() == true)
			{
				_ItemBoxMenuHandle = null;
				arg.notifyActionEnd();
			}
		}

		/// <summary>
		/// A null handle counts as closed, which also covers the case where no handle was stored
		/// because waiting was off.
		/// </summary>
		private bool isCloseMenu()
		{
			if (_ItemBoxMenuHandle == null)
			{
				return true;
			}

			return _ItemBoxMenuHandle.isClosed();
		}
	}

}
