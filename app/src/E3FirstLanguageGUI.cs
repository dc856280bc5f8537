/*
 * Shows a language selection list and applies the choice before closing. onStart caches the
 * SimpleList and keeps the object hidden; onOpen registers step handlers with a ProcStepHelper and
 * enters Main, and onOpenUpdate then drives whichever step is current. Main builds an OptionList
 * of languages from the system save data, fills the list rows, and refreshes values and the guide
 * each frame until Decide is pressed on row 3. That moves to ChangeFont, which applies all
 * save-data items and requests close once applying ends or the new language's font is loaded.
 */
using System;
using via;
using app;
using app.cutin;

namespace app {

    public class E3FirstLanguageGUI : MenuBase {
		        
        /// <summary>
        /// Public sound identifiers, hashed once at type initialisation with str.makeHash.
        /// </summary>
        public static readonly uint STRG_BACK                = str.makeHash("SND_DF_SYSTEM_ID_OPTION_BACK");
        public static readonly uint STRG_CURSOL              = str.makeHash("SND_DF_SYSTEM_ID_OPTION_CURSOL");
        public static readonly uint STRG_CHENGE_VALUE        = str.makeHash("SND_DF_SYSTEM_ID_OPTION_CHENGE_VALUE");
        public static readonly uint STRG_DECIDE              = str.makeHash("SND_DF_SYSTEM_ID_OPTION_SAVE_CURSOL");

        public enum ModeDef {
            First,
            Normal,
            Back
        }

        /// <summary>
        /// Read only in changeStepMain, where Back skips restoring the previous option values and
        /// First and Normal restore them.
        /// </summary>
        public ModeDef Mode { get; set; }

        private enum Step {
            SystemSave,
            SystemLoadWait,
            Main,
            ChangeFont,
            GoNext,
        }

        //GUIElemName : GUIのリストエレメント名
        //guideDescriptMsgID : ガイド説明メッセージID
        private class StepParam {

            public Step Step;
            public string GUIElemName;
            public Guid GuideDescriptMsgID;

            public StepParam( Step step , string elemName , Guid guideMsgID ) {
                Step = step;
                GUIElemName = elemName;
                GuideDescriptMsgID = guideMsgID;
            }
        }
                        
        /// <summary>
        /// _RList wraps the GUI SimpleList rows; _OptionList holds the language values they
        /// display, is rebuilt on each entry to Main, and is disposed on close.
        /// </summary>
        private GUIElementCache<via.gui.SimpleList> _RList = null;
        private OptionList _OptionList = null;

        private ProcStepHelper _Step = new ProcStepHelper();

        private SystemData _saveData = null;

        //port of "OptionConfigGUI"
        private int _SaveWait;

        /// <summary>
        /// START.
        /// </summary>
        protected override void onStart() {

            //リストメニュー
            _RList = new GUIElementCache<via.gui.SimpleList>("main/SimpleList" , GUIControl );
            // Interactive stays off until changeStepMain turns it on, so no input reaches the list
            // before the options exist.
            if (_RList.Element != null) {

                _RList.Element.SelectionChanged = this.selectionChangedSub;
                _RList.Element.Interactive = false;
                _RList.Element.Visible = true;
            }

            //コンフィグは初期をOFFにしとく
            GameObject.DrawSelf = false;
        }

        private bool IsSkipFirstCursolSound = false;

        /// <summary>
        /// Plays the cursor sound except on the first change after each open. Then, while the menu
        /// is open and both lists exist, it makes the option entry at the new row active and
        /// refreshes the guide text.
        /// </summary>
        private void selectionChangedSub() {

            // The flag set in onOpen absorbs exactly one selection change, so the first change
            // after opening is silent.
            if ( IsSkipFirstCursolSound ) {
                IsSkipFirstCursolSound = false;
            }
            else {
                MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Cursol );
            }
            
            if ( IsOpen == false ) return;

            if ( _RList == null ) {
                return;
            }

            if ( _OptionList == null ){
                return;
            }
            _OptionList.setActive((int)_RList.Element.SelectedIndex);
            
            updateSubGuideIcon();
        }
        

