/*
 * Opens the video tape selection menu through MenuManager and decides each frame whether this
 * interaction is enabled. update recomputes IsEnable before the base update runs. onOpenMenu
 * passes MenuManager the optional display object together with the same _Settings list that update
 * checks.
 */
using System.Collections.Generic;
using via.attribute;

namespace app
{
	/// <summary>
	/// 360ビデオテープを選択するメニューを開くクラス。 for 360camera
	/// </summary>
	public class InteractVideoSelect : InteractOpenMenuBase
	{
		[DataMember]
		[DescriptionAttribute("動画を再生するオブジェクト。\nOrderListのTextureDispコマンドの「Movie Disp Object」を上書きする")]
		private via.GameObjectRef _MovieDispObject;

		/// <summary>
		/// ビデオテープインタラクト設定SO
		/// </summary>
		[DataMember]
		private List<VideoTapeSelectMenu.SettingElement> _Settings = new();

		/// <summary>
		/// ビデオテープのデータ一覧
		/// </summary>
		public List<VideoTapeSelectMenu.SettingElement> Settings { get { return _Settings; } }


		/// <summary>
		/// メニューを開く
		/// </summary>
		protected override void onOpenMenu()
		{
			//動画オブジェクトを決定
			via.GameObject dispObject = null;
			// An empty reference makes dispObject stay null, so the menu gets no display object
			// from this component.
			if (_MovieDispObject.IsEmpty == false)
				dispObject = _MovieDispObject.Target;
			SingletonBehavior<MenuManager>.Instance.openVideoTapeSelectMenu(dispObject, _Settings);
		}

		/// <summary>
		/// 継承クラスによる更新処理
		/// </summary>
		public override void update()
		{
			bool isEnable = true;

			//fsmが動いてたらダメよ
			if (_Settings != null && _Settings.Count > 0)
			{
				// The first setting whose target carries an Fsm that queryExecute(0) reports true
				// disables the interaction. Settings with no target or no Fsm are skipped.
				foreach (var setting in _Settings)
				{
					if (setting.ExecFsmObj.Target != null)
					{
						via.fsm.Fsm fsm = setting.ExecFsmObj.Target.getSameComponent<via.fsm.Fsm>();
						if (fsm != null)
						{
							if (fsm.queryExecute(0))
							{
								isEnable = false;
								break;
							}
						}
					}
				}
			}
			//どっちのテープも取得してないならダメよ
			if (GameManager.getFsmGlobalBoolValue("s0110_PL_VideoTapeA_Get") == false
				&& GameManager.getFsmGlobalBoolValue("s0110_PL_VideoTapeB_Get") == false)
			{
				// This fires only when both global flags are false, so having either tape is
				// enough to keep the interaction enabled.
				isEnable = false;
			}

			//格納
			if (isEnable)
				IsEnable = true;
			else
				IsEnable = false;

			//親も更新処理
			base.update();
		}
	}
}
