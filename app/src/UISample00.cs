/*
 * Drives a sample GUI panel from the gamepad. start builds a GUI controller for this object and
 * fetches Panel0, and update maps D-pad directions to named panel states.
 */
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Test/Sato")]
	public class UISample00 : Behavior
	{
		// コントローラ
		via.gui.GUIController GUI;

		// ゲームオブジェクト
		via.gui.Panel Panel0;

		/// <summary>
		/// スタート時に呼ばれる関数
		/// </summary>
		public override void start()
		{
			// 初期化
			GUI = new via.gui.GUIController(GameObject);
			// The controller itself is the condition here, so this relies on via's conversion of
			// it to bool; when that is false, Panel0 is left unset.
			if (GUI)
			{
				Panel0 = GUI.getObject <via.gui.Panel>(via.gui.asset.Sample00.Panel0);
				Panel0.StateFinished = StateFinished;
			}
		}

		/// <summary>
		/// 毎フレームのアップデート関数
		/// </summary>
		public override void update()
		{
			// 操作
			var btn = via.hid.GamePad.MergedDevice.Button;

			// Checked in the order Up, Right, Left, Down, and the first held button returns, so Up
			// and Down together give FADE_IN. A held button reassigns the state on every frame.
			if ((btn & via.hid.GamePadButton.Up) != 0)
			{
				Panel0.PlayState = "FADE_IN";
				return;
			}

			if ((btn & via.hid.GamePadButton.Right) != 0)
			{
				Panel0.PlayState = "FADE_OUT";
				return;
			}

			if ((btn & via.hid.GamePadButton.Left) != 0)
			{
				Panel0.PlayState = "DEFAULT";
				return;
			}

			if ((btn & via.hid.GamePadButton.Down) != 0)
			{
				Panel0.PlayState = "DISABLE";
			}
		}

		/// <summary>
		/// ステート終了のコールバック関数
		/// </summary>
		void StateFinished(via.gui.Control ctrl)
		{
		}
	}
}
