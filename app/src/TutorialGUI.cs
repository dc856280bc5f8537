/*
 * Shows one tutorial message. setParam stores a message ID, onOpen writes it into the key-help
 * text element, and the FSM global flag "OpenTutorial" stays true from onOpen until onClose.
 * setParam must be called before open for the ID to be shown.
 */
using System;
using via;
using via.gui;
using via.motion;
using app.vr;

namespace app
{
	/// <summary>
	/// 遊び方メニュー
	/// </summary>
	[via.attribute.MenuCategoryAttribute("Behavior/UI/")]
	public class TutorialGUI : MenuBase
	{
		#region Member
		GUIElementCache<Text> _TextElement;

		private static readonly string TutorialCheckFlag_OpenTutorial = "OpenTutorial";

		#endregion

		protected override bool IsDipHUDOff { get { return true; } }

		public Guid MessageID
		{
			get { return _MessageID; }
		}

		public void setParam(Guid messageID)
		{
			_MessageID = messageID;
		}

		protected override void onAwake()
		{
			//ロード順を変更
			setSegment(GUISegmentOrder.Tutorial);
			//GUI部品を取得
			_TextElement = new GUIElementCache<Text>("c_keyhelp/keyhelp/keyhelp_mes/m_name", GUIControl);
		}

		protected override void onOpen()
		{
			// 渡されていたメッセージIDを描画する.
			setupDisp(_MessageID);
			// Lets FSM graphs check that a tutorial is on screen; onClose sets the flag back to
			// false.
			GameManager.setFsmGlobalBoolValue(TutorialCheckFlag_OpenTutorial, true);
		}
		protected override void onClose()
		{
			GameManager.setFsmGlobalBoolValue(TutorialCheckFlag_OpenTutorial, false);
		}

		/// <summary>
		/// 表示を構築する.
		/// </summary>
		/// <param name="messageID"></param>
		private void setupDisp(Guid messageID)
		{
			if (_TextElement.Element != null)
			{
				// An empty ID clears the text instead of leaving the previous message on screen.
				if (messageID != Guid.Empty)
				{
					_TextElement.Element.MessageId = messageID;
				}
				else
				{
					_TextElement.Element.Message = "";
				}
			}
		}

		#region Data
		//表示メッセージID
		private Guid _MessageID = Guid.Empty;
		#endregion
	}
}
