/*
 * Shows the title card in one of three modes, chosen by Type before opening. InGame just displays
 * view pattern 2 and closes itself after seven seconds. MainMenu and InGame_VR build a selectable
 * list and run a ProcStepHelper each frame: row 0 requests close, and row 1 opens a yes/no cut-in
 * whose Result 0 fades out and loads the launcher. InGame_VR also resets its fade timer on open
 * and close, and closes the view when starting.
 */
using via;
using app;


namespace app {
    /// <summary>
    /// D1:タイトルインゲーム
    /// </summary>
    public class E3InGameTitle : MenuBase {



        /// <summary>
        /// Type must be set before the menu opens, since onOpen, onOpenUpdate and onClosed all
        /// branch on it.
        /// </summary>
        public enum TypeEnum {
            MainMenu,       //メインメニュー
            InGame,         //ゲーム途中
            InGame_VR,      //VR modeのゲーム中
        }

        /// <summary>
        /// タイプ
        /// </summary>
        public TypeEnum Type { get; set; }
        
        



        /// <summary>
        /// Step values double as list row indices: updateStepMain casts SelectedIndex straight to
        /// Step, so row 0 is GoNext, row 1 is Option and row 2 is Main.
        /// </summary>
        private enum Step {
            GoNext,
            Option,
            Main,
        }

        
        private GUIElementCache<via.gui.SimpleList> _List = null;
        private ProcStepHelper _Step = new ProcStepHelper();
        
        private string _VrFadeKey = "E3InGameTitle";
        /// <summary>
        /// _FadeTime is the full fade length that resetAlpha loads into _FadeTimer.
        /// </summary>
        private float _FadeTime = 1.2f;
        
        private float DrawTime;
        private float _FadeTimer;

        private MenuHandle _OptionMenuHandle;

        private app.cutin.CutinHandle2Choice _cutinHandle = null;

        /// <summary>
        /// AWAKE.
        /// </summary>
        protected override void onAwake() {
            // onAwake puts the menu on the StaffRollBG segment; every open moves it to Title.
            setSegment( GUISegmentOrder.StaffRollBG );
            
        }
        
        /// <summary>
        /// START.
        /// </summary>
        protected override void onStart() {
            
            
        }
        
        /// <summary>
        /// OPEN.
        /// </summary>
        protected override void onOpen() {
            
            setSegment( GUISegmentOrder.Title );
            
            switch( Type ) {
                case TypeEnum.MainMenu:
                    // MainMenu sets StatePattern to 0 and InGame to 2; InGame_VR does not set it,
                    // so the view keeps whatever pattern it already had.
                    GUIControl.Component.View.StatePattern = 0 ;
                    
					if ( null != SingletonBehavior<AAASceneTransitionController>.Instance ) {
						SingletonBehavior<AAASceneTransitionController>.Instance.requestBGMState( "MainMenu_In" );
					}  
					setupList();
                    break;
                    
                case TypeEnum.InGame_VR:
                    setupList();                    
                    //D1同様、復帰時にアルファスタート位置に戻す
                    resetAlpha();
                    break;
                    
                case TypeEnum.InGame:
                    GUIControl.Component.View.StatePattern = 2 ;
                    // Example: with DrawTime at 7, onOpenUpdate subtracts each frame's elapsed
                    // seconds and requests the close on the first frame the total reaches 0 or
                    // below.
                    DrawTime = 7f;// 時間で自動終了
                    break;
            }
        }

        /// <summary>
        /// CLOSE.
        /// </summary>
        protected override void onClose() {

        }

