/*
 * A single staff-roll row. On awake it builds its own GUI controller, hides every text and the
 * logo, and makes the object destroy itself when the root panel's animation state finishes.
 * setupData then shows only the fields that the row type needs. It also starts the animation
 * partway in, at the given frame and speed, so frames that passed before the row was spawned are
 * made up.
 */
using via.attribute;

namespace app
{
	public class StaffRollRowGUI : DoomsBehavior
	{
		public static readonly string ControlPath = "/c_all";
		public static readonly string HeadTextPath = ControlPath + "/head/m_head";
		public static readonly string TitleTextPath = ControlPath + "/title/m_name";
		public static readonly string NameTextPath = ControlPath + "/name1/m_name";
		public static readonly string LogoTexturePath = ControlPath + "/logo/Texture0";

		//プライベートデータ変数
		private StaffRollData Data;
		private via.gui.GUIController GUIController;

		private via.gui.Panel ControlPanel;
		private via.gui.Text HeadText;
		private via.gui.Text TitleText;
		private via.gui.Text NameText;
		private via.gui.Texture LogoTexture;

		//GUIの用意
		protected override void doAwake()
		{
			base.doAwake();

			GUIController = new via.gui.GUIController(GameObject);
			GUIController.Component.Segment = 48;
			ControlPanel = GUIController.getObject<via.gui.Panel>(ControlPath);
			// Destroying the game object here is how a row normally ends; the staff roll only
			// removes rows itself when it closes.
			ControlPanel.StateFinished = delegate (via.gui.Control control)
			{//処理が終わったらGUIを削除
				via.GameObject.destroy(GameObject);
			};

			HeadText = GUIController.getObject<via.gui.Text>(HeadTextPath);
			HeadText.Visible = false;
			TitleText = GUIController.getObject<via.gui.Text>(TitleTextPath);
			TitleText.Visible = false;
			NameText = GUIController.getObject<via.gui.Text>(NameTextPath);
			NameText.Visible = false;
			LogoTexture = GUIController.getObject<via.gui.Texture>(LogoTexturePath);
			LogoTexture.Visible = false;
		}

		public void setupData(StaffRollData data, float elapsedFrame, float playSpeed)
		{
			Data = data;

			// Company shows the head text, Job shows the title and name texts, and Name shows only
			// the name text. The logo is not made visible here, so a row of any other type shows
			// no element.
			if (Data.DataType == StaffRollData.Type.Company)
			{
				HeadText.Visible = true;
				HeadText.MessageId = Data.CompanyId;
			}
			else if (Data.DataType == StaffRollData.Type.Job)
			{
				TitleText.Visible = true;
				TitleText.MessageId = Data.JobId;
				NameText.Visible = true;
				NameText.MessageId = Data.NameId;
			}
			else if (Data.DataType == StaffRollData.Type.Name)
			{
				NameText.Visible = true;
				NameText.MessageId = Data.NameId;
			}

			// Jumping the panel ahead by the elapsed frames keeps a row spawned late in line with
			// the schedule, and the controller's speed matches the roll's PlaySpeed.
			ControlPanel.PlayFrame = elapsedFrame;
			GUIController.Component.PlaySpeed = playSpeed;
		}
	}
}
