/*
 * Runs a two-item Resume/Quit pause menu on pad 1. Decide closes the window and ignores further
 * input; Cancel or stick up selects Resume, and LDown or stick down selects Quit. Once the
 * window's close animation reaches DISABLE, the object stops updating and drawing. initialize
 * relies on awake having looked up the window and buttons.
 */
using via;
using via.attribute;
using via.gui;
using via.hid;
using app;

using Debug = via.debug;

namespace AppE3
{
	[MenuCategory("E3UI")]
	public class E3UI0300 : Behavior
	{
		public enum Selection { Resume, Quit, Max };
		public Selection CurrentSelection { get { return selection; } }

		const float PadAxisMargin = 0.5f;
		/// <summary>
		/// Starting at Max means the first Select(Resume) differs and sets the button highlight.
		/// </summary>
		Selection selection = Selection.Max;
		bool decided = false;

		GUIController GUI;
		Window window;
		SelectItem[] buttons = new SelectItem[(int)Selection.Max];

		public void initialize()
		{
			//タイトルでの初期化処理
			window.Open = true;
			decided = false;
			Select(Selection.Resume, true);

			GameObject.UpdateSelf = true;
			GameObject.DrawSelf = true;
		}

		override public void awake()
		{
			GUI = new GUIController(GameObject);
			window = GUI.getObject<Window>("main");

			Window win = window;
			win.StateFinished += StateFinished;

			buttons[(int)Selection.Resume] = GUI.getObject<SelectItem>("main/c_pause/btn0");
			buttons[(int)Selection.Quit] = GUI.getObject<SelectItem>("main/c_pause/btn1");
		}

		override public void update()
		{
			if (decided)
				return;

			//入力によるメニュー選択
			var PadDecice = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1).getDevice();
			// Decide is checked first, so it wins over a selection move pressed in the same frame.
			if ((PadDecice.ButtonDown & GamePadButton.Decide) != 0)
			{
				window.Open = false;
				decided = true;
			}
			else if ((PadDecice.ButtonDown & GamePadButton.Cancel) != 0 || PadDecice.AxisL.y > PadAxisMargin)
			{
				Select(Selection.Resume);
			}
			else if ((PadDecice.ButtonDown & GamePadButton.LDown) != 0 || PadDecice.AxisL.y < -PadAxisMargin)
			{
				Select(Selection.Quit);
			}
		}

		private void Select(Selection newSelection, bool force = false)
		{
			if (selection != newSelection)
			{
				// Exactly one button is left highlighted, the one matching the new selection.
				for (int i = 0; i < buttons.Length; i++)
					buttons[i].Selected = i == (int)newSelection;

				selection = newSelection;
			}
		}

		private void StateFinished(Control control)
		{
			if (control == window && window.PlayState == "DISABLE")
			{
				GameObject.UpdateSelf = false;
				GameObject.DrawSelf = false;
			}
		}
	}
}
