/*
 * Runs the closing card menu as a small step machine driven from onOpenUpdate. After opening it
 * waits in WaitInput for a Decide command, logging VR and fade diagnostics at intervals. A Decide
 * while the fade state is OffBlack starts a fade to black and hooks finishMenu to the fade's end.
 * finishMenu moves to WaitLoad, whose single pass switches to None and asks the menu manager to
 * close this menu; once it has closed, a fade-in is requested.
 */
using via;
using app;

namespace app {
    /// <summary>
    /// 午後に紅茶を…エンディングメニュー
    /// </summary>
    public class E3EndCard : MenuBase {

        /// <summary>
        /// 何もしなくて閉じたかどうか
        /// </summary>
        private bool isNormalFinish = false;

        /// <summary>
        /// シーケンス
        /// </summary>
        public enum StepEnum {

            WaitInput = 0,  //入力待ち
			WaitLoad,		//ロード処理を待つ
            None,
            Max,
        }

        /// <summary>
        /// シーケンス
        /// </summary>
        private StepEnum Step = StepEnum.WaitInput;

        private long counter = 0;

        /// <summary>
        /// AWAKE.
        /// </summary>
        protected override void onAwake() {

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
			//コネクトも入力もスキップしてすぐ開く
			setSegment(GUISegmentOrder.StaffRollBG);
            
			if ( null != SingletonBehavior<AAASceneTransitionController>.Instance ) {
				SingletonBehavior<AAASceneTransitionController>.Instance.requestBGMState( "EndCard_In" );
			}  			
            
			//このパネルも本物のGUIではダミー
			via.gui.Panel panel = GUIControl.getObject<via.gui.Panel>("c_thanks");
			// Rewinds the c_thanks panel animation to its first frame on every open.
			panel.PlayFrame = 0;
						
			Step = StepEnum.WaitInput;
        }

        /// <summary>
        /// CLOSE.
        /// </summary>
        protected override void onClose() {
          
        }

        /// <summary>
        /// CLOSED.
        /// </summary>
        protected override void onClosed () {

            // This fade-in follows the fade to black that was started on Decide.
            SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
        }

        /// <summary>
        /// OPEN_UPDATE.
        /// </summary>
        protected override void onOpenUpdate() {
            // Only WaitInput and WaitLoad do work; None, the state after the close is requested,
            // makes later updates idle so the close request is issued once.
            switch ( Step ) {

                case StepEnum.WaitInput:    waitInputProc();    break;
				case StepEnum.WaitLoad:		waitLoadProc();		break;
			}

		}

        private void waitInputProc() {
            
            // Post-increment compares the old value, so the block fires when that value exceeds
            // 600, which is the 602nd call. The reset then restarts the cycle, so the diagnostics
            // repeat every 602 updates.
            if ( counter++ > 10 * 60 ) {
                counter = 0;
                
                debug.infoLine( "[KITCHEN:EndCard]IsPadInputReject:" + vr.VrSystemService.Instance.IsPadInputReject.ToString() );
                debug.infoLine( "[KITCHEN:EndCard]vr mode " + SingletonBehavior<AppE3.E3SceneManager>.Instance.getVrMode().ToString() );
                debug.infoLine( "[KITCHEN:EndCard]vr mode status " + SingletonBehavior<AppE3.E3SceneManager>.Instance.getVrModeStatus().ToString() );

                if ( via.hid.hmd.Morpheus.Device != null ) {
                    debug.infoLine( "[KITCHEN:EndCard]Morpheus Connecting:" + via.hid.hmd.Morpheus.Device.Connecting.ToString() );
                }
                else {
                    debug.infoLine( "[KITCHEN:EndCard]Morpheus Device Null" );
                }

                if ( SingletonBehavior<BlackOutManager>.Instance != null ) {

                    if ( SingletonBehavior<BlackOutManager>.Instance.compFadeState( FadeControl.FadeStatusEnum.OffBlack ) ) {

                        debug.infoLine( "[KITCHEN:EndCard]off black" );
                    }
                    else {
                        debug.infoLine( "[KITCHEN:EndCard]on black" );
                    }
                }
                else {
                    debug.infoLine( "[KITCHEN:EndCard]Blackoutmanager instance null" );
                }
            }
            //GUIが黒くなっているとき、もしくはエンディングシーン遷移が走り始めた瞬間だったら何も入力を受け付けない

            // ボタンを押した
            if ( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy( app.Command.UICommandID.Decide , true ) ) {
                
                debug.infoLine( "[KITCHEN:EndCard]input decide" );
                if ( SingletonBehavior<BlackOutManager>.Instance != null ) {

                    debug.infoLine( "[KITCHEN:EndCard]Have instance BlackOut" );

                    // A Decide is acted on only while the fade state is OffBlack; in any other
                    // fade state the press is ignored.
                    if ( SingletonBehavior<BlackOutManager>.Instance.compFadeState( FadeControl.FadeStatusEnum.OffBlack ) ) {

                        debug.infoLine( "[KITCHEN:EndCard]comp fade off" );

                        // finishMenu is attached before the fade is requested; useFadeAction
                        // records that it must detach itself later.
                        SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += this.finishMenu;
                        useFadeAction = true;
                        SingletonBehavior<BlackOutManager>.Instance.requestFadeOut_forEvent( BlackOutManager.FadeColorEnum.Black );
                    }
                }
                else {
                    debug.infoLine( "[KITCHEN:EndCard]null instance BlackOutManager" );
                    // With no fade manager there is nothing to wait for, so the menu finishes at
                    // once.
                    finishMenu();
                }
            }
        }

		private void waitLoadProc() {
            Step = StepEnum.None;

            isNormalFinish = true;
            
            MenuManager.Instance.closeE3EndCard();
			debug.infoLine( "[KITCHEN:EndCard]close this menu" );
		}

		private bool useFadeAction  = false;
		
        /// <summary>
        /// Called either from the fade's end event or directly. It moves to WaitLoad unless the
        /// fade state is still OffBlack.
        /// </summary>
        private void finishMenu() {
            debug.infoLine( "[KITCHEN:EndCard]finish menu" );

            //フェード途中にはいらない
            if ( SingletonBehavior<BlackOutManager>.Instance != null ) {
                // Still OffBlack means the fade has not taken effect yet, so this call is ignored
                // and the subscription is kept for the real end of the fade.
                if ( SingletonBehavior<BlackOutManager>.Instance.compFadeState( FadeControl.FadeStatusEnum.OffBlack ) ) {
                    debug.infoLine( "[KITCHEN:EndCard]not fire finish menu fade off black " );
                    return;
                }

                if ( useFadeAction ) {
					
                    if ( SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null ) {
						debug.infoLine( "[KITCHEN:EndCard]finish menu destroy finish menu" );	                    
						// Detaching stops this menu from reacting to later fades that end on the
						// same manager.
						SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= this.finishMenu;
					}
                }
            }
			            
            Step = StepEnum.WaitLoad;
        }

	}//class

}//namespace
