/*
 * Shows the active objectives as nested panels, up to three levels deep. onStart hides the three
 * template windows (main, sub, sub-sub) and measures each one's background height. onOpen asks
 * ObjectiveManager for the objective records, then CreateObjective walks them depth-first from the
 * root entries. It duplicates the matching template for each entry into a fresh container and
 * stacks the panels by adding each level's height. The container is removed on close, so every
 * opening rebuilds the list, and updateHighlight then marks the first listed objective based on
 * its flag.
 */
using System;
using via;
using via.gui;
using via.userdata;
using System.Collections.Generic;

namespace app
{
	public class ObjectiveGUI : MenuBase
	{
		/// <summary>
		/// メニューのタイプ
		/// </summary>
		public enum ModeDef
		{
			/// <summary>
			/// インベントリからかくにん
			/// </summary>
			Inventory = 0,
			/// <summary>
			/// マップから確認
			/// </summary>
			Map
		};

		/// <summary>
		/// 表示に必要なレベル
		/// </summary>
		enum Level
		{
			Main = 0,

			Sub,

			SubSub,
		}

		private const Int32 HierarchyMax = 3;
		private const Single DefaultPositionY = 0.0f;

		ObjectiveGUI.ModeDef _Mode;
		public ObjectiveGUI.ModeDef Mode
		{
			set
			{
				this._Mode = value;
				if ((bool)this.VrGuiBehavior)
				{
					// Tracking parameter 0 is used for Inventory and 1 for Map; the call is
					// skipped when there is no VR behaviour.
					this.VrGuiBehavior.setActiveTrackingParam((this._Mode == ModeDef.Inventory) ? 0 : 1);
				}
			}
		}

		/// <summary>
		/// 表示用パネル
		/// </summary>
		Window[] _ObjectivePanel = new Window[3];

		/// <summary>
		/// 表示レベル毎のパネルの高さ
		/// </summary>
		Single[] _PanelHeight = new Single[3];

		/// <summary>
		/// 名前の取得に必要なパス
		/// </summary>
		string[] _NamePath = new String[] { "main_state/m_name",
											   "sub_state/m_name",
											   "sub_sub_state/m_name"
										  };

		/// <summary>
		/// パネルを表示に使用するリスト
		/// </summary>		
		List<ObjectiveData> _ObjectiveList = new List<ObjectiveData>();
	
		/// <summary>
		/// メインパネル
		/// </summary>
		Panel _Main;

		/// <summary>
		/// パネルの元     
		/// </summary>
		Panel _GroupSource;

		/// <summary>
		/// Duplicateされたパネルの格納先
		/// </summary>
		Panel _Container;

		/// <summary>
		/// 次のDuplicateされたパネルの座標(Y値)   
		/// </summary>
		Single _ElemPositionY;

		GUIController _GUICtrl;

		protected override void onStart()
		{
			this._GUICtrl = new GUIController(base.GameObject);
			String Path = "/main";

			String Path2 = Path + "/c_objective";
			PanelInit(Level.Main, Path2 + "/c_main_object");
			PanelInit(Level.Sub, Path2 + "/c_sub_object");
			PanelInit(Level.SubSub, Path2 + "/c_sub_sub_object");

			// Heights are read once from each template's bg0 rectangle and later used as the
			// vertical step for that level.
			_PanelHeight[(Int32)Level.Main] = this.getBgHight(Path2 + "/c_main_object/main_state/bg_main/bg0");
			_PanelHeight[(Int32)Level.Sub] = this.getBgHight(Path2 + "/c_sub_object/sub_state/bg_sub/bg0");
			_PanelHeight[(Int32)Level.SubSub] = this.getBgHight(Path2 + "/c_sub_sub_object/sub_sub_state/bg_sub_sub/bg0");
		
			_Main = this.getGUIElement<Panel>(Path);
			_GroupSource = this.getGUIElement<Panel>(Path2);
		
			setSegment(GUISegmentOrder.Tutorial);
		}