        /// <summary>
        /// CLOSED.
        /// </summary>
        protected override void onClosed() {
            switch( Type ) {
                case TypeEnum.InGame_VR:

                    //D1同様、復帰時にアルファスタート位置に戻す
                    resetAlpha();
                    break;
            }
        }

        
        /// <summary>
        /// OPEN_UPDATE.
        /// </summary>
        protected override void onOpenUpdate() {
            // InGame has no list or step table, so only the countdown runs for it.
            switch( Type ) {
                case TypeEnum.MainMenu:
                case TypeEnum.InGame_VR:
                    procMainMenu();
                    break;
                    
                case TypeEnum.InGame:
                    DrawTime -= Application.ElapsedSecond;
                    if ( DrawTime <= 0.0f ){
                        MenuManager.Instance.closeE3InGameTitle();
                    }
                    break;
            }
        }

        
        /// <summary>
        /// メニュー項目を設定.
        /// </summary>
        private void setupList() {

            //コントローラ
            var guiController = new via.gui.GUIController( GameObject );
            // Launcher boots use SimpleList; otherwise SimpleList1 is used and the c_title panel
            // is switched to its NOLAUNCHER state.
            string path = "/c_title/SimpleList";

			if ( !SingletonBehavior<AppE3.E3SceneManager>.Instance.isBootLauncher() ) {
				path = "/c_title/SimpleList1";
				via.gui.Panel panel = GUIControl.getObject<via.gui.Panel>("c_title");
				panel.PlayState = "NOLAUNCHER";
			}
			
            _List = new GUIElementCache<via.gui.SimpleList>( path , guiController);
            if (_List.Element != null) {

                _List.Element.SelectionChanged = this.selectionChanged;
                _List.Element.Visible = true;                
                _List.Element.Interactive = true;
            }
            
            // The step table is rebuilt on every setupList call, which happens on each open in the
            // list modes, and then restarts at Main.
            _Step.clearElement();
			
            _Step.addElement(new ProcStepHelper.Element((int)Step.Main, changeStepMain, updateStepMain));
            _Step.addElement(new ProcStepHelper.Element((int)Step.GoNext, changeStepGoNext, updateStepGoNext));
            // Row 1 (Option) is wired to the quit confirmation handlers.
            _Step.addElement(new ProcStepHelper.Element((int)Step.Option, changeStepQuit, updateStepQuit));
                        
            _Step.changeStep( (int)Step.Main );
        }

        private void selectionChanged() {

			MenuSound.triggerSystem( 4070576157u );
        }
        
        /// <summary>
        /// メイン更新.
        /// </summary>
        private void procMainMenu() {
            
            _Step.update();
                        
            switch( Type ) {
                case TypeEnum.InGame_VR:
                    updateAlpha();
                    break;
            }
        }
        
        //メインメニュー
        
        private void changeStepMain( int breforeStep ) {
            debug.infoLine( "ChangeMain" );

            // Re-enabled here because leaving Main for another step disables the list, and
            // returning after a No answer comes back through this handler.
            if( _List.Element != null ){
                _List.Element.Interactive = true;
            }
        }
        
        private void updateStepMain() {            

            if ( MenuManager.Instance.isClosedCutin( false ) == false ) { return; } // メニュー自体の開閉アニメーション中は何も受け付けない

            if ( MenuManager.Instance.Command.isSatisfy( app.Command.UICommandID.Decide , true ) ) {
                // Example: Decide on row 1 gives Step.Option, which locks the list and enters the
                // quit confirmation; row 2 gives Main and changes nothing.
                var step = (Step)(int)_List.Element.SelectedIndex;
                
                if (step != Step.Main) {
                    //項目切り替え
                    if( _List.Element != null ){
                        _List.Element.Interactive = false;
                    }
                    _Step.changeStep( (int)step );
                }
                
                switch ( step ) {

                    case Step.GoNext:
                        break;

                    case Step.Option:
                        break;
                }
            }
        }

        // 開始前
        
        private void changeStepGoNext( int breforeStep ) {
            
            switch( Type ) {
                case TypeEnum.InGame_VR:
                    // Only the VR variant closes the view here; updateStepGoNext then flags the
                    // menu close for every type.
                    GUIControl.Component.View.close();
                    break;
            }
        }
        
