/*
 * Shows a difficulty list, mirrors the highlighted row into the guide text, and on decide stores
 * the chosen difficulty and starts the next game flow. onOpen picks which of two list panels is
 * live from an FSM flag and hides the other, and the live list's selection events feed
 * updateGuide. Each frame onOpenUpdate reasserts that visibility split, then handles decide or
 * cancel. What cancel does depends on Mode.
 */
using System;
using via;
using via.gui;
using debug = via.debug;

namespace app {

/// <summary>
/// 難易度選択画面
/// </summary>
public class DifficultySelectGUI  : MenuBase {
	GUIElementCache<SimpleList> _List;
	GUIElementCache<SimpleList> _ListDmy;
	/// <summary>
	/// Indexed by list row; updateGuide reads it through getGuideMsgID, which logs an error and
	/// falls back to the first entry when the row is out of range.
	/// </summary>
	System.Guid[] GuideMsgIDs = { via.gui.MsgID.Difficulty_Normal_Desc, via.gui.MsgID.Difficulty_Hard_Desc, via.gui.MsgID.Difficulty_Impossible_Desc };
	/// <summary>
	/// Row 0 is Easy, 1 is Normal and 2 is Hard; getDifficult returns Easy for any other row,
	/// without logging.
	/// </summary>
	GameManager.Difficulty[] Difficultys = { GameManager.Difficulty.Easy, GameManager.Difficulty.Normal, GameManager.Difficulty.Hard };
	/// <summary>
	/// Reused across updates: only its description ID is swapped before the icon is restarted.
	/// </summary>
	GuideIcon.SettingData _GuideSetting = new GuideIcon.SettingData("guide0", via.gui.MsgID.Difficulty_Normal_Desc);

	#region プロパティ
	public enum ModeDef{
		BootFlow,	//起動フローから遷移
		Title,		//タイトル画面から遷移
	};
	/// <summary>
	/// Set by the opener before the menu opens; it decides both the cancel path and which request
	/// setNextProcess sends.
	/// </summary>
	public ModeDef Mode { get; set; }
	public bool IsMainMenuReturn { get; set; }
	#endregion


	#region オーバーライド
	protected override void onStart () {
		this.setSegment(GUISegmentOrder.FirstBootMenu);
	}

	protected override void onOpen () {
		string panelPath, panelDmyPath;

		// With the flag set SimpleList0 is the live list, otherwise SimpleList1, so the panel in
		// use follows this FSM flag.
		if (GameManager.getFsmGlobalBoolValue("ClearCasualOrNormal_Unlocked")) {
			panelPath = "main/SimpleList0";
			panelDmyPath = "main/SimpleList1";
		}else{
			panelPath = "main/SimpleList1";
			panelDmyPath = "main/SimpleList0";
		}

		GUIController guiControl = new GUIController(this.GameObject);
		this._List = new GUIElementCache<SimpleList>(panelPath, guiControl);
		this._ListDmy = new GUIElementCache<SimpleList>(panelDmyPath, guiControl);

		if (this._List.Element != null) {
			this._List.Element.Visible = true;
			this._List.Element.Interactive = true;
			this._List.Element.SelectionChanged = eventSelectionChanged;
		}
		if (this._ListDmy.Element != null) {
			this._ListDmy.Element.Visible = false;
			this._ListDmy.Element.Interactive = false;
		}

		this.setSegment(GUISegmentOrder.FirstBootMenu);
		this._List.Element.Interactive = true;
		// Opens with row 1 highlighted, which maps to Normal in Difficultys.
		this._List.Element.SelectedIndex = 1;
		this.IsMainMenuReturn = false;
		
		this.startGuideIcon(this._GuideSetting, "");
	}

	protected override void onClose () {
		this._List.Element.Interactive = false;
		this.endGuideIcon("");
	}
	
	protected override void onClosed () {}

	protected override void onOpenUpdate () {
        if (this._List.Element != null)
        {
            this._List.Element.Visible = true;
        }
        if (this._ListDmy.Element != null)
        {
            this._ListDmy.Element.Visible = false;
        }
		if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Decide, true)) {
			RequestClose = true;
			// The selection is stored before setNextProcess, so the new difficulty is already set
			// when the next chapter or new game is requested.
			this.applySaveData(this._List.Element.SelectedIndex);
			this.setNextProcess();
		}else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(app.Command.UICommandID.Cancel, true)) {
			// From Title the caller reads IsMainMenuReturn; from BootFlow the first setting menu
			// is opened directly.
			if (Mode == ModeDef.Title) {
				IsMainMenuReturn = true;
				RequestClose = true;
			}else if (Mode == ModeDef.BootFlow) {
				RequestClose = true;
				// 初期設定画面へ
				SingletonBehavior<MenuManager>.Instance.openFirstSettingMenu(FirstSettingMenu.ModeDef.Normal);
			}
		}
	}
	#endregion


	#region プライベート
	void updateGuide(uint selectIndex) {
		System.Guid desc = this.getGuideMsgID(selectIndex);
		this._GuideSetting.Desc_MessageID = desc;
		this.startGuideIcon(this._GuideSetting, "");
	}
	System.Guid getGuideMsgID(uint index) {
		if (GuideMsgIDs.Length <= index) {
			debug.errorLine(this.GameObject, "難易度設定画面:操作ガイドのメッセージ取得に失敗！正しいメッセージが表示されません。");
			return GuideMsgIDs[0];
		}
		return GuideMsgIDs[index];
	}
	void applySaveData(uint selectIndex) {
		SingletonBehavior<GameManager>.Instance.gameDifficulty = this.getDifficult(selectIndex);
	}
	GameManager.Difficulty getDifficult(uint index) {
		if (Difficultys.Length <= index) {
			return Difficultys[0];
		}
		return Difficultys[index];
	}

	void eventSelectionChanged() {
		if (this._List == null) {
			return;
		}

		this.updateGuide(this._List.Element.SelectedIndex);
	}

	/// <summary>
	/// Any other Mode value sends no request, though the menu still closes.
	/// </summary>
	void setNextProcess() {
		switch (this.Mode) {
			case ModeDef.BootFlow:
				SingletonBehavior<GameManager>.Instance.nextChapterJumpRequest();
				break;
			case ModeDef.Title:
				SingletonBehavior<GameManager>.Instance.newGameRequest();
				break;
		}
	}
	#endregion
};

}
