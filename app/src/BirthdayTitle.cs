/*
 * Title menu for birthday mode. Decide starts a black fade-out, but only when the screen is fully
 * un-faded, and the menu closes when that fade ends. Cancel ends the mode and jumps to the "Title"
 * chapter. Closing fades back in and opens the select menu.
 */
using via.gui;
using via;
using app.Command;

namespace app
{
	/// <summary>
	/// 最初に出るタイトルメニュー
	/// </summary>
	public class BirthdayTitle : MenuBase
	{
		protected override void onAwake() { }
		protected override void onStart() { }
		protected override void onOpen() { }

		protected override void onClose()
		{
			BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
			MenuManager.Instance.openBirthdaySelectMenu();
		}

		protected override void onClosed() { }
		protected override void onOpenUpdate()
		{
			if (MenuManager.Instance.Command.isSatisfy(UICommandID.Decide, true))
			{
				// The OffBlack check stops repeated Decide presses during a fade from starting
				// another fade and adding fadeoutEvent twice.
				if (BlackOutManager.Instance != null && BlackOutManager.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
				{
					BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
					BlackOutManager.Instance.FadeEndAction += this.fadeoutEvent;
				}
			}
			else if (MenuManager.Instance.Command.isSatisfy(UICommandID.Cancel, true))
			{
				BirthdayGameMaster.Instance.notifyModeEnd();
				GameManager.Instance.chapterJumpRequest("Title", false, "BirthdayMaster");
			}
		}

		private void fadeoutEvent()
		{
			if (BlackOutManager.Instance != null)
			{
				// A fade end that leaves the screen OffBlack is ignored, and the handler stays
				// subscribed for the next one.
				if (BlackOutManager.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
				{
					return;
				}

				if (BlackOutManager.Instance.FadeEndAction != null)
				{
					// The handler unsubscribes itself before closing, so a later fade end does not
					// close the menu again.
					BlackOutManager.Instance.FadeEndAction -= this.fadeoutEvent;
				}
			}

			MenuManager.Instance.closeBirthdayTitleMenu();
		}
	}
}