        /// <summary>
        /// 開始前
        /// </summary>        
        private void updateStepGoNext()
        {
            debug.infoLine ("ChangeStartGame");
            // Runs on the first update after entering GoNext and only flags the close.
            RequestClose = true;
        }
        
        //VR周回メニュー終了メソッド
        

        /// <summary>
        /// PopUpが開き終わって、
        /// スタート画面に戻ってからVR用フェードバックを読み込むまでs
        /// </summary>
        private void resetAlpha() {
            // Loads the full _FadeTime of 1.2 into the timer and applies it straight away.
            _FadeTimer = _FadeTime;
            updateAlpha();
        }

        private void updateAlpha() {
        }

        //ゲーム終了
        
        private void changeStepQuit( int breforeStep ) {

            // 決定SE
            MenuSound.triggerSystem( MenuSound.MenuSoundTrigger.Decision );

            // Opens a two-choice cut-in with the Normal category and the VR tracking parameter
            // index; updateStepQuit polls its handle.
            _cutinHandle = MenuManager.Instance.openCutinYesNo(
                                                            via.gui.MsgID.Kitchen_Title_05_pop,
                                                            via.gui.MsgID.Kitchen_Button_02,
                                                            via.gui.MsgID.Kitchen_Button_03 ,
                                                            false ,
                                                            false ,
                                                            CutinMenu.Category.Normal,
                                                            getCutinVrTrackParamIndex() ,
                                                            true ,
                                                            null);
        }

        private void updateStepQuit() {

            if ( _cutinHandle != null ) {

                // 選択肢が閉じたら
                if ( _cutinHandle.MenuHandle.isClose() ) {

                    // Result 0 fades out and loads the launcher; any other result returns to Main,
                    // which re-enables the list.
                    if (_cutinHandle.Result == 0) {
                        SingletonBehavior<AppE3.E3SceneManager>.Instance.requestFadeOut();
                        SingletonBehavior<AppE3.E3SceneManager>.Instance.loadLauncher();
                    } else {
                        _Step.changeStep( ( int )Step.Main );
                    }

                    // Clearing the handle means the result is handled once; after Result 0 the
                    // step stays here and idles.
                    _cutinHandle = null;
                }
            }
        }
        
        //オプションメニュー

        private void changeStepOption( int breforeStep ) {
            
            // Locks the list while the option menu is open; updateStepOption unlocks it when that
            // menu closes.
            if( _List.Element != null ){
                _List.Element.Interactive = false;
            }
            
            debug.infoLine ( "ChangeOption" );
            
            switch( Type ) {
                // VRモードならMenuManagerからオプションを開く
                case TypeEnum.InGame_VR:
                    // The VR variant moves this menu to the Title segment before opening the VR
                    // option menu; exitStepOption moves it back to StaffRollBG.
                    setSegment( GUISegmentOrder.Title );
                    _OptionMenuHandle = MenuManager.Instance.openOptionMenu( OptionMenu.ModeDef.IngameTitle_VR , OptionMenu.OptionScreenType.Option , true );
                    break;
                default:
                    _OptionMenuHandle = MenuManager.Instance.openOptionMenu( OptionMenu.ModeDef.Ingame , OptionMenu.OptionScreenType.Option , true );
                    break;
            }
        }
        
        private void updateStepOption()
        {
            // Polls the option menu handle each frame and returns to Main once it reports closed.
            if ( _OptionMenuHandle.isClosed() ) {
                
                _List.Element.Interactive = true;
                
                _Step.changeStep( ( int )Step.Main );
            }
        }
        /// <summary>
        /// Mainへ.
        /// </summary>        
        private void exitStepOption( int nextStep )
        {
            switch( Type ) {
                // VRモードならMainに戻るときにMenuSegOtherTitle.guiを再度開く
                case TypeEnum.InGame_VR:
                    setSegment( GUISegmentOrder.StaffRollBG );
                    break;
            }
        }
    }//class
}//namespace app
