/*
 * Shows TitleName with a prompt mid-screen and, on any button press, acts by title: "MainMenu"
 * requests a new game through the scene transition controller and releases the menu pause, while
 * "EndCard" asks the game manager to jump to the Title chapter. Input is read before drawing each
 * update.
 */
using via;

namespace app
{
	public class TransitionTest : Behavior
	{
		public string TitleName;
		void inputProc()
		{
			if (MergeDevice.getAnyButtonDown())
			{
				// Without a transition controller nothing happens, even for EndCard, which itself
				// calls GameManager.
				if(SingletonBehavior<AAASceneTransitionController>.Instance)
				{
					if(TitleName == "MainMenu")
					{
						SingletonBehavior<AAASceneTransitionController>.Instance.requestNewGame();
						GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
					}					
					else if(TitleName == "EndCard")
					{
						SingletonBehavior<GameManager>.Instance.chapterJumpRequest("Title", false, "");
					}
				}
			}

			// 左
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.LStickLeft))
			{
			}

			// 右
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.LStickRight))
			{
			}

			// 上
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.LStickUp))
			{
			}

			// 下
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.LStickDown))
			{
			}

			// A
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.RDown))
			{
			}

			// B
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.RRight))
			{
			}

			// X
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.RLeft))
			{
			}

			// Y
			if (MergeDevice.getButtonDown(via.hid.GamePadButton.RUp))
			{
			}
		}

		void drawProc()
		{
			via.gui.debug.drawString(TitleName, new Point(SceneManager.MainView.Size.w * 0.5f, SceneManager.MainView.Size.h * 0.5f), new Size(16, 16), Color.White);
			// Twenty pixels under the title; e.g. a 1920x1080 view puts it at (960, 560).
			via.gui.debug.drawString("Press AnyKey", new Point(SceneManager.MainView.Size.w * 0.5f, SceneManager.MainView.Size.h * 0.5f + 20), new Size(16, 16), Color.White);
		}

		public override void update()
		{
			inputProc();
			drawProc();
		}

	}
}