        /// <summary>
        /// OPEN.
        /// </summary>
        protected override void onOpen() {

            // Stays hidden until changeStepMain has filled the rows.
            GameObject.DrawSelf = false;

            setSegment( GUISegmentOrder.Title );

            IsSkipFirstCursolSound = true;

            // Handlers are cleared and re-registered on every open, so each open starts from a
            // fresh step table before entering Main.
            _Step.clearElement();
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain));
            _Step.addElement(new ProcStepHelper.Element((int)Step.SystemSave, changeStepSystemSave, updateStepSystemSave));
            _Step.addElement(new ProcStepHelper.Element((int)Step.SystemLoadWait, changeStepSystemLoadWait , updateStepSystemLoadWait)); 
            _Step.addElement(new ProcStepHelper.Element((int)Step.ChangeFont, changeStepChangeFont, updateStepChangeFont));
                        
            // Turned on for the lifetime of this menu and turned back off in onClose.
            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = true;

            _Step.changeStep( (int)Step.Main );
        }
                
        /// <summary>
        /// サブメニューを作成する
        /// </summary>
        private void createSubMenu() {

			//アイテムのボタンつかってないのでSpecialのデフォルト値（３）にしてる

            _RList.Element.SelectedIndex = 3;
             
            updateSubmenuItems();
        }

        /// <summary>
        /// サブメニュー更新.
        /// </summary>
        private void updateSubMenu() {
            
            string mValuePath = "/list_text/m_value";
            string viewArrowLPath = "/list_text/c_arw_L";
            string viewArrowRPath = "/list_text/c_arw_R";
                        
            foreach ( via.gui.SelectItem cont in _RList.Element.Items ) {
                cont.Visible = true;
                cont.CanSelect = true;

                var mValueElement = cont.getObject(mValuePath) as via.gui.Text;
                var viewArrowLElement = cont.getObject(viewArrowLPath) as via.gui.Panel;
                var viewArrowRElement = cont.getObject(viewArrowRPath) as via.gui.Panel;
                
                //指定されたメニュー項目じゃなければ表示しない
                if (cont.ListIndex >= _OptionList.Items.Count) {
                    continue;
                }
                
                //選択項目を検索.下位の項目を設定しないとデータが飛ぶ・・・.
                var item = _OptionList.Items[cont.ListIndex];

                if( item._ItemMode != OptionListItem.Mode.Normal ){
                    continue;
                }
                
                // The displayed value comes from the entry at the item's SelectIndex: its message
                // ID when one is set, otherwise its literal text.
                var msgID = item._Items[item.SelectIndex].DispMessageID;
                if (msgID != Guid.Empty) {
                    //RuntimeWarningで詰まったためMessageID入れ
                    mValueElement.MessageId = msgID;
                } else {
                    mValueElement.Message = item._Items[item.SelectIndex].DispMessageText;
                }
                mValueElement.Visible = true;
                viewArrowLElement.Visible = true;
                viewArrowRElement.Visible = true;
                
                if (item.IsDisable == true) {
                    cont.Enabled = false;
                    cont.Visible = false;
                    cont.CanSelect = false;
                }else{
                    //矢印アニメ（１回のみ
                    switch ( item.ArrowAnimFlag ) {
                        case OptionMenu.ArrowDirc.Left:
                            viewArrowLElement.PlayState = "DECIDE";
                            viewArrowLElement.PlayFrame = 0;
                            item.ArrowAnimFlag = OptionMenu.ArrowDirc.None;
                            break;
                        case OptionMenu.ArrowDirc.Right:
                            viewArrowRElement.PlayState = "DECIDE";
                            viewArrowRElement.PlayFrame = 0;
                            item.ArrowAnimFlag = OptionMenu.ArrowDirc.None;
                            break;
                    }
                }
                
            }//foreach
            
            // _OptionList.update runs only while the list is interactive, so it is skipped while
            // OptionManager is applying and after ChangeFont locks the list.
            if( _RList.Element.Interactive ){
                _OptionList.update();
            }
		}
		
        /// <summary>
        /// Writes each option's name message ID into the title text of its matching row; rows
        /// beyond the option count are left as they are.
        /// </summary>
        private void updateSubmenuItems() {
            
            string mTitlePath = "/list_text/m_title";
            
            foreach ( via.gui.SelectItem item in _RList.Element.Items ) {

                var mTitleElement = item.getObject(mTitlePath) as via.gui.Text;
                
                if (item.ListIndex >= _OptionList.Items.Count) {
                    continue;
                }
                
                var titleItem= _OptionList.Items[item.ListIndex];
                mTitleElement.MessageId = titleItem._ItemNameMessageID;
            }
		}

        /// <summary>
        /// クローズ.
        /// </summary>
        protected override void onClose() {

            // Disposed and nulled so the next changeStepMain builds the list anew.
            if( _OptionList != null ){
                _OptionList.dispose();
                _OptionList = null;
            }

            //ガイドオフ
            endGuideIcon("");

            SingletonBehavior<OptionManager>.Instance.isFadeOutOnLangChange = false;
        }

        /// <summary>
        /// CLOSED.
        /// </summary>
        protected override void onClosed() { 
            
        }

        /// <summary>
        /// 選択中の項目名を取得
        /// </summary>
        private string getMainSelectItemName() {
            if (_RList.Element == null) {
                return "";
            }
            return _RList.Element.Items[_RList.Element.SelectedIndex].Name;
        }

        protected void changeStepMain( int breforeStep ) {
            
            // The option list reads and writes this system save data; ChangeFont later applies it.
            _saveData = SingletonBehavior<SaveDataManager>.Instance._SystemSaveData;

            // setLanguageList fills _OptionList through the ref argument; the null check below
            // guards the row set-up.
            OptionMenu.setLanguageList( ref _OptionList , _saveData , OptionMenu.ModeDef.MainMenu , false );
                                    
            if( _OptionList != null ){
                // The option selection starts at 0, while createSubMenu moves the GUI cursor to
                // row 3.
                _OptionList.SelectIndex = 0;
                _OptionList.valueRefresh();
                _OptionList.setActive(0);
                createSubMenu();
                updateSubMenu();
            }
            
			//バックは一回ボタンを押しているので

            if( Mode == ModeDef.Back ) {

                //何もしない
            }
            else {
                //前回のオプション状態をもってくる
                SingletonBehavior<OptionManager>.Instance.setBeforeValue();
            }
            
            // Drawing is turned on before the guide refresh because updateSubGuideIcon returns
            // early while the object is hidden.
            GameObject.DrawSelf = true;
            
            GUIControl.Component.View.open();

            GuideIcon.SettingData guideData = new GuideIcon.SettingData( "guide5" , Guid.Empty );
            startGuideIcon( guideData , "" );
            updateSubGuideIcon();

            if (_RList.Element != null) {
                _RList.Element.Interactive = true;
                _RList.Element.Visible = true;
            }

            // Starts the pad check that updateStepMain advances each frame with
            // updateCheckStartPad.
            PadManager.Instance.startCheckStartPad();
        }

        protected void updateStepMain() {

            updateSubMenu();                        

            //ガイド
            updateSubGuideIcon();

            // メニュー自体の開閉アニメーション中は何も受け付けない
            if ( MenuManager.Instance.isClosedCutin( false ) == false ) {
                return;
            }
            
            PadManager.Instance.updateCheckStartPad();

            //コンフィグ終了
            if ( MenuManager.Instance.Command.isSatisfy( app.Command.UICommandID.Decide , true ) ) {

                // Decide leaves Main only when the cursor is on row 3; on other rows it is ignored
                // here.
                if (_RList.Element.SelectedIndex == 3) {
                    
                    // 決定SE
                    MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Decision );                    

                    _Step.changeStep((int)Step.ChangeFont);
                    return;
                }
            }
            
            //反映中
            if ( SingletonBehavior<OptionManager>.Instance.isApplying() ) {
                // Locks the list while OptionManager is applying a change, and unlocks it once
                // that has finished.
                _RList.Element.Interactive = false;
            }
            else {
                _RList.Element.Interactive = true;
            }
        }
        
        

        protected void changeStepChangeFont( int breforeStep ) {
                        
            endGuideIcon("");

			//GUI操作を受け付けないようにする
			_RList.Element.Interactive = false;
			
			// Applies every system save item; updateStepChangeFont then polls
			// OptionManager.isApplying and the font state to decide when to close.
			SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.applyAllItem();            
            // Captured after applyAllItem, so a language change that takes effect later shows up
            // as a difference in updateStepChangeFont.
            OldLangCaption = via.gui.GUISystem.MessageLanguage;
        }

        /// <summary>
        /// それぞれのMainメニューの表示を処理する
        /// </summary>
        protected void updateStepChangeFont() {

            //新しいメッセージフォントが表示可能になったら
            if( SingletonBehavior<OptionManager>.Instance.isApplying() == false ) {
                openNextMenu();
            }
            
            else if ( OldLangCaption != via.gui.GUISystem.MessageLanguage && via.gui.GUISystem.isLoadedFont( via.gui.GUISystem.MessageLanguage ) ) {
                
                // Still applying, but the message language differs from the captured one and its
                // font is loaded: the menu hides itself and closes without waiting for applying to
                // end.
                GameObject.DrawSelf = false;

                openNextMenu();
            } 
        }

        
        private void openNextMenu() {

            // Only sets the RequestClose flag; the close itself is left to the MenuBase side.
            RequestClose = true;
        }

        protected void changeStepSystemSave( int breforeStep ) {            
        }
                                
        protected void updateStepSystemSave() {
        }
        
        protected void changeStepSystemLoadWait( int breforeStep ) {
		}
                
        protected void updateStepSystemLoadWait() {
            
        }

       


        /// <summary>
        /// OPEN_UPDATE.
        /// </summary>
        protected override void onOpenUpdate() {

            _Step.update();
        }

        
        //言語変更時のフェードのため
        private via.Language OldLangCaption;

        
        /// <summary>
        /// ガイドアイコンを更新.
        /// </summary>
        private void updateSubGuideIcon() {
            
            if (!GameObject.DrawSelf) {
                // 非表示時に更新すると古いGUIのガイドが表示される
                return;
            }

			//GUI要素が無くなってのでつじつま合わせ

            GuideIcon.SettingData guideData = new GuideIcon.SettingData();
            guideData.GuideID = "guide5";
            // For example, with 3 options and the cursor on row 3, index 3 is past the end, so the
            // guide shows no description.
            if ( _RList.Element.SelectedIndex >= _OptionList.Items.Count) {
                guideData.Desc_MessageID = Guid.Empty;
            }
            else if (_OptionList.Items[(int)_RList.Element.SelectedIndex].IsDisable == true) {
                // Disabled options show the fixed cannot-choose description instead of their own.
                guideData.Desc_MessageID = via.gui.MsgID.Cannot_Choice_Desc_01;
            }
            else{
                guideData.Desc_MessageID = _OptionList.Items[(int)_RList.Element.SelectedIndex]._DescMessageID;
            }
            startGuideIcon( guideData , "" );
        }
        
    }//class

}//namespace	
