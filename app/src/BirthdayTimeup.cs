/*
 * Time-up menu that pauses the game when it opens. It closes itself after 8 seconds of
 * Application.ElapsedSecond, and closing asks for the result scene.
 */
using via.gui;
using via;

namespace app
{
	/// <summary>
	/// タイムアップ時の演出用メニュー
	/// </summary>
	public class BirthdayTimeup : MenuBase
	{
		protected override void onAwake() { }
		protected override void onStart() { }

		protected override void onOpen()
		{
			// Reset on every open, so each showing lasts the full 8 seconds.
			this.DrawTime = 8.0f;

			GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
		}

		protected override void onClose() { }

		protected override void onClosed()
		{
			BirthdayGameMaster.TransitionService.requestResultScene();
		}

		private float DrawTime;
		protected override void onOpenUpdate()
		{
			this.DrawTime -= Application.ElapsedSecond;

			if (this.DrawTime <= 0.0f)
			{
				MenuManager.Instance.closeBirthdayTimeupMenu();
			}
		}
	}
}