		protected override void onOpen()
		{
			// A new container placed where the template group sits holds all duplicates for this
			// opening; onClose removes it.
			_Container = new Panel();
			_Container.Position = _GroupSource.Position;
			_Main.addChild(_Container);

			_ElemPositionY = DefaultPositionY;

			_ObjectiveList = SingletonBehavior<ObjectiveManager>.Instance.getEnableOvjectives();
			CreateObjective();

			updateHighlight();
		}

		protected override void onClose()
		{
			_Container.remove();
			_Container = null;
		}
		private void PanelInit(Level LevelNum, String Path)
		{
			this._ObjectivePanel[(int)LevelNum] = this.getGUIElement<Window>(Path);
			this._ObjectivePanel[(int)LevelNum].PlayState = "DEFAULT";
			this._ObjectivePanel[(int)LevelNum].Visible = false;
		}

		private Single getBgHight(String Path)
		{
			via.gui.Rect BgobjRect = this.getGUIElement<via.gui.Rect>(Path);
			return BgobjRect.Size.h;
		}

		/// <summary>
		/// Entries whose ParentId equals ObjectiveId are children, and the default "" selects root
		/// entries. Panels are placed in pre-order: if the main height were 40, root A goes at Y 0,
		/// Y becomes 40, and A's child B goes at Y 40. Recursion stops at level 3, and entries not
		/// reachable from a root are never shown. Returns the count of direct children built.
		/// </summary>
		private int CreateObjective(String ObjectiveId = "", int LevelNum = 0)
		{
			if (LevelNum >= 3)
			{
				return 0;
			}

			int subLength = 0;
			foreach (ObjectiveData data in _ObjectiveList)
			{
				if (data.ParentId != ObjectiveId)
				{
					continue;
				}

				Window NewPanel = createPanel(data.ObjectiveId, LevelNum);
				settingMessage(LevelNum, data.Message, NewPanel);

				int length = this.CreateObjective(data.ObjectiveId, LevelNum + 1);

				settingState(length, LevelNum, NewPanel);
				subLength++;
			}
			return subLength;
		}

		private Window createPanel(String ObjectiveId, Int32 LevelNum)
		{
			// Duplicate して目標管理パネル作る
			Window NewPanel = this._ObjectivePanel[LevelNum].duplicate(ObjectiveId) as Window;

			_Container.addChild(NewPanel);
			NewPanel.Position = new vec3(0.0f, this._ElemPositionY, 0.0f);
			NewPanel.Visible = true;

			return NewPanel;
		}

		private void settingMessage(Int32 LevelNum, System.Guid Message, Window NewPanel)
		{
			// テキスト情報取得してメッセージ入れる
			Text label = _GUICtrl.getObject<Text>(NewPanel, this._NamePath[LevelNum]);
			label.MessageId = Message;

			// Advancing Y here, before the children are built, is what puts each child below its
			// parent.
			this._ElemPositionY += _PanelHeight[LevelNum];
		}

		private void settingState(Int32 subLength, Int32 LevelNum, Window NewPanel)
		{
		}

		private void updateHighlight()
		{
			// Only the first entry of the list is considered.
			if (_ObjectiveList.Count == 0)
			{
				return;
			}

			Control control = _Container.getObject(_ObjectiveList[0].ObjectiveId) as Control;
			if (control == null)
			{
				return;
			}
			Panel highlight = control.getObject("highlight") as Panel;
			if (highlight == null)
			{
				return;
			}

			via.userdata.Variable variable = SingletonBehavior<ObjectiveManager>.Instance.getVariable(_ObjectiveList[0].ObjectiveName);
			// The highlight shows only while the flag exists, is a Bool and is false. The flag is
			// then set true, so the same objective is highlighted on one opening only; every other
			// case hides the highlight.
			if (variable != null && variable.TypeKind == TypeKind.Bool && !variable.Bool)
			{
				highlight.PlayState = "DEFAULT";
				variable.Bool = true;
			}
			else
			{
				highlight.PlayState = "DISABLE";
			}
		}
	}
}
