/*
 * Drives a help panel that shows an entry's title and description in one of several layouts chosen
 * by State. setState switches the panel's play state and caches the Text elements of that layout.
 * setText or setHighlightText then write message IDs into whichever of those elements are cached,
 * skipping null ones. In Highlight state the per-frame update counts down from _HighlightTime and
 * requests closing once the counter drops below zero. onStart must run before setState, since it
 * creates the panel cache that every state change writes to.
 */
using System;

using via;
using via.gui;
using debug = via.debug;
using via.attribute;

namespace app {

/// <summary>
/// 詳細ヘルプ検索画面
/// </summary>
public class DetailSearchGUI : MenuBase {
	/// <summary>
	/// Each state maps to one panel play state in setState; Highlight also starts a guide icon and
	/// a close timer.
	/// </summary>
	public enum State {
		// 項目名と説明を表示する
		TitleAndExp,
		// 説明だけを表示する
		ExpOnly,
		// 何も表示しない
		Nothing,
		// 自動で閉じる
		Highlight,
	}

	State _NowState;
	/// <summary>
	/// Cached by setState for the active layout and set to null when that layout has no such field,
	/// so writers check for null instead of querying again.
	/// </summary>
	Text _TitleTextElem;
	Text _ExpTextElem;
	GUIElementCache<Panel> _MainPanel;

	/// <summary>
	/// Seconds the Highlight state stays open; copied into _HighlightTimeCounter each time
	/// Highlight is entered.
	/// </summary>
	[DataMember]
	float _HighlightTime = 3.00f;
	float _HighlightTimeCounter;

	
	#region プロパティ
	public DetailSearchGUI.State NowState{
		get{ return this._NowState; }
	}

	protected override bool IsDipHUDOff {
		get {
			return true;
		}
	}
	#endregion


	#region パブリック
	public void setState( State state ){
		this._NowState = state;

		switch( this._NowState ){
			case DetailSearchGUI.State.TitleAndExp :
				this._MainPanel.Element.PlayState = "detail_search1";

				this._TitleTextElem = this.getGUIElement<Text>("c_detail_search/detail_search1/m_title");
				this._ExpTextElem = this.getGUIElement<Text>("c_detail_search/detail_search1/m_exp");
				break;

			case DetailSearchGUI.State.ExpOnly :
				// Always starts in the detail_search0 layout; setText may switch to detail_search2
				// once it knows the message kind.
				this.changeStateExpOnly(true);
				break;

			case DetailSearchGUI.State.Nothing :
				this._MainPanel.Element.PlayState = "DISABLE";

				this._TitleTextElem = null;
				this._ExpTextElem = null;
				break;

			case DetailSearchGUI.State.Highlight :
				this._MainPanel.Element.PlayState = "highlight0";

				this._TitleTextElem = this.getGUIElement<Text>("c_detail_search/highlight0/m_title");
				this._ExpTextElem = null;

				// Resetting the counter here gives a full period on every entry into Highlight;
				// with the default 3.0 and 1/60 s frames, close is requested after about 180
				// frames.
				this._HighlightTimeCounter = this._HighlightTime;

				//アイコンだけ表示
                GuideIcon.SettingData iconData;
                // An empty description ID is passed, so only the icon is set up; onClose ends it.
                iconData = new GuideIcon.SettingData("guide3", System.Guid.Empty);
                this.startGuideIcon(iconData, "");

				break;

			default :
				via.debug.errorLine( "未対応のStateです。" );
				break;
		}
	}

	private void changeStateExpOnly( bool isInteractMsg ){
		if( isInteractMsg ){
			//char / item を参照する特殊なメッセージ
			this._MainPanel.Element.PlayState = "detail_search0";

			this._TitleTextElem = null;
			this._ExpTextElem = this.getGUIElement<Text>("c_detail_search/detail_search0/m_exp");

		}else{
			//通常文字列を表示するとき
			this._MainPanel.Element.PlayState = "detail_search2";
			this._TitleTextElem = null;
			this._ExpTextElem = this.getGUIElement<Text>("c_detail_search/detail_search2/m_exp");
		}
	}

	public void setText( System.Guid titleMsgID, System.Guid expMsgID ){
		if( this._NowState == DetailSearchGUI.State.ExpOnly ){
			// ExpOnly picks its layout per message: interact messages use detail_search0 and
			// others use detail_search2, and the cached exp element follows the layout.
			bool isInteractMsg = MessageSystem.isInteractMessage( titleMsgID );
			this.changeStateExpOnly( isInteractMsg );

			// In ExpOnly the title ID is what gets shown, in the exp field, and expMsgID is
			// ignored.
			if( titleMsgID != System.Guid.Empty && this._ExpTextElem != null ){
				//ExpOnlyの場合はタイトル枠とみなして格納
				this._ExpTextElem.MessageId = titleMsgID;
			}

		}else{
			// Empty IDs leave the previous message in place rather than clearing it.
			if( titleMsgID != System.Guid.Empty && this._TitleTextElem != null ){
				this._TitleTextElem.MessageId = titleMsgID;
			}
			if( expMsgID != System.Guid.Empty && this._ExpTextElem != null ){
				this._ExpTextElem.MessageId = expMsgID;
			}
		}
	}

	public void setHighlightText( string itemDataID ){
		ItemData data = SingletonBehavior<ItemManager>.Instance.findItemData( itemDataID );
		if( data == null ){
			debug.errorLine( this.GameObject, "DetailSearchGUI:強調表示に表示するアイテムのデータが見つかりませんでした。["+itemDataID+"]" );
			return;
		}

		// Only non-null in TitleAndExp or Highlight, so in the other states the item name is
		// dropped without notice.
		if( this._TitleTextElem != null ){
			this._TitleTextElem.MessageId = data.NameMsg;
		}
	}

	#endregion


	#region オーバーライド
	protected override void onStart(){
		this.setSegment( GUISegmentOrder.PharmacyDictionary );
		this._MainPanel = new GUIElementCache<Panel>("c_detail_search", GUIControl);
	}

	protected override void onOpen() {
        // Set while open in stereo mode and cleared in onClose, so the two calls must stay paired.
        if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
            SingletonBehavior<MenuManager>.Instance.setForceCloseGuideVR(true);
        }
	}

	protected override void onClose(){
		this.endGuideIcon( "" );

        if (app.vr.VrManager.IsStereoModeWithInstanceCheck) {
            SingletonBehavior<MenuManager>.Instance.setForceCloseGuideVR(false);
        }
	}

	protected override void onOpenUpdate(){
		if( this._NowState == DetailSearchGUI.State.Highlight ){
			this.updateHighlight();
		}
	}
	#endregion


	#region プライベート
	private void updateHighlight(){
		this._HighlightTimeCounter -= via.Application.ElapsedSecond;
		// The check is strictly below zero; a zero _HighlightTime still closes on the first
		// update, once elapsed time is subtracted.
		if( this._HighlightTimeCounter < 0.00f ){
			this.RequestClose = true;
		}
	}
	#endregion

};

}
