/*
 * Opens, closes and tracks the game's menus through a singleton behaviour, finding each menu by
 * holder name and menu name in a static registry of MenuHolder objects, or through MenuCacher
 * fields for the common ones. Every open goes through openMenu, which can push the menu onto
 * _MenuStack and take key input away from the previous top, and createMenuHandle then binds a
 * fresh MenuHandle that goes back to the caller. Closing is mostly a request: callers set
 * RequestClose and the menu finishes on its own, while doUpdate pops closed menus off the stack
 * each frame. Cut-in dialogs wait in a queue and are shown one at a time. doUpdate also polls UI
 * commands for pause, quick slots, quick item use and the map, each gated by player state, the
 * stack and a scene-transition freeze that is lifted only after a frame countdown.
 */
using System;
using System.Collections.Generic;

using via;
using via.gui;
using via.movie;
using via.render;

using app.Command;
using app.vr;

using debug = via.debug;

namespace app
{
    ////////////////////////////////////////////////////////////////
    /// <summary>
    /// メニューマネージャー
    /// </summary>
    [via.attribute.UpdateOrder(-5)]
    [via.attribute.MenuCategory("Behavior/System/")]
    public class MenuManager : SingletonBehavior<MenuManager>
    {
        //==============================================================
        // public member:
        //==============================================================
        //--------------------------------------------------------------
        // レベルデザインでの設定部分
        //--------------------------------------------------------------
        [via.attribute.Hide()]
        public GameObject GUIRoot;

        /// <summary>
        /// Editor-assigned guide icon settings, exposed with a description attribute so level
        /// design can fill it in per scene.
        /// </summary>
        [via.attribute.Description("操作ガイド設定")]
        public GuideIconSettings GuideIconSetting;

        // コマンド
        public UICommand Command { get { return _Command; } private set { _Command = value; } }
        /// <summary>
        /// Stays null until doStart finds a CommandUpdater on the same GameObject; the Command
        /// property reads this field directly, so reading Command before doStart, or when no
        /// updater exists, yields null.
        /// </summary>
        private UICommand _Command = null;
        // 音
        public MenuSound Sound { get { return _Sound; } }
        // 現在のシーンにあるMenuHolder
        public SceneMenuHolder SceneMenuHolder { get { return _SceneMenuHolder; } }

        /// <summary>
        /// 今開いているゲノムコーデックスマップ表示中のエネミー検出GUIの検知範囲のターゲット
        /// </summary>
        public GameObject GenomeCodexRaderTarget
        {
            // Plain auto-property with no logic of its own; doAwake resets it to null so a value
            // from an earlier genome codex map view is not carried into a new manager.
            get;
            set;
        }

        /// <summary>
        /// 今開いているゲノムコーデックスマップ表示中のエネミー検出GUIの検知範囲の距離
        /// </summary>
        public float GenomeCodexRaderDist
        {
            // doAwake resets this to 0 together with the target above, so both always start from
            // the same empty state.
            get;
            set;
        }

        /// <summary>
        /// HUD表示のオプション設定
        /// </summary>
        public bool isOptionDisplayHUD
        {
            // Forwards to the private field IsOptionDisplayHUD further down, which starts as true;
            // the public and private names differ only in the case of the first letter, so a
            // rename has to keep them apart.
            get { return IsOptionDisplayHUD; }
            set { IsOptionDisplayHUD = value; }
        }

        //==============================================================
        // private / protected / internal member:
        //==============================================================
        static Dictionary<string, MenuHolder> _MenuHolders = new Dictionary<string, MenuHolder>();
        /// <summary>
        /// Static, so shared by every MenuManager instance; getHolder is the only place that adds
        /// names to it, and nothing in this class removes them.
        /// </summary>
        static List<string> _NotFoundErroredHolderNames = new List<string>();

        // メニュースタック
        Stack<MenuBase> _MenuStack = new Stack<MenuBase>();

        // カットインキュー
        Queue<app.cutin.CutinHandleBase> _CutinQueue = new Queue<app.cutin.CutinHandleBase>();
        // サウンド
        MenuSound _Sound = new MenuSound();
        // 現在のシーンにあるMenuHolder
        SceneMenuHolder _SceneMenuHolder = new SceneMenuHolder();

        // ガンマのキャッシュ
        private bool _IsDefaultGammaCache;
        /// <summary>
        /// Holds Renderer.Gamma as read in doStart; _IsDefaultGammaCache, set in the same place,
        /// tells doOnDestroy that this value was actually captured before it is written back.
        /// </summary>
        private float _DefaultGammaCache;

        private bool _ForceCloseGuideVR;

        // プレイヤー参照
        private GameObject _PlayerGameObject;
        /// <summary>
        /// Filled together with _PlayerGameObject by updatePlayerObjectReference; when the player
        /// lacks the status component this stays null, and every can-open check then skips its
        /// player-state tests.
        /// </summary>
        private IPlayerStatus _PlayerStatus;
        /// <summary>
        /// Receives the combined operatable flags for the Menu layer and the quick-slot item use
        /// requests; when it is null, the flag setters only store their values and
        /// updateQuickSlotMenu stops before requesting item use.
        /// </summary>
        private IPlayerOrder _PlayerOrder;
        private MotionManager _PlayerMotionManager;

        // ガイド
        private GuideIcon.SettingData _DispGuideSettingData;
        /// <summary>
        /// Released by updateGuideIcon on the next update, which also clears _DispGuideSettingData,
        /// so the two are always cleared as a pair.
        /// </summary>
        private MenuHandle _DispGuideVrHandle;
        private MenuHandle _DispGuideVrCallIconHandle;

        // メニューを開く操作の封印制御
        private bool requestUnfreezeMenuOpen;
        /// <summary>
        /// Holds a freeze that arrived while an unfreeze countdown was running; only
        /// updateFreezeCount consumes it, when the count reaches ExecuteFreezeFrame.
        /// </summary>
        private bool FreezeRequestHoldFlag;
        /// <summary>
        /// Counts update frames since the pending unfreeze request; it is advanced only while
        /// requestUnfreezeMenuOpen is true and goes back to 0 when the count is reached.
        /// </summary>
        private int calcExecuteFreeze;
        /// <summary>
        /// While true, isCanOpenMap, isCanOpenInventoryScreen, isCanOpenPauseMenu and
        /// isCanQuickUseItem all return false, so no command-driven menu or quick item use can
        /// start during a scene transition.
        /// </summary>
        private bool FreezeMenuOpen;

        // クイックスロットメニューのハンドル
        private MenuHandle _QuickMenuHandle;

        // キーヘルプ(言語により切り替え)
        private MenuHolder.MenuCacher<KeyHelpPlayable> keyHelpPlayable
        {
            // The Arabic layout is chosen from the language in use at each access. A help screen
            // opened before a language change is closed through the other cacher.
            get
            {
                // GUISystem.MessageLanguage is read at every access, so the choice follows the
                // current message language and is never cached.
                if(via.gui.GUISystem.MessageLanguage == via.Language.Arabic)
                {
                    return _KeyHelpPlayable_Arabic;
                }
                return _KeyHelpPlayable;
            }
        }

        // クイックスロットメニュー
        private MenuHolder.MenuCacher<QuickEquipMenu> _QuickEquipMenu = new MenuHolder.MenuCacher<QuickEquipMenu>("Common", "QuickEquipMenu");
        // ポーズメニュー
        private MenuHolder.MenuCacher<PauseMenu> _PauseMenu = new MenuHolder.MenuCacher<PauseMenu>("Common", "PauseMenu");
        // オプションメニュー
        private MenuHolder.MenuCacher<OptionMenu> _OptionMenu = new MenuHolder.MenuCacher<OptionMenu>("Common", "OptionMenu");
        // ゲームオーバー画面
        private MenuHolder.MenuCacher<GameOverScreen> _GameOverScreen = new MenuHolder.MenuCacher<GameOverScreen>("Chapter", "GameOverScreen");
        // ゲーム途中画面
        private MenuHolder.MenuCacher<NowLoadingScreen> _NowLoadingScreen = new MenuHolder.MenuCacher<NowLoadingScreen>("Common", "NowLoadingScreen");
        // セーブアイコン
        private MenuHolder.MenuCacher<SavingIcon> _SavingIcon = new MenuHolder.MenuCacher<SavingIcon>("Common", "SavingIcon");
        // ガイド
        private MenuHolder.MenuCacher<GuideIcon> _GuideIcon = new MenuHolder.MenuCacher<GuideIcon>("Common", "GuideIcon");
        // キーヘルプ
        private MenuHolder.MenuCacher<KeyHelpPlayable> _KeyHelpPlayable = new MenuHolder.MenuCacher<KeyHelpPlayable>("Common", "KeyHelpPlayable");
        // キーヘルプ(アラビア語)
        private MenuHolder.MenuCacher<KeyHelpPlayable> _KeyHelpPlayable_Arabic = new MenuHolder.MenuCacher<KeyHelpPlayable>("Common", "KeyHelpPlayable_Arabic");
        // カットイン
        private MenuHolder.MenuCacher<CutinMenu> _CutinMenu = new MenuHolder.MenuCacher<CutinMenu>("Common", "CutinMenu");
        private MenuHolder.MenuCacher<LongPressUI> _LongPressUI = new MenuHolder.MenuCacher<LongPressUI>("Common", "LongPressUI");
        private MenuHolder.MenuCacher<PharmacyDictionary> _PharmacyDictionary = new MenuHolder.MenuCacher<PharmacyDictionary>("Common", "PharmacyDictionary");
        /// <summary>
        /// Read by openObjective and closeObjective; both go through this cacher's Menu rather than
        /// searching the holders by name.
        /// </summary>
        private MenuHolder.MenuCacher<ObjectiveGUI> _Objective = new MenuHolder.MenuCacher<ObjectiveGUI>("Common", "ObjectiveGUI");
        private MenuHolder.MenuCacher<SaveMenu> _SaveMenu = new MenuHolder.MenuCacher<SaveMenu>("Common", "SaveMenu");
        /// <summary>
        /// Pause state seen by updateTutorialGUI on the previous frame it ran with a tutorial open;
        /// it is compared with GameManager.IsPause to find the frames where pause starts and ends.
        /// </summary>
        public bool IsOldPause { get; private set; }
        private MenuHolder.MenuCacher<FirstSettingMenu> _FirstSettingMenu = new MenuHolder.MenuCacher<FirstSettingMenu>("Common", "FirstSettingMenu");
        private MenuHolder.MenuCacher<FirstReNetMenu> _FirstReNetMenu = new MenuHolder.MenuCacher<FirstReNetMenu>("Common", "FirstReNetMenu");

        private MenuHolder.MenuCacher<OptionKeyBind> _OptionKeyBind = new MenuHolder.MenuCacher<OptionKeyBind>("Common", "OptionKeyBind");

        // 最初の言語選択
        private MenuHolder.MenuCacher<FirstLanguageGUI> _FirstLanguageGUI = new MenuHolder.MenuCacher<FirstLanguageGUI>("Common", "FirstLanguageGUI");

        // チュートリアル
        private MenuHolder.MenuCacher<TutorialGUI> _TutorialGUI = new MenuHolder.MenuCacher<TutorialGUI>("Common", "TutorialGUI");

        public bool IsPlayInGameFullScreenMovie { get; set; }

        /// <summary>
        /// Each caller stores its own value under a string key through setPlayerOperatableFlag;
        /// getFlag gives the combined result that is sent to the player, and createFalseKeys lists
        /// the keys now holding false for the debug view.
        /// </summary>
        private MultiBoolFlag _PlayerOperatableFlag = new MultiBoolFlag();
        /// <summary>
        /// Same keyed scheme as _PlayerOperatableFlag, but for the camera; createMapWindow sets the
        /// "MapWindow" key here through the menu.
        /// </summary>
        private MultiBoolFlag _CameraOperatableFlag = new MultiBoolFlag();
        /// <summary>
        /// DrawSelf of the tutorial object as it was when pause began; updateTutorialGUI writes it
        /// back when pause ends, so the tutorial does not come back visible if it was hidden
        /// before.
        /// </summary>
        public bool TutorialDrawSelfOld { get; private set; }

        /// <summary>
        /// This is the number of frames updateFreezeCount waits before it applies an unfreeze
        /// request. Raising it keeps menus blocked for longer after a scene transition.
        /// </summary>
        private int ExecuteFreezeFrame = 4;   // requestUnfreezeMenuOpen の実行が封印される長さ

        /// <summary>
        /// Starts as true, so the HUD option counts as on until someone sets isOptionDisplayHUD.
        /// </summary>
        private bool IsOptionDisplayHUD = true;

        // レティクル
        private MenuHolder.MenuCacher<ReticleGUI> _ReticleGUI = new MenuHolder.MenuCacher<ReticleGUI>("Chapter", "ReticleGUI");
        /// <summary>
        /// Compared with _FFLoadTime in isWaitFoundFootageVideoCameraUI: the wait lasts only while
        /// this is below _FFLoadTime, so with both left at 10 the test 10 &gt;= 10 ends the wait at
        /// once.
        /// </summary>
        public  float FFLoadPastTime = 10f;
        public  float _FFLoadTime    = 10f; //カメラがゲームオーバーになってから経過した時間とロード終了時間

        // 武器情報
        private MenuHolder.MenuCacher<WeaponInfoGUI> _WeaponInfoGUI = new MenuHolder.MenuCacher<WeaponInfoGUI>("Chapter", "WeaponInfoGUI");

        /// <summary>
        /// Chosen by callers of startDispInteractOperationCursor; there Down maps to
        /// UICursor.TypeDef.Down and every other value maps to Right.
        /// </summary>
        public enum InteractOperationCursorType
        {
            Down,
            Right,
        }

        //==============================================================
        // public method:
        //==============================================================
        /// <summary>
        /// 誕生日イベントの終了メニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayGameEndMenu()
        {
            // The Birthday methods share one pattern: look the menu up in the "Birthday" holder,
            // return null if the holder or the menu is missing, open it unstacked and hand back a
            // new handle. There is no IsOpen check, so a second call opens the menu again and
            // replaces its handle.
            var menu = getMenuComponentFromMenuHolder<BirthdayGameEnd>("Birthday", "BirthdayGameEnd");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 誕生日のイベント終了メニューを閉じる
        /// </summary>
        public void closeBirthdayGameEndMenu()
        {
            // Only an open menu gets RequestClose; the menu completes its own close later, and a
            // missing holder or menu is ignored apart from the one-time error that getHolder logs.
            var menu = getMenuComponentFromMenuHolder<BirthdayGameEnd>("Birthday", "BirthdayGameEnd");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日イベントの開始メニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayGameStartMenu()
        {
            // Same open steps as the end menu; because it is not stacked, an open start menu does
            // not block the pause, map or inventory checks that test _MenuStack.Count.
            var menu = getMenuComponentFromMenuHolder<BirthdayGameStart>("Birthday", "BirthdayGameStart");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のイベント開始メニューを閉じる
        /// </summary>
        public void closeBirthdayGameStartMenu()
        {
            // Closing is a request only; IsOpen can still be true on the frame right after this
            // call, until the menu finishes closing.
            var menu = getMenuComponentFromMenuHolder<BirthdayGameStart>("Birthday", "BirthdayGameStart");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日の健康ゲージを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayHealthGageMenu()
        {
            // Opened unstacked like the other Birthday screens, so it can stay up as an overlay
            // while stacked menus open over it.
            var menu = getMenuComponentFromMenuHolder<BirthdayHealthGage>("Birthday", "BirthdayHealthGage");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のイベントの健康ゲージを閉じる
        /// </summary>
        public void closeBirthdayHealthGageMenu()
        {
            // A closed gauge or a missing holder leaves nothing to do, so calling this twice is
            // harmless.
            var menu = getMenuComponentFromMenuHolder<BirthdayHealthGage>("Birthday", "BirthdayHealthGage");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日の結果報告メニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayResultMenu()
        {
            // Returns null when the "Birthday" holder is not registered, and getHolder reports the
            // missing name only the first time.
            var menu = getMenuComponentFromMenuHolder<BirthdayResult>("Birthday", "BirthdayResult");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日の結果報告メニューを閉じる
        /// </summary>
        public void closeBirthdayResultMenu()
        {
            // Same request-close pattern; a caller that needs to know when the result menu is gone
            // has to poll the menu or the handle.
            var menu = getMenuComponentFromMenuHolder<BirthdayResult>("Birthday", "BirthdayResult");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日の選択メニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdaySelectMenu()
        {
            // Each call makes a new MenuHandle and stores it on the menu, so an earlier handle for
            // the select menu stops matching menu.MenuHandle.
            var menu = getMenuComponentFromMenuHolder<BirthdaySelect>("Birthday", "BirthdaySelect");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日の選択メニューを閉じる
        /// </summary>
        public void closeBirthdaySelectMenu()
        {
            // Nothing happens unless the select menu is found and open at the time of the call.
            var menu = getMenuComponentFromMenuHolder<BirthdaySelect>("Birthday", "BirthdaySelect");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日のイベントのタイマーを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayTimerGuiMenu()
        {
            // Timer overlay opened unstacked; no timer parameter is passed here, so any setup has
            // to be done on the menu by the caller.
            var menu = getMenuComponentFromMenuHolder<BirthdayTimerGui>("Birthday", "BirthdayTimerGui");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のイベントのタイマーを閉じる
        /// </summary>
        public void closeBirthdayTimerGuiMenu()
        {
            // Only asks for a close; the timer menu decides how and when it finishes.
            var menu = getMenuComponentFromMenuHolder<BirthdayTimerGui>("Birthday", "BirthdayTimerGui");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日のタイムアップメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayTimeupMenu()
        {
            // Returns null rather than throwing when the holder or the menu is missing, so callers
            // must check the handle.
            var menu = getMenuComponentFromMenuHolder<BirthdayTimeup>("Birthday", "BirthdayTimeup");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のタイムアップメニューを閉じる
        /// </summary>
        public void closeBirthdayTimeupMenu()
        {
            // A close while the time-up menu is already closed or closing is skipped because
            // IsOpen is checked first.
            var menu = getMenuComponentFromMenuHolder<BirthdayTimeup>("Birthday", "BirthdayTimeup");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日のタイトルメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openBirthdayTitleMenu()
        {
            // Same Birthday pattern: lookup, unstacked open, fresh handle.
            var menu = getMenuComponentFromMenuHolder<BirthdayTitle>("Birthday", "BirthdayTitle");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のタイトルメニューを閉じる
        /// </summary>
        public void closeBirthdayTitleMenu()
        {
            // Close request only when open; the title menu object itself is not destroyed.
            var menu = getMenuComponentFromMenuHolder<BirthdayTitle>("Birthday", "BirthdayTitle");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 誕生日の満腹度ゲージを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openSatietylevelGageMenu()
        {
            // Lives in the "Birthday" holder despite its name, so it disappears together with the
            // other Birthday menus if that holder is removed.
            var menu = getMenuComponentFromMenuHolder<SatietylevelGage>("Birthday", "SatietylevelGage");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// 誕生日のイベントの満腹度ゲージを閉じる
        /// </summary>
        public void closeSatietylevelGageMenu()
        {
            // Follows the same close guard as the other Birthday menus.
            var menu = getMenuComponentFromMenuHolder<SatietylevelGage>("Birthday", "SatietylevelGage");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

		/// <summary>
		/// VRのキャリブレーションメニューを開く
		/// </summary>
		public MenuHandle openVrCalibrationMenu()
		{
			// Looked up in the "VrCommon" holder; opened unstacked, so it does not block the pause
			// and map checks while calibration is shown.
			CalibrationGui menu = getMenuComponentFromMenuHolder<CalibrationGui>("VrCommon", "CalibrationGui");
			if (menu == null)
			{
				return null;
			}
			var isManagerStacking = false;
			openMenu(menu, isManagerStacking);
			return this.createMenuHandle(menu, isManagerStacking);
		}


		/// <summary>
		/// VRのキャリブレーションメニューを閉じる
		/// </summary>
		public void closeVrCalibrationMenu()
		{
			// Uses early returns instead of nested ifs, but the rule is the same: only an open
			// calibration menu is asked to close.
			CalibrationGui menu = getMenuComponentFromMenuHolder<CalibrationGui>("VrCommon", "CalibrationGui");
			if (menu == null)
			{
				return;
			}
			if(menu.IsOpen == false)
			{
				return;
			}
			menu.RequestClose = true;
		}

		/// <summary>
		/// フェードを開始
		/// </summary>
		public void dispStartVrFade(bool isImmidiateFade, string key="Default")
		{
			// If VrFadeGui cannot be found, the key is not recorded either, so a later
			// dispEndVrFade for that key has nothing to remove.
			var menu = getMenuComponentFromMenuHolder<VrFadeGui>("VrCommon", "VrFadeGui");
			if (menu == null)
			{
				return;
			}

			// DispRequestKeys works as a reference count of callers that want the fade shown. The
			// menu is opened only on the first request. A repeated key is added only once.
			lock (VrFadeGui.DispRequestKeys)
			{
				var isManagerStacking = false;
				// Written on every call, even when the fade is already shown, so the latest
				// caller's choice replaces an earlier one.
				menu.IsImmidiateFadeRequest = isImmidiateFade;

				// This check is made before the key is added, so it is true only for the first
				// caller.
				if (VrFadeGui.DispRequestKeys.Count == 0)
				{
					openMenu(menu, isManagerStacking);
				}

				var keyData = VrFadeGui.DispRequestKeys.Find(e => {return e.Key == key; });
				if(keyData == null)
				{
					// One KeyData per key; setAlphaRateVrFade later stores a per-key alpha on this
					// entry.
					VrFadeGui.DispRequestKeys.Add(new VrFadeGui.KeyData(key));
				}
			}
		}
		/// <summary>
		/// フェードを終了
		/// </summary>
		public void dispEndVrFade(bool isImmidiateFade = false, string key="Default")
		{
			var menu = getMenuComponentFromMenuHolder<VrFadeGui>("VrCommon", "VrFadeGui");
			if (menu == null)
			{
				return;
			}

			lock (VrFadeGui.DispRequestKeys)
			{
				// As in dispStartVrFade, this overwrites the flag for every call, including calls
				// that leave other keys in the list.
				menu.IsImmidiateFadeRequest = isImmidiateFade;
				
				// The key is removed before the count is checked. The fade closes only when the
				// last key is gone. If the key was never added, Remove(null) leaves the list
				// unchanged.
				var keyData = VrFadeGui.DispRequestKeys.Find(e => {return e.Key == key; });
				VrFadeGui.DispRequestKeys.Remove(keyData);

				// Example: start("A") then start("B") opens once and leaves [A, B]; end("A")
				// leaves [B] and the fade stays; end("B") empties the list and requests the close.
				if (VrFadeGui.DispRequestKeys.Count == 0)
				{
					// A fade that has already closed is left alone, so a second end for the last
					// key does nothing more.
					if (menu.IsOpen == true)
					{
						menu.RequestClose = true;
					}
				}
			}
		}

		/// <summary>
		/// フェードのアルファ値を変更
		/// </summary>
		public void setAlphaRateVrFade(float alphaRate, string key="Default")
		{
			// The alpha is stored on the key's entry. A key that has not been started with
			// dispStartVrFade is ignored.
			lock (VrFadeGui.DispRequestKeys)
			{
				var keyData = VrFadeGui.DispRequestKeys.Find(e => {return e.Key == key; });
				if (keyData != null)
				{
					// Stored on the entry before updateAlpha runs, so the menu reads the new rate
					// during that call.
					keyData.AlphaRate = alphaRate;
					VrFadeGui  menu = getMenuComponentFromMenuHolder<VrFadeGui>("VrCommon", "VrFadeGui");
					if(menu)
					{
						menu.updateAlpha();
					}
				}
			}
		}


		/// <summary>
		/// VRの前面ガイド表示を更新
		/// </summary>
		public void updateVrFrontGuideGui()
		{
			// Run every frame from doUpdate, so the guide's open state follows the current
			// conditions with at most one frame of delay.
			VrFrontGuideGui menu = getMenuComponentFromMenuHolder<VrFrontGuideGui>("VrCommon", "VrFrontGuideGui");
			if (menu == null)
			{
				return;
			}

			var willOpen = false;
			// Outside 3D VR mode willOpen stays false, so the guide is closed whatever the VR
			// option says.
			if (VrGui.is3DVrMode())
			{
				willOpen = SingletonBehavior<MenuManager>.Instance.isEnableOpenVrFrontGuide();				
			}

			if (willOpen == true)
			{
				if (menu.IsOpen == false)
				{
					var isManagerStacking = false;
					// Being unstacked matters here: isEnableOpenVrFrontGuide needs
					// isCanOpenPauseMenu, which fails when _MenuStack is not empty, so a stacked
					// guide would close itself on the next frame.
					openMenu(menu, isManagerStacking);
				}
			}
			else
			{
				if (menu.IsOpen == true)
				{
					menu.RequestClose = true;
				}
			}
		}

		/// <summary>
		/// VrMotSickMeasureGuiを更新
		/// </summary>
		public void updateVrMotSickMeasureGui()
		{
			// Open state follows is3DVrMode alone: the menu opens when it is true and is asked to
			// close when it is false, and a state that already matches is left as it is.
			VrMotSickMeasureGui menu = getMenuComponentFromMenuHolder<VrMotSickMeasureGui>("VrCommon", "VrMotSickMeasureGui");
			if (menu == null)
			{
				return;
			}

			var willOpen = false;
			if (VrGui.is3DVrMode())
			{
				willOpen = true;
			}

			if (willOpen == true)
			{
				if (menu.IsOpen == false)
				{
					var isManagerStacking = false;
					openMenu(menu, isManagerStacking);
				}
			}
			else
			{
				if (menu.IsOpen == true)
				{
					menu.RequestClose = true;
				}
			}
		}

        /// <summary>
        /// 明るさの調整GUIを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openAdjustBrightnessGUI(AdjustBrightnessGUI.ModeDef mode)
        {
            // Found by name in every registered holder, not in a fixed holder; Mode is set before
            // the open so the menu starts in the requested mode.
            var menu = findMenuComponentFromMenuHolder<AdjustBrightnessGUI>("AdjustBrightnessGUI");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            // Stacked, so while this GUI is open the pause, map, inventory and quick-slot checks
            // that test _MenuStack.Count all refuse.
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// アンバサダートライアルの終了カードメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openAmbassadorTrialEndCard()
        {
            // "AmbassadorTrial" holder menus use the same unstacked open pattern as the Birthday
            // menus.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialEndCard>("AmbassadorTrial", "AmbassadorTrialEndCard");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// アンバサダートライアルの終了カードメニューを閉じる
        /// </summary>
        public void closeAmbassadorTrialEndCard()
        {
            // Close request only when the end card is open.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialEndCard>("AmbassadorTrial", "AmbassadorTrialEndCard");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// アンバサダートライアルゲーム内タイトルメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openAmbassadorTrialInGameTitle(AmbassadorTrialInGameTitle.TypeEnum type)
        {
            // Type is set before openMenu, so the menu already has it when it opens.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialInGameTitle>("AmbassadorTrial", "AmbassadorTrialInGameTitle");
            if (menu == null)
            {
                return null;
            }
            menu.Type = type;
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// アンバサダートライアルゲーム内タイトルメニューを閉じる
        /// </summary>
        public void closeAmbassadorTrialInGameTitle()
        {
            // Same guarded close; a missing holder is only logged once by getHolder.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialInGameTitle>("AmbassadorTrial", "AmbassadorTrialInGameTitle");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// アンバサダートライアルのメインメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openAmbassadorTrialMainMenu()
        {
            // Unstacked; reopening while open replaces the handle.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialMainMenu>("AmbassadorTrial", "AmbassadorTrialMainMenu");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// アンバサダートライアルのメインメニューを閉じる
        /// </summary>
        public void closeAmbassadorTrialMainMenu()
        {
            // Close request only when open.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialMainMenu>("AmbassadorTrial", "AmbassadorTrialMainMenu");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// アンバサダートライアルのミッションスクリーンを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openAmbassadorTrialObjective()
        {
            // Returns null when the menu is missing; otherwise a new handle.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialObjective>("AmbassadorTrial", "AmbassadorTrialObjective");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }


        /// <summary>
        /// アンバサダートライアルのミッションスクリーンを閉じる
        /// </summary>
        public void closeAmbassadorTrialObjective()
        {
            // Close request only when open.
            var menu = getMenuComponentFromMenuHolder<AmbassadorTrialObjective>("AmbassadorTrial", "AmbassadorTrialObjective");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// YesNoカットインメニューを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandle2Choice openCutinYesNo(
            Guid msgID,
            bool defaultSelectYes,
            bool hideBg = false,
            CutinMenu.Category category = CutinMenu.Category.Normal,
            int vrTrackParamIndex = 0,
            bool cancelBtnEnable = true,
            app.cutin.CutinProc2Choice.DecideSoundActionHandler decideSoundAction = null)
        {
            // Fills in the default button texts Com_Decide and Com_Cancel and passes everything
            // else through unchanged.
            return openCutinYesNo(
                msgID,
                MsgID.Com_Decide,
                MsgID.Com_Cancel,
                defaultSelectYes,
                hideBg,
                category,
                vrTrackParamIndex,
                cancelBtnEnable,
                decideSoundAction);
        }




        /// <summary>
        /// YesNoカットインメニューを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandle2Choice openCutinYesNo(
            Guid msgID,
            Guid select1MsgID,
            Guid select2MsgID,
            bool defaultSelectYes,
            bool hideBg = false,
            CutinMenu.Category category = CutinMenu.Category.Normal,
            int vrTrackParamIndex = 0,
            bool cancelBtnEnable = true,
            app.cutin.CutinProc2Choice.DecideSoundActionHandler decideSoundAction = null)
        {
            // getCutinMenu picks the shared cut-in menu for the category; the callback builds the
            // two-choice proc and lets it attach to the handle that createCutinMenuHandle has just
            // put on the menu.
            var cutinHandle = this.createCutinMenuHandle(getCutinMenu(category), (cutin) =>
            {
                var cutinProc = new app.cutin.CutinProc2Choice(
                    category,
                    vrTrackParamIndex,
                    msgID,
                    select1MsgID,
                    select2MsgID,
                    defaultSelectYes,
                    hideBg,
                    cancelBtnEnable,
                    decideSoundAction);
                return cutinProc.setupHandle(cutin.MenuHandle);
            });

            // createCutinMenuHandle returns whatever setupHandle returns, so a null from there
            // skips openCutin and reaches the caller as null.
            if (cutinHandle == null)
            {
                return null;
            }

            // The handle is queued even when it cannot be shown yet; if another cut-in is on
            // screen, this one waits until updateCutin sees the front one closed.
            openCutin(cutinHandle);
            return cutinHandle;
        }
        /// <summary>
        /// OKカットインメニューを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandle1Button openCutinTextClose(
            Guid msgID,
            bool alertMark,
            bool hideBg = false,
            CutinMenu.Category category = CutinMenu.Category.Normal,
            int vrTrackParamIndex = 0,
            bool cancelBtnEnable = true,
            app.cutin.CutinProc1Button.StateType stateType = app.cutin.CutinProc1Button.StateType.Normal)
        {
            // Uses Com_Close as the button text and forwards every other argument.
            return openCutinTextClose(
                    msgID,
                    MsgID.Com_Close,
                    alertMark,
                    hideBg,
                    category,
                    vrTrackParamIndex,
                    cancelBtnEnable,
                    stateType);
        }

        /// <summary>
        /// OKカットインメニューを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandle1Button openCutinTextClose(
            Guid msgID,
            Guid buttonMsgID,
            bool alertMark,
            bool hideBg = false,
            CutinMenu.Category category = CutinMenu.Category.Normal,
            int vrTrackParamIndex = 0,
            bool cancelBtnEnable = true,
            app.cutin.CutinProc1Button.StateType stateType = app.cutin.CutinProc1Button.StateType.Normal)
        {
            // Same flow as the two-choice version but with a one-button proc; the handle goes
            // through openCutin and so through the shared cut-in queue.
            var cutinHandle = this.createCutinMenuHandle(getCutinMenu(category), (cutin) =>
            {
                var cutinProc = new app.cutin.CutinProc1Button(
                    category,
                    vrTrackParamIndex,
                    msgID,
                    buttonMsgID,
                    hideBg,
                    cancelBtnEnable,
                    stateType);
                    
                return cutinProc.setupHandle(cutin.MenuHandle);
            });

            if (cutinHandle == null)
            {
                return null;
            }

            openCutin(cutinHandle);
            return cutinHandle;
        }

        /// <summary>
        /// 報酬獲得カットインを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandle1Button openCutinReward(RewardList.Data rewardData, CutinMenu.Category category = CutinMenu.Category.Normal, int vrTrackParamIndex = 0)
        {
            // Turns the reward data into one string and shows it with the Cutin_Result_01 title
            // through the string overload of openCutinOK.
            var rewardString = rewardData.getRewardString();
            return openCutinOK(MsgID.Cutin_Result_01, rewardString, category, vrTrackParamIndex);
        }

        /// <summary>
        /// The proc is created inside a callback, so it is built only after createCutinMenuHandle
        /// has attached the new menu handle.
        /// </summary>
        public app.cutin.CutinHandle1Button openCutinOK(Guid titleMsgID, Guid msgID, CutinMenu.Category category = CutinMenu.Category.Normal, int vrTrackParamIndex = 0)
        {
            return openCutinOK(category, () =>
            {
                return new app.cutin.CutinProc1Button(
                    category,
                    vrTrackParamIndex,
                    titleMsgID,
                    msgID,
                    MsgID.Com_Ok,
                    false,
                    true,
                    app.cutin.CutinProc1Button.StateType.Normal);
            });
        }

        /// <summary>
        /// Same as the Guid overload, except the body text is a ready string such as a reward
        /// description.
        /// </summary>
        public app.cutin.CutinHandle1Button openCutinOK(Guid titleMsgID, string msg, CutinMenu.Category category = CutinMenu.Category.Normal, int vrTrackParamIndex = 0)
        {
            return openCutinOK(category, () =>
            {
                return new app.cutin.CutinProc1Button(
                    category,
                    vrTrackParamIndex,
                    titleMsgID,
                    msg,
                    MsgID.Com_Ok,
                    false,
                    true,
                    app.cutin.CutinProc1Button.StateType.Normal);
            });
        }

        /// <summary>
        /// NoInputカットインメニューを開く
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        public app.cutin.CutinHandleNoInput openCutinNoInput(
            Guid msgID,
            bool alertMark,
            bool hideBg = false,
            CutinMenu.Category category = CutinMenu.Category.Normal,
            int vrTrackParamIndex = 0)
        {
            // A no-input cut-in still goes through the queue, so it can delay later cut-ins until
            // its menu reports closed.
            var cutinHandle = this.createCutinMenuHandle(getCutinMenu(category), (cutin) =>
            {
                var cutinProc = new app.cutin.CutinProcNoInput(
                    category,
                    vrTrackParamIndex,
                    msgID,
                    hideBg);
                return cutinProc.setupHandle(cutin.MenuHandle);
            });

            if (cutinHandle == null)
            {
                return null;
            }

            openCutin(cutinHandle);
            return cutinHandle;
        }

        //------------
        // 内部実行
        //------------
        /// <summary>
        /// カットインメニューを取得する
        /// </summary>
        private CutinMenu getCutinMenu(CutinMenu.Category category)
        {
            // CutinMenu.getMenuName maps the category to a holder name and a menu name, so each
            // category has its own shared cut-in menu.
            string modelName, menuName;
            CutinMenu.getMenuName(category, out modelName, out menuName);
            // Error output stays on here, so a missing holder is also reported by getHolder, once
            // per name, next to the cut-in error below.
            CutinMenu cutin = getMenuComponentFromMenuHolder<CutinMenu>(modelName, menuName);
            if (cutin == null)
            {
                debug.errorLine("カットインのメニューが見つかりませんでした。Holder=" + modelName + ",Name=" + menuName);
                return null;
            }
            return cutin;
        }

        /// <summary>
        /// Cutinに対する操作コンポーネントを作成する
        /// </summary>
        /// <returns>生成されたカットインメニューハンドル（start/end用）</returns>
        private T createCutinMenuHandle<T>(
            CutinMenu cutin,
            Func<CutinMenu, T> cutinHandleCreator) where T : app.cutin.CutinHandleBase
        {
            // The new MenuHandle is assigned to cutin.MenuHandle inside createMenuHandle. The
            // creator callback reads that property, so this call has to come first.
            this.createMenuHandle(cutin, true);

            // A null cutin throws when createMenuHandle dereferences it. This happens when
            // getCutinMenu cannot find the menu for the category.
            var handle = cutinHandleCreator(cutin);
            // The handle returned is the caller's creation; this method adds no check of its own.
            return handle;
        }

        /// <summary>
        /// OKボタンのカットインを開きます。
        /// </summary>
        /// <param name="category">カテゴリ</param>
        /// <param name="creator">CutinProc1Button作成処理</param>
        /// <returns>生成されたカットインメニューハンドル</returns>
        private app.cutin.CutinHandle1Button openCutinOK(CutinMenu.Category category, Func<app.cutin.CutinProc1Button> creator)
        {
            var cutinHandle = this.createCutinMenuHandle(getCutinMenu(category), (cutin) =>
            {
                // creator runs only here, inside the callback, after cutin.MenuHandle has been
                // set.
                var cutinProc = creator();
                return cutinProc.setupHandle(cutin.MenuHandle);
            });
            
            if (cutinHandle == null)
            {
                return null;
            }

            openCutin(cutinHandle);
            return cutinHandle;
        }

        /// <summary>
        /// 詳細検索GUIを開く
        /// </summary>
        /// <param name="initState">初期表示の状態</param>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openDetailSearchGUI(DetailSearchGUI.State initState)
        {
            // The state is set before the open so the GUI starts in it; the menu is stacked and
            // blocks the other menu checks while open.
            var menu = getMenuComponentFromMenuHolder<DetailSearchGUI>("Chapter", "DetailSearch");
            if (menu == null)
            {
                return null;
            }
            menu.setState(initState);
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// アイテム取得時にハイライトの詳細GUIを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openItemGetHighlightGUI(string itemDataID)
        {
            // Uses the same DetailSearchGUI type but a different menu, "ItemGetHighlight", so the
            // highlight view and the search view are separate objects.
            var menu = getMenuComponentFromMenuHolder<DetailSearchGUI>("Chapter", "ItemGetHighlight");
            if (menu == null)
            {
                return null;
            }
            menu.setState(DetailSearchGUI.State.Highlight);
            // Highlight state is set first and the item text second, both before the open.
            menu.setHighlightText(itemDataID);
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 詳細検索GUIが開いているか
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenDetailSearchGUI ()
        {
            var menu = getMenuComponentFromMenuHolder<DetailSearchGUI>("Chapter", "DetailSearch");
            if (menu == null)
            {
                return false;
            }
            // Uses IsClosed, so a menu that is still closing counts as open here;
            // isOpenInventorySpecifyMode treats that case the other way.
            return !menu.IsClosed;
        }

        /// <summary>
        /// アイテム取得ハイライトの詳細GUIが開いているか
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenItemGetHighlightGUI ()
        {
            var menu = getMenuComponentFromMenuHolder<DetailSearchGUI>("Chapter", "ItemGetHighlight");
            if (menu == null)
            {
                return false;
            }
            // Checks the highlight menu, not the search menu, with the same
            // still-closing-counts-as-open rule.
            return !menu.IsClosed;
        }

        /// <summary>
        /// 難易度選択を開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openDifficultySelectGUI(DifficultySelectGUI.ModeDef mode)
        {
            // Found across all holders by name; Mode set before the stacked open.
            var menu = findMenuComponentFromMenuHolder<DifficultySelectGUI>("DifficultySelectGUI");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ファイル一覧メニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openFileListMenu()
        {
            // Shares one FileMenu with openFileOnlyMenu, so only one of the two modes can be open
            // at a time.
            var menu = getMenuComponentFromMenuHolder<FileMenu>("Chapter", "FileMenu");
            if (menu == null)
            {
                return null;
            }

            // A second open of the file menu is refused with an error, and the menu already open
            // stays as it is.
            if (menu.IsOpen)
            {
                debug.errorLine("既にファイルのメニューが開いているため、オープンに失敗しました。");
                return null;
            }

            // List mode needs no file data, so null and Guid.Empty are passed.
            menu.setup(FileMenu.ModeDef.List, null, Guid.Empty);

            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }
        
        /// <summary>
        /// ファイル一覧メニューを閉じる
        /// </summary>
        public void closeFileListMenu()
        {
            // Closes whichever file mode is open, since both use the same menu.
            var menu = getMenuComponentFromMenuHolder<FileMenu>("Chapter", "FileMenu");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// ファイルのみ開く
        /// ファイルにてタイトルとチャプターナンバーの指定を行う
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openFileOnlyMenu(Guid fileTitleMsgId)
        {
            // Same menu and the same refusal when already open as openFileListMenu.
            var menu = getMenuComponentFromMenuHolder<FileMenu>("Chapter", "FileMenu");
            if (menu == null)
            {
                return null;
            }

            if (menu.IsOpen)
            {
                debug.errorLine("既にファイルのメニューが開いているため、オープンに失敗しました。");
                return null;
            }

            // The file data is found by the same message ID that is passed to setup as the title.
            var fileData = ItemManager.Instance.FileData.findData(fileTitleMsgId);
            // A missing file entry is logged, but setup still runs with null data.
            if (fileData == null)
            {
                debug.errorLine("指定のファイルの設定が見つかりませんでした。");
            }

            menu.setup(FileMenu.ModeDef.FileOnly, fileData, fileTitleMsgId);

            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 一番最初の言語選択
        /// </summary>
        public MenuHandle openFirstLanguageGUI(FirstLanguageGUI.ModeDef mode = FirstLanguageGUI.ModeDef.Normal)
        {
            // Found by name across all holders; with no argument it uses Normal mode, while
            // startFirstBootMenu passes First.
            var menu = findMenuComponentFromMenuHolder<FirstLanguageGUI>("FirstLanguageGUI");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }
        /// <summary>
        /// 再接続通知のあとに行われる通常接続ルーチン管理メニュー
        /// </summary>
        /// <param name="mode">起動モード</param>
        public MenuHandle openFirstReNetMenu(FirstReNetMenu.ModeDef mode = FirstReNetMenu.ModeDef.Normal)
        {
            // Stacked like the other first-run menus, so it blocks the command-driven menus while
            // open.
            var menu = findMenuComponentFromMenuHolder<FirstReNetMenu>("FirstReNetMenu");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 初回起動通知メニューの開始（ネット設定・コンフィグ設定GUIパック）
        /// </summary>
        /// <param name="mode">起動モード</param>
        public MenuHandle openFirstSettingMenu(FirstSettingMenu.ModeDef mode = FirstSettingMenu.ModeDef.Normal)
        {
            // Mode set before the stacked open.
            var menu = findMenuComponentFromMenuHolder<FirstSettingMenu>("FirstSettingMenu");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ゲームオーバースクリーンを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle GameOverScreen(GameOverScreen.ModeDef mode)
        {
            // Searches every holder by name and sets Mode first, unlike openGameOverScreen, which
            // uses the _GameOverScreen cacher and leaves Mode unchanged.
            var menu = findMenuComponentFromMenuHolder<GameOverScreen>("GameOverScreen");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ガイドアイコンビュー Vrを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openGuideIconVRMenu(GuideIcon.SettingData setting)
        {
            // setGuide runs before the open so the icon starts with the given settings.
            var menu = getMenuComponentFromMenuHolder<GuideIconVR>("Common", "GuideIconVR");
            if (menu == null)
            {
                return null;
            }
            menu.setGuide(setting);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ガイドアイコンビュー Vrが開いているかのチェック
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenGuideIconVr ()
        {
            var menu = getMenuComponentFromMenuHolder<GuideIconVR>("Common", "GuideIconVR");
            if (menu == null)
            {
                return false;
            }
            // Uses IsOpen, so a guide that is still closing may already report false.
            return menu.IsOpen;
        }

        /// <summary>
        /// VR版専用ガイドコールアイコンの表示中の設定データを取得
        /// </summary>
        public GuideIcon.SettingData openingGuideIconVRCallIconMenuSettingData()
        {
            // Reads the call icon from the "VrCommon" holder under the name "GuideVrCallIcon",
            // though its type is GuideIconVR.
            var menu = getMenuComponentFromMenuHolder<GuideIconVR>("VrCommon", "GuideVrCallIcon");
            if (menu == null)
            {
                return null;
            }

            // Returning null when closed lets callers tell that no call icon is showing even
            // though the menu exists.
            if (menu.IsOpen == false)
            {
                return null;
            }
            return menu.SettingData;
        }

        /// <summary>
        /// VR版専用ガイドコールアイコン表示
        /// </summary>
        public MenuHandle openGuideIconVRCallIconMenu(GuideIcon.SettingData setting)
        {
            // No IsOpen check, so a new setting replaces the shown one and the handle is renewed.
            var menu = getMenuComponentFromMenuHolder<GuideIconVR>("VrCommon", "GuideVrCallIcon");
            if (menu == null)
            {
                return null;
            }
            menu.setGuideIconVRCallIcon(setting);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 処理中アイコンを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openProcessingIcon()
        {
            // Only one processing icon exists; a second open is refused with an error and null.
            var menu = getMenuComponentFromMenuHolder<GUIProcessingIcon>("Common", "ProcessingIcon");
            if (menu == null)
            {
                return null;
            }
            if (menu.IsOpen)
            {
                debug.errorLine("既に開いているため、オープンに失敗しました。");
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 処理中アイコンを閉じる
        /// </summary>
        public void closeProcessingIcon()
        {
            // Same guard as other closes, written with early returns.
            var menu = getMenuComponentFromMenuHolder<GUIProcessingIcon>("Common", "ProcessingIcon");
            if (menu == null)
            {
                return;
            }
            if (!menu.IsOpen)
            {
                return;
            }
            menu.RequestClose = true;
        }

        /// <summary>
        /// 対象表示ガイド表示
        /// </summary>
        public MenuHandle dispInteractPointGuide(GameObject targetGameObject, Guid messageId)
        {
            // No IsOpen check: a second call sets the new target and message up and opens the
            // guide again, with a new handle.
            var menu = getMenuComponentFromMenuHolder<InteractPointGuide>("Chapter", "InteractPointGuide");
            if (menu == null)
            {
                return null;
            }
            menu.setup(targetGameObject, messageId);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 対象表示ガイドを終了
        /// </summary>
        public void endDispInteractPointGuide()
        {
            var menu = getMenuComponentFromMenuHolder<InteractPointGuide>("Chapter", "InteractPointGuide");
            if (menu != null)
            {
                // A close is requested even when the guide is already closed.
                menu.RequestClose = true;
            }
        }

        /// <summary>
        /// インベントリメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openInventoryMenu()
        {
            // The menu is found first, and the player and the inventory are checked only when it
            // is fully closed.
            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu == null)
            {
                return null;
            }

            // If any mode of the inventory is already showing, including a close in progress, the
            // menu is not reopened and null is returned.
            if (menu.IsClosed == false)
            {
                return null; // すでに開いているので開かなかった。
            }

            // Uses GameManager.getPlayer directly instead of the cached _PlayerGameObject, so this
            // works before updatePlayerObjectReference has run.
            var playerObj = GameManager.getPlayer();
            if (playerObj == null)
            {
                return null;
            }

            var inventory = playerObj.getComponent<Inventory>();
            if (inventory == null)
            {
                return null;
            }
            // プレイヤーのインベントリメニューを開く
            menu.setup(inventory, InventoryMenu.ModeType.Normal, null, false);
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// アイテム取得モードでインベントリメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openSelectItemMenu(out InventoryMenu.SelectItemResult result, bool noCheckPlayerState = false)
        {
            // C# requires the out value to be assigned on every path; setting it first means each
            // early return gives the caller null.
            result = null;

            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu == null)
            {
                return null;
            }

            if (menu.IsClosed == false)
            {
                return null; // すでに開いているので開かなかった。
            }

            var playerObj = GameManager.getPlayer();
            if (playerObj == null)
            {
                return null;
            }

            var inventory = playerObj.getComponent<Inventory>();
            if (inventory == null)
            {
                return null;
            }

            // プレイヤーのインベントリメニューを開く
            result = new InventoryMenu.SelectItemResult();
            // The caller gets the same SelectItemResult object that is handed to setup here.
            menu.setup(inventory, InventoryMenu.ModeType.InteractItemSelect, result, noCheckPlayerState);
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// アイテムボックスモードでインベントリメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openItemBoxMenu()
        {
            // Same checks as openInventoryMenu; only the mode passed to setup differs.
            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu == null)
            {
                return null;
            }

            if (menu.IsClosed == false)
            {
                return null; // すでに開いているので開かなかった。
            }

            var playerObj = GameManager.getPlayer();
            if (playerObj == null)
            {
                return null;
            }

            var inventory = playerObj.getComponent<Inventory>();
            if (inventory == null)
            {
                return null;
            }

            // プレイヤーのインベントリメニューを開く
            menu.setup(inventory, InventoryMenu.ModeType.ItemBoxMode, null, false);
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// インベントリメニューが開いているか
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenInventoryMenu()
        {
            // True only while the inventory is open in Normal mode and no close has been
            // requested.
            return isOpenInventorySpecifyMode(InventoryMenu.ModeType.Normal);
        }

        /// <summary>
        /// アイテムボックスメニューが開いているか
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenItemBoxMenu()
        {
            // Same check as above but for ItemBoxMode.
            return isOpenInventorySpecifyMode(InventoryMenu.ModeType.ItemBoxMode);
        }

        /// <summary>
        /// アイテム取得インベントリメニューが開いているか
        /// </summary>
        /// <returns>開いているならtrue</returns>
        public bool isOpenItemSelectMenu()
        {
            if(isOpenInventorySpecifyMode(InventoryMenu.ModeType.InteractItemSelect)){
                return true;
            }
            // This stays true after the menu closes, for as long as the static item-selecting flag
            // is set.
            if(InventoryMenu.ItemSelectingFlag){
                // インベントリメニューが開いていなくてもアイテム選択中はtrue。
                return true;
            }
            return false;
        }        

        /// <summary>
        /// インベントリメニューが開いているか(状態確認)
        /// </summary>
        /// <returns>開いているならtrue</returns>
        private bool isOpenInventorySpecifyMode(InventoryMenu.ModeType checkMode)
        {
            // Shared by the three mode checks; the menu must exist, be open, have no close
            // request, and be in the given mode.
            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu == null)
            {
                return false;
            }
            // A menu that is still closing counts as not open.
            if (menu.IsClosed || menu.RequestClose)
            {
                return false;
            }
            if (menu.Mode != checkMode)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// アームツールでインベントリ検索するモードか
        /// </summary>
        /// <returns>検索中ならtrue</returns>
        public bool isDownArm2inventory()
        {
            // インベントリが開いていること
            if (!isOpenInventoryMenu())
            {
                // Only the Normal inventory counts; item-box or item-select modes return false
                // here.
                return false;
            }

            // アームツール検索モードであること
            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu == null)
            {
                return false;
            }
            // Checked after the open test, so a search state left on a closed menu is never
            // reported.
            return menu.isSearchNow();
        }

        /// <summary>
        /// 強制終了させる
        /// </summary>
        public void forceCloseInventoryMenu()
        {
            var menu = getMenuComponentFromMenuHolder<InventoryMenu>("Chapter", "InventoryMenu");
            if (menu != null && !menu.IsClosed)
            {
                // The method name says it closes the menu, but the call it makes is
                // cancelCloseRequest.
                menu.cancelCloseRequest();
            }
        }



        /// <summary>
        /// マップを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openMap()
        {
            // Only one map can be open; MapManager.isOpen is set to true at the end of a complete
            // open.
            var mapManager = MapManager.Instance;
            if (mapManager.isOpen)
            {
                return null;
            }

            // The objective panel opens first and is stacked. It returns null under the free-roam
            // controller. The frame and background windows open after it.
            SingletonBehavior<MenuManager>.Instance.openObjective(ObjectiveGUI.ModeDef.Map);
            mapManager.MenuHandleFrame = createMapWindow("ui5000", MapManager.SheetMode.FRAME);
            mapManager.MenuHandleBg = createMapWindow("ui5001", MapManager.SheetMode.BG);

            // If either window fails, the method returns null, but the objective and any window
            // that did open stay open, and isOpen is left false.
            if (mapManager.MenuHandleFrame == null || mapManager.MenuHandleBg == null)
            {
                return null;
            }

            // The guide icon is set on the frame window only; a frame menu of another type is
            // skipped.
            MapWindow mapWindow = mapManager.MenuHandleFrame.getMenu() as MapWindow;
            if (mapWindow != null)
            {
                mapWindow.setGuideIcon();
            }

            mapManager.OpenMapSheet();
            // isOpen is set only after both windows opened and the sheet opened, so a failed open
            // leaves it false.
            mapManager.isOpen = true;
            return mapManager.MenuHandleFrame;
        }

        private MenuHandle createMapWindow(string AssetName, MapManager.SheetMode Mode)
        {
            // Looked up in the "Map" holder under the asset name, and Mode tells the window which
            // sheet it is.
            var menu = getMenuComponentFromMenuHolder<MapWindow>("Map", AssetName);
            if (menu == null)
            {
                return null;
            }
            menu.Mode = Mode;
            bool isManagerStacking = true;
            // Stacked, so while the map is open the pause, inventory and quick-slot checks refuse.
            openMenu(menu, isManagerStacking);
            // Camera control is locked under the "MapWindow" key. The window has to release the
            // same key when it closes.
            menu.setCameraOperatableFlag(false, "MapWindow");
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// 全てのMenuHolderのメニューを閉じる
        /// </summary>
        public void closeAllMenu()
        {
            // Only asks each holder to close its menus; _MenuStack is not touched, and
            // updateCloseMenu pops the entries on later frames once they report closed.
            lock (_Sound)
            {
                // The whole close loop runs while holding the lock on _Sound.
                foreach (var pair in _MenuHolders)
                {
                    if (pair.Value == null)
                    {
                        continue;
                    }
                    pair.Value.allMenuClose();
                }
            }
        }

        /// <summary>
        /// 全てのMenuHolderのセットアップが終わっているか
        /// </summary>
        /// <returns>終わっているならtrue</returns>
        public bool isAllMenuFinishedSetup()
        {
            // With no holders registered, the loop never runs and the method returns true.
            foreach (var pair in _MenuHolders)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                if (!pair.Value.IsFinishedSetup)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// メニューによるプレイヤー操作可否を設定する
        /// </summary>
        public void setPlayerOperatableFlag(bool flag, string key)
        {
            // Each key holds its own value in the flag set. The combined result from getFlag is
            // pushed to the player on the Menu layer. When no player order is cached yet, the
            // value is only stored.
            _PlayerOperatableFlag.setFlag(key, flag);
            if (_PlayerOrder != null)
            {
                var isOperatable = _PlayerOperatableFlag.getFlag();
                _PlayerOrder.switchPlayerOperatable(isOperatable, PlayerDefine.OperationLayer.Menu);
            }
        }

        /// <summary>
        /// メニューによるカメラ操作可否を設定する
        /// </summary>
        public void setCameraOperatableFlag(bool flag, string key)
        {
            // Same flow as setPlayerOperatableFlag but with the camera flag set and
            // switchCameraOperatable.
            _CameraOperatableFlag.setFlag(key, flag);
            if (_PlayerOrder != null)
            {
                var isOperatable = _CameraOperatableFlag.getFlag();
                _PlayerOrder.switchCameraOperatable(isOperatable, PlayerDefine.OperationLayer.Menu);
            }
        }

        /// <summary>
        /// 操作ロックのデバッグ表示と強制解除
        /// </summary>
        private void debugOperatableFlag()
        {
            // While LTrigTop is held, pressing RRight clears every lock key and restores both
            // player and camera control. This does not check _PlayerOrder for null.
            if (MergeDevice.getButton(via.hid.GamePadButton.LTrigTop) && MergeDevice.getButtonDown(via.hid.GamePadButton.RRight))
            {
                _PlayerOperatableFlag.reset();
                _PlayerOrder.switchPlayerOperatable(true, PlayerDefine.OperationLayer.Menu);
                _CameraOperatableFlag.reset();
                _PlayerOrder.switchCameraOperatable(true, PlayerDefine.OperationLayer.Menu);
            }
            // Layout of the debug text: the header is at (100, 100), "PlayerOperatableFlag=false"
            // at y 115, the first key at y 130 and x 110, one 15-pixel line per key, then a blank
            // line before the camera block.
            int posX = 100;
            int posY = 100;
            int fontSize = 15;
            int lineHeight = 15;
            int y = posY;
            via.gui.debug.drawString("(L1押しながら○ボタンで操作のロック強制解除)", new via.Point(posX, y), new via.Size(fontSize, fontSize), via.Color.LightBlue);
            y += lineHeight;
            var falseKeys = _PlayerOperatableFlag.createFalseKeys();
            via.gui.debug.drawString("PlayerOperatableFlag=false", new via.Point(posX, y), new via.Size(fontSize, fontSize), via.Color.LightBlue);
            y += lineHeight;
            foreach (var key in falseKeys)
            {
                via.gui.debug.drawString(key, new via.Point(posX + 10, y), new via.Size(fontSize, fontSize), via.Color.LightBlue);
                y += lineHeight;
            }
            y += lineHeight;
            falseKeys = _CameraOperatableFlag.createFalseKeys();
            via.gui.debug.drawString("CameraOperatableFlag=false", new via.Point(posX, y), new via.Size(fontSize, fontSize), via.Color.LightBlue);
            y += lineHeight;
            foreach (var key in falseKeys)
            {
                via.gui.debug.drawString(key, new via.Point(posX + 10, y), new via.Size(fontSize, fontSize), via.Color.LightBlue);
                y += lineHeight;
            }
        }

        //==============================================================
        // protected / internal method:
        //==============================================================
        //--------------------------------------------------------------
        // static 関数
        //--------------------------------------------------------------
        public static void addHolder(string holderName, MenuHolder menuHolder)
        {
            // An empty name falls back to the holder's own HolderName. The first holder registered
            // under a name is kept, and any later one with the same name is rejected with an
            // error.
            if (string.IsNullOrEmpty(holderName))
            {
                holderName = menuHolder.HolderName;
            }
            if (isExistHolder(holderName))
            {
                debug.errorLine("MenuHolder:既に登録されているMenuHolderの登録を弾きました。正常にUIが機能しない可能性があります。[" + holderName + "]");
                return;
            }
            // Dictionary.Add throws on a duplicate key; the isExistHolder check before it turns a
            // duplicate into a logged error instead.
            _MenuHolders.Add(holderName, menuHolder);
        }

        public static void removeHolder(MenuHolder menuHolder)
        {
            // Removal is by HolderName. A holder registered under a different explicit name stays
            // in the dictionary.
            _MenuHolders.Remove(menuHolder.HolderName);
        }

        public static MenuHolder getHolder(string holderName, bool isErrorOut = true)
        {
            MenuHolder menuHolder;
            if (!_MenuHolders.TryGetValue(holderName, out menuHolder))
            {
                // The not-found error is logged only once per holder name for the whole process,
                // because the name list is static and is never cleared here.
                if( isErrorOut && !_NotFoundErroredHolderNames.Contains( holderName ) ){
                    string errorMessage = "指定されたMenuHolderが見つからない[" + holderName + "]。";
                    // "Chapter" gets an extra hint in the message because the chapter-resident
                    // scene must be loaded for that holder to exist.
                    if( holderName == "Chapter" ){
                        // チャプター常駐シーンが未指定です。
                        errorMessage += "シーンにシーンフォルダ「ChapterResident」が入っていない可能性があります。";
                        errorMessage += "「/Scenes/Chapter/ChapterResident」を入れて下さい。";
                    }
                    debug.errorLine(errorMessage);
                    _NotFoundErroredHolderNames.Add( holderName );
                }
                return null;
            }
            return menuHolder;
        }

        public static bool isExistHolder(string holderName)
        {
            MenuHolder menuHolder;
            // The out value is discarded; only the key's presence is returned, and no error is
            // logged.
            return _MenuHolders.TryGetValue(holderName, out menuHolder);
        }

        public static GameObject getMenuGameObjectFromMenuHolder(string holderName, string menuName)
        {
            // Errors are on, so a missing holder is reported once per name; a missing menu is left
            // to MenuHolder.getMenuGameObject.
            var menuHolder = getHolder(holderName);
            if (menuHolder == null)
            {
                return null;
            }
            var menuObj = menuHolder.getMenuGameObject(menuName);
            return menuObj;
        }

        public static T getMenuComponentFromMenuHolder<T>(string holderName, string menuName, bool isErrorOut = true ) where T : Component
        {
            // isErrorOut reaches getHolder only; the menu lookup inside the holder is called with
            // its default error setting.
            var menuHolder = getHolder(holderName, isErrorOut);
            if (menuHolder == null)
            {
                return default(T);
            }
            var menu = menuHolder.getMenuComponent<T>(menuName);
            return menu;
        }

        public static GameObject findMenuGameObjectFromMenuHolder(string menuName)
        {
            foreach (var pair in _MenuHolders)
            {
                // This reads HolderName before the null check below, so a null holder entry fails
                // here, not at the continue.
                debug.traceLine(pair.Value.HolderName);
                if (pair.Value == null)
                {
                    continue;
                }
                // false keeps each holder from logging a miss, so only one error is written after
                // all holders were searched.
                var menuObj = pair.Value.getMenuGameObject(menuName, false);
                if (menuObj != null)
                {
                    return menuObj;
                }
            }
            debug.errorLine("指定されたメニューが見つからない[" + menuName + "]");
            return null;
        }

        /// <summary>
        /// The search runs over every registered holder, in dictionary order, and returns the first
        /// match. If two holders contain a menu with the same name, the result depends on which
        /// holder the dictionary yields first.
        /// </summary>
        public static T findMenuComponentFromMenuHolder<T>(string menuName) where T : Component
        {
            foreach (var pair in _MenuHolders)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                // Same search with the per-holder error off; default(T) is null for these
                // component types.
                var menu = pair.Value.getMenuComponent<T>(menuName, false);
                if (menu != null)
                {
                    return menu;
                }
            }
            debug.errorLine("指定されたコンポーネントが見つからない[" + menuName + "]");
            return default(T);
        }

        //--------------------------------------------------------------
        // public 関数
        //--------------------------------------------------------------
        /// <summary>
        /// チャプター遷移中に、開く可能性のあるメニュー等の、提示シーンオープン可を停止する
        /// </summary>
        public void requestFreezeMenuOpen_FromSceneTransition()
        {
            // The lock is taken on the singleton instance, the same object used in
            // requestUnfreezeMenuOpen_FromSceneTransition. This keeps the two request flags from
            // changing at the same time.
            lock (SingletonBehavior<MenuManager>._Instance)
            {
                // While an unfreeze is counting down, a new freeze is not applied at once. It is
                // held in FreezeRequestHoldFlag and applied when the countdown ends, so the
                // countdown cannot overwrite it with false.
                if (requestUnfreezeMenuOpen)
                {
                    // Example: unfreeze requested, then a freeze two frames later;
                    // FreezeRequestHoldFlag is set, and on the fourth counted frame FreezeMenuOpen
                    // ends up true and both request flags are false.
                    FreezeRequestHoldFlag = true;
                    debug.infoLine("[MenuManager] 封印解除リクエスト実行待機中に封印リクエストが実行されました.");
                }
                else
                {
                    FreezeMenuOpen = true;
                    debug.infoLine("[MenuManager] FreezeMenuOpen = " + FreezeMenuOpen + "　設定されました.メニューを開く操作について遷移システムからの封印制御が実行されます");
                }
            }
        }


        /// <summary>
        /// GameOverイベント時に開く可能性のあったメニュー等を開く事を禁止しているかどうか
        /// </summary>

        public bool isFreezeMenuOpen_FromSceneTransition()
        {
            // Only reports the flag; it does not say whether an unfreeze is pending.
            return FreezeMenuOpen;
        }



        /// <summary>
        /// チャプター中に一時的に閉じていたポーズメニュー等、不封印解除リクエスト
        /// </summary>
        public void requestUnfreezeMenuOpen_FromSceneTransition()
        {
            lock (SingletonBehavior<MenuManager>._Instance)
            {
                // This only sets the request. FreezeMenuOpen is cleared later by
                // updateFreezeCount, after ExecuteFreezeFrame frames.
                requestUnfreezeMenuOpen = true;
                debug.infoLine("[MenuManager] FreezeMenuOpen = false がリクエストされました. " + ExecuteFreezeFrame + "フレーム後に実行される予定です");
            }
        }


        /// <summary>
        /// VRガイドの強制クローズを設定する
        /// </summary>
        public void setForceCloseGuideVR(bool flag)
        {
            _ForceCloseGuideVR = flag;
        }

        /// <summary>
        /// インタラクトできるかをチェック
        /// </summary>
        /// <returns>インタラクトできるならtrue</returns>
        public bool isCanInteract()
        {
            // Error output is off, so a missing "Chapter" holder counts as no inventory; an
            // inventory that is still closing still blocks interaction.
            if (isOpenMenu("Chapter", "InventoryMenu", false))
            {
                return false;
            }
            // The map flag set by openMap also blocks interaction.
            if (MapManager.Instance.isOpen)
            {
                return false;
            }
            return true;
        }
        //==============================================================
        // private method:
        //==============================================================
        /// <summary>
        /// マップ開く
        /// </summary>
        public void updateOpenMap()
        {
            if (isCanOpenMap())
            {
                bool isSatisfy = false;
                isSatisfy = Command.isSatisfy(UICommandID.OpenMap);
                if (isSatisfy)
                {
                    // The map command opens the multi-sub menu. It does not call openMap directly.
                    openMultiSubMenu();
                }
            }
        }

        /// <summary>
        /// マップを開けるか
        /// </summary>
        /// <returns>開けるならtrue</returns>
        private bool isCanOpenMap()
        {
            // These checks decide whether the map may open. The list matches the inventory checks
            // except that it adds isLegCut and leaves out the scene-loading and inventory-ban
            // checks.
            if (isFreezeMenuOpen_FromSceneTransition())
            {
                return false;
            }
            
            if (_PlayerGameObject == null)
            {
                return false;
            }
            // Any stacked menu blocks this, including one that is closed but not yet popped by
            // updateCloseMenu.
            if (_MenuStack.Count > 0)
            {
                return false;
            }
            // If the status component is missing, all player-state checks are skipped rather than
            // failing.
            if (_PlayerStatus != null)
            {
                if (_PlayerStatus.IsPlayerNoneOperatable)
                {
                    return false;
                }
                if (_PlayerStatus.isReload)
                {
                    return false;
                }
                if (_PlayerStatus.isUseItem)
                {
                    return false;
                }
                if (_PlayerStatus.isRemoveWeapon)
                {
                    return false;
                }
                if (!_PlayerStatus.isMenuOpenable)
                {
                    return false;
                }
                if (_PlayerStatus.isLegCut)
                {
                    return false;
                }
                if (_PlayerStatus.isSetMotionExternalTask)
                {
                    return false;
                }
                if (_PlayerStatus.isEventActionActive)
                {
                    return false;
                }
            }
            if (!SingletonBehavior<GameManager>.Instance.isGamePlayableScene())
            {
                return false;
            }
            if (SingletonBehavior<CreditsManager>.Instance.isPlaying)
            {
                return false;
            }
            //フリーロームアドオン
            if (AAASceneTransitionController.EnableBehavior)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 汎用的なメノースラッシュナンバーで管理されている（なんでも入る)メニューを開く
        /// ※自身でハンドルを管理して(破棄する)必要があります
        /// </summary>
        /// <param name="isReOpen">開いていたとしても、強制的に再オープン（リセット状態にしたい場合はtrue）</param>
        public MenuHandle commonMenuOpen(string menuHolderName, string menuName, bool isReOpen)
        {
           
            // Looked up as MenuBase, so any menu type in the holder can be opened this way; it is
            // unstacked.
            var menu = getMenuComponentFromMenuHolder<MenuBase>(menuHolderName, menuName);
            if (menu == null)
            {
                return null;
            }
            // When isReOpen is true, the menu is opened again while already open, which replaces
            // its handle.
            if (!isReOpen && menu.IsOpen)
            {
                return null; // 既に開いているなら開かない。
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            // A reopen makes a new handle, so the caller that owns the old one should drop it.
            return createMenuHandle(menu, isManagerStacking);
        }
        /// <summary>
        /// ビデオテープを選ぶビューを開く
        /// </summary>
        public MenuHandle openVideoTapeSelectMenu(GameObject movieDispObject, List<VideoTapeSelectMenu.SettingElement> settings)
        {
            // Settings are assigned before the stacked open, so the menu sees them when it opens.
            var menu = findMenuComponentFromMenuHolder<VideoTapeSelectMenu>("VideoTapeSelectMenu");
            if (menu == null)
            {
                return null;
            }
            menu.MovieDispObject = movieDispObject;
            menu.Settings = settings;
            openMenu(menu, true);
            return createMenuHandle(menu, true);
        }


        /// <summary>
        /// UIが開くかどうかのフラグを返す(開くかどうかを確認できる)
        /// カットシーン中かどうか等はこのメソッドでは見ない
        /// </summary>
        /// <returns>true:開ける</returns>
        public bool isCanOpenInventoryScreen()
        {
            // Also serves the quick-slot menu through isCanOpenQuickSlotMenu, so both paths share
            // the same rules.
            if (isFreezeMenuOpen_FromSceneTransition())
            {
                return false;
            }
            
            if(_PlayerGameObject == null)
            {
                return false;
            }
            // Any stacked menu, even one closed on this frame that updateCloseMenu has not popped
            // yet, keeps the inventory from opening.
            if (_MenuStack.Count > 0)
            {
                return false;
            }
            if (_PlayerStatus != null)
            {
                if (_PlayerStatus.IsPlayerNoneOperatable)
                {
                    return false;
                }
                if (_PlayerStatus.isReload)
                {
                    return false;
                }
                if (_PlayerStatus.isUseItem)
                {
                    return false;
                }
                if (_PlayerStatus.isRemoveWeapon)
                {
                    return false;
                }
                if (!_PlayerStatus.isMenuOpenable)
                {
                    return false;
                }
                if (_PlayerStatus.isSetMotionExternalTask)
                {
                    return false;
                }
                if (_PlayerStatus.isEventActionActive)
                {
                    return false;
                }
            }
            if (!SingletonBehavior<GameManager>.Instance.isGamePlayableScene())
            {
                return false;
            }
            // GameManager can veto the inventory on its own, separately from the
            // PL_NoOpenInventory global that updateQuickSlotMenu checks.
            if (SingletonBehavior<GameManager>.Instance.isCantOpenInventory())
            {
                return false;
            }
            if (SingletonBehavior<CreditsManager>.Instance.isPlaying)
            {
                return false;
            }
            // Scene loading blocks the inventory here but is not checked by isCanOpenMap or
            // isCanQuickUseItem.
            if (SingletonBehavior<GameManager>.Instance.IsSceneLoading)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// インベントリを操作できる状態かどうか。
        /// </summary>
        /// <returns>true:操作できる状態 false:操作できない状態</returns>
        public bool isEnableControlInventoryScreen()
        {
            // With no player yet, inventory control is allowed. Only reload, item use and weapon
            // removal block it.
            if (_PlayerGameObject == null)
            {
                // With no player found yet, nothing can block control, so true is returned.
                return true;
            }

            if (_PlayerStatus != null)
            {
                if (_PlayerStatus.isReload)
                {
                    return false;
                }
                if (_PlayerStatus.isUseItem)
                {
                    return false;
                }
                if (_PlayerStatus.isRemoveWeapon)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// VRの前面ガイドを開けるか
        /// </summary>
        public bool isEnableOpenVrFrontGuide()
        {
			// This dereferences _PauseMenu.Menu without a null check.
			if (_PauseMenu != null && _PauseMenu.Menu.IsOpen)
			{
				return false;
			}
			if (isOpenInventoryMenu())
			{
				return false;
			}
			if (!isCanOpenPauseMenu())
			{
				return false;
			}

			// Reached only when no pause menu or inventory is open and the pause menu could open;
			// the VR option then decides.
			var vrOption = VrManager.Instance.getOptionParam();
			var enableValue = vrOption.VrFrontGuide;

			return enableValue;
		}

        /// <summary>
        /// ポーズメニューを開けるか
        /// </summary>
        public bool isCanOpenPauseMenu()
        {
            // A freeze or any stacked menu blocks the pause menu, so pause cannot stack over
            // another stacked menu through the command.
            if (isFreezeMenuOpen_FromSceneTransition() || _MenuStack.Count > 0)
            {
                return false;
            }
            // The free-roam controller can lock the pause menu through LockPauseMenuProp while its
            // behaviour is enabled.
            if (AAASceneTransitionController.EnableBehavior && SingletonBehavior<AAASceneTransitionController>.Instance.LockPauseMenuProp)
            {
                return false;
            }
            return SingletonBehavior<GameManager>.Instance.isGamePlayableScene();
         }

        /// <summary>
        /// ゲームオーバー画面を開く
        /// </summary>
        public MenuHandle openGameOverScreen()
        {
            // Uses the cacher's menu and whatever Mode it already has; the menu is stacked.
            if (_GameOverScreen.Menu == null)
            {
                return null;
            }
            openMenu(_GameOverScreen.Menu, true);
            return createMenuHandle(_GameOverScreen.Menu, true);
        }

        /// <summary>
        /// ゲーム途中画面を開く
        /// </summary>
        public MenuHandle openNowLoadingScreen()
        {
            if (_NowLoadingScreen.Menu == null)
            {
                return null;
            }

            // ムービー再生中はゲーム途中画面を開かない
            if (GameManager.Instance.PlayingMovie != null)
            {
                // During a playing or paused movie, the loading screen is not opened. Only a menu
                // pause is requested, and the caller gets null.
                if (GameManager.Instance.PlayingMovie.State == Movie.CosmeticState.PLAYING ||
                    GameManager.Instance.PlayingMovie.State == Movie.CosmeticState.Pause)
                {
                    // ポーズだけリクエストする
                    GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
                    return null;
                }
            }
            // Stacked, so the loading screen blocks the pause and map checks while it is up.
            openMenu(_NowLoadingScreen.Menu, true);                                                 
            return createMenuHandle(_NowLoadingScreen.Menu, true);
        }
        /// <summary>
        /// ゲーム途中画面を閉じる
        /// </summary>
        public void fadeOutNowLoadingScreen()
        {
            if (_NowLoadingScreen.Menu == null)
            {
                return;
            }
            // Requested whether or not the screen is open.
            _NowLoadingScreen.Menu.RequestClose = true;
        }

        /// <summary>
        /// ゲーム途中画面のプログレスバーの表示状態を設定する
        /// </summary>
        /// <param name="isVisible">設定値</param>
        public void setVisibleProgressBarNowLoadingScreen(bool isVisible)
        {
            // Uses the component's implicit bool test instead of a null comparison.
            if (_NowLoadingScreen.Menu)
            {
                _NowLoadingScreen.Menu.setVisibleProgressBar(isVisible);
            }
        }

        /// <summary>
        /// プログレス0.0~1.0を設定する
        /// </summary>
        /// <param name="progressRate">プログレス</param>
        public void setProgressNowLoadingScreen(float progressRate)
        {
            if (_NowLoadingScreen.Menu)
            {
                // The value is passed on as given; no clamping to 0.0–1.0 is done here.
                _NowLoadingScreen.Menu.setProgress(progressRate);
            }
        }

        /// <summary>
        /// セーブアイコンを開く
        /// </summary>
        public void enableSavingIcon()
        {
            // The cacher field is never null, so this check always passes. If the cached Menu is
            // null, openMenu receives null.
            if (_SavingIcon == null)
            {
                return;
            }
            var isManagerStacking = false;
            // Unstacked and no handle is created, so the icon is closed only through
            // fadeOutSavingIcon.
            openMenu(_SavingIcon.Menu, isManagerStacking);
        }
        /// <summary>
        /// セーブアイコンをフェードアウトさせる
        /// </summary>
        public void fadeOutSavingIcon()
        {
            if (_SavingIcon == null)
            {
                return;
            }
            // Close requested without an IsOpen check, so a fade-out on a closed icon still sets
            // the flag.
            _SavingIcon.Menu.RequestClose = true;
        }
        /// <summary>
        /// キーヘルプを開く
        /// </summary>
        public void openDispKeyHelpPlayable(KeyHelpPlayable.SettingData setting, float autoCloseTime = 0f)
        {
            if (keyHelpPlayable.Menu == null)
            {
                return;
            }
            // Setup runs before open so the menu opens with the new content.
            keyHelpPlayable.Menu.setupFromConfigData(setting);
            keyHelpPlayable.Menu.open();
            // 自動クローズ
            if (autoCloseTime > 0f)
            {
                // The fade-out end state is set only for auto-close. A help screen with a time of
                // 0 or less stays open until fadeOutKeyHelpPlayable.
                keyHelpPlayable.Menu.DispEndPlayState = "FADE_OUT";
                keyHelpPlayable.Menu.autoClose(autoCloseTime);
            }
        }

        /// <summary>
        /// アイテム取得キーヘルプを開く
        /// </summary>
        public void openDispKeyHelpPlayable(KeyHelpPlayable.SettingData setting, Item itemBehavior, float autoCloseTime = 0f)
        {
            // Forwards with the question icon turned off.
            openDispKeyHelpPlayable(setting, itemBehavior, false, autoCloseTime);
        }

        /// <summary>
        /// アイテム取得キーヘルプを開く
        /// </summary>
        public void openDispKeyHelpPlayable(KeyHelpPlayable.SettingData setting, Item itemBehavior, bool isEnableQuestionIcon, float autoCloseTime = 0f)
        {
            if (keyHelpPlayable.Menu == null)
            {
                return;
            }
            // The item is passed to setup so the help can show that item; otherwise it matches the
            // plain overload.
            keyHelpPlayable.Menu.setupFromConfigData(setting, itemBehavior, isEnableQuestionIcon);
            keyHelpPlayable.Menu.open();
            // 自動クローズ
            if (autoCloseTime > 0f)
            {
                keyHelpPlayable.Menu.DispEndPlayState = "FADE_OUT";
                keyHelpPlayable.Menu.autoClose(autoCloseTime);
            }
        }
        /// <summary>
        /// キーヘルプを閉じる
        /// </summary>
        public void fadeOutKeyHelpPlayable()
        {
            if (keyHelpPlayable.Menu == null)
            {
                return;
            }
            // The display timer is turned off first, so a pending auto-close does not fire after
            // this manual close.
            keyHelpPlayable.Menu.IsUseDispTimer = false;
            keyHelpPlayable.Menu.close();
        }

        /// <summary>
        /// キーヘルプの規制設定
        /// 開いているものにだけ設定する
        /// </summary>
        public void setRestrictKeyHelp(bool isRestrict)
        {
            // Both the key help and the interact point guide get the restriction, but only if open
            // at the time.
            if (keyHelpPlayable.Menu != null)
            {
                if (keyHelpPlayable.Menu.IsOpen)
                {
                    keyHelpPlayable.Menu.setRestrict(isRestrict);
                }
            }
            var menu = getMenuComponentFromMenuHolder<InteractPointGuide>("Chapter", "InteractPointGuide");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.setRestrict(isRestrict);
                }
            }
        }

        /// <summary>
        /// 操作ガイドを開く
        /// </summary>
        public void openGuideIcon(GuideIcon.SettingData setting, string key = "")
        {
            if (_GuideIcon.Menu == null)
            {
                return;
            }
            // A blank or whitespace-only key becomes "Default", so unnamed callers share one guide
            // entry; "  " and "" both map to it.
            _GuideIcon.Menu.startGuide((string.IsNullOrWhiteSpace(key) ? "Default" : key), setting);
        }

        /// <summary>
        /// 操作ガイドを閉じる
        /// </summary>
        public void closeGuideIcon(string key = "")
        {
            if (_GuideIcon.Menu == null)
            {
                return;
            }
            // Uses the same key mapping as openGuideIcon, so an unnamed close ends the unnamed
            // open.
            _GuideIcon.Menu.endGuide((string.IsNullOrWhiteSpace(key) ? "Default" : key));
        }

        /// <summary>
        /// カットインメニューが閉じているかどうか
        /// </summary>
        public bool isClosedCutin(bool onlyVr = false)
        {
            if (onlyVr)
            {
                // VR用のカットインのみ見る
                string modelName, menuName;
                // The VR category's menu names are found the same way as in getCutinMenu.
                CutinMenu.getMenuName(CutinMenu.Category.VR, out modelName, out menuName);
                var cutinVr = getMenuComponentFromMenuHolder<CutinMenu>(modelName, menuName);
                // In VR-only mode, a VR cut-in that is queued but not yet shown still counts as
                // open.
                foreach (var ch in _CutinQueue)
                {
                    if (ch.MenuHandle.getMenu() == cutinVr)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // With onlyVr false, any queued cut-in of any category counts as open.
                return _CutinQueue.Count == 0;
            }
        }

        /// <summary>
        /// 長押しメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openLongPressUI(bool isManagerStacking)
        {
            return null;
        }

        /// <summary>
        /// 起動ロゴの表示を開始する
        /// </summary>
        public void startDispBootLogo()
        {
            // The boot logo belongs to the "BootFlow" holder; its LogoControl is read from the
            // holder's own object.
            var menuHolder = getHolder("BootFlow");
            if (menuHolder == null)
            {
                debug.errorLine(this.GameObject, "ロゴ表示：MenuHolderが見つからないので正常に開始できませんでした。");
                return;
            }
            var logoControl = menuHolder.getComponent<LogoControl>();
            if (logoControl == null)
            {
                debug.errorLine(this.GameObject, "ロゴ表示：LogoControlビヘイビアが見つからないので正常に開始できませんでした。");
                return;
            }
            logoControl.startDispLogo();
        }

        /// <summary>
        /// 初回起動時のメニューを開始する
        /// </summary>
        public void startFirstBootMenu()
        {
            // Under the free-roam controller, the first boot starts with language selection.
            // Otherwise it starts with the first system save.
            if (AAASceneTransitionController.EnableBehavior)
            {
                openFirstLanguageGUI(FirstLanguageGUI.ModeDef.First);
                return;
            }
            // Goes through the singleton instance, which is this object when one manager exists.
            SingletonBehavior<MenuManager>.Instance.openSaveMenu(SaveMenu.ModeDef.FirstSystemSave);
        }

        /// <summary>
        /// スタックに開いているメニューがあるか
        /// </summary>
        public bool isExistStackOpenMenu()
        {
            // Also counts menus that closed but have not been popped yet by updateCloseMenu.
            return _MenuStack.Count > 0;
        }

        /// <summary>
        /// 指定のメニューがスタックにあるか
        /// </summary>
        public bool isStackOpenMenu(MenuBase checkMenu)
        {
            foreach (var menu in _MenuStack)
            {
                // Reference comparison, so only the same menu object matches.
                if (menu == checkMenu)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// プレハブを生成してコンポーネントを取得する
        /// </summary>
        public static T instantiateAndGetComponent<T>(Prefab prefaObj, vec3 position, GameObject rootObj = null) where T : Component
        {
            // A null or invalid prefab returns default(T) without instantiating anything.
            if (prefaObj != null && prefaObj.Valid)
            {
                var gameObject = prefaObj.instantiate(position);
                if (rootObj != null)
                {
                    // The new object is parented to rootObj only when one is given; otherwise it
                    // stays at the root.
                    Util.connectParent(rootObj, gameObject, false);
                }
                return gameObject.getComponent<T>();
            }
            return default(T);
        }

        //--------------------------------------------------------------
        // ビヘイビア
        //--------------------------------------------------------------
        protected override void doAwake()
        {
            // Reset here so a new manager starts with no genome codex target and a distance of 0.
            GenomeCodexRaderTarget = null;
            GenomeCodexRaderDist = 0f;
            // Replaces the field-initializer stack so a re-awakened manager starts with an empty
            // stack.
            _MenuStack = new Stack<MenuBase>();
            setupSound();
            if (GUIRoot == null)
            {
                // GUIRoot can be assigned in the editor; one is created only when it is missing.
                GUIRoot = GameObject.create("GUIRoot");
            }
        }

        protected override void doStart()
        {
            _IsDefaultGammaCache = true;
            // Gamma is read once at start; later changes through menus do not update this cache.
            _DefaultGammaCache = via.render.Renderer.Gamma;
            var commandUpdater = this.GameObject.getComponent<CommandUpdater>();
            if (commandUpdater)
            {
                _Command = new UICommand();
                _Command.setup(commandUpdater);
                // The GUI system's default list and grid input checks are routed to UICommand, so
                // menu list navigation uses the same command mapping.
                via.gui.GUISystem.DefaultListInputCheckEvent = _Command.defaultListInputEvent;
                via.gui.GUISystem.DefaultGridInputCheckEvent = _Command.defaultGridInputEvent;
                return;
            }
            // Reached only when no CommandUpdater exists; _Command stays null.
            debug.errorLine(this.GameObject, "MenuManager:メニューのCommandUpdaterが見つかりませんでした。正常にメニューの操作が動作しません。");
        }

        /// <summary>
        /// Per-frame order matters. Player references are refreshed first, so every later check
        /// this frame sees the current player. The cut-in queue and the stack cleanup run before
        /// any new menu can open. As a result, menus that closed last frame are already popped when
        /// the stack-count checks in the pause, map and quick-slot paths run.
        /// </summary>
        protected override void doUpdate()
        {
            updatePlayerObjectReference();
            updateCutin();
            updateCloseMenu();
            // The unfreeze countdown only advances while a request is pending. Once
            // updateFreezeCount clears requestUnfreezeMenuOpen, the count stops until the next
            // request.
            if (requestUnfreezeMenuOpen)
            {
                updateFreezeCount();
            }
            // _Command is null when doStart found no CommandUpdater. Several later update steps
            // call Command.isSatisfy without this guard.
            if (_Command != null)
            {
                // Runs after the cut-in queue and the stack cleanup, so commands read here are
                // checked against a stack already updated this frame.
                _Command.update();
            }
            updatePauseMenu();
            updateQuickSlotMenu();
            updateQuickUseItem();
            updateOpenMap();
            updateGuideIcon();
            updateTutorialGUI();
            updateVrFrontGuideGui();
        }

        /// <summary>
        /// 封印解除リクエストのフレームカウント
        /// </summary>
        private void updateFreezeCount()
        {
            // The unfreeze takes effect ExecuteFreezeFrame frames after the request. With the
            // value 4, the fourth call to this method is the one that applies it. The counter is
            // reset to 0 at that point, so a later request starts counting from scratch.
            calcExecuteFreeze++;
            if (calcExecuteFreeze >= ExecuteFreezeFrame)
            {
                calcExecuteFreeze = 0;
                requestUnfreezeMenuOpen = false;
                // A freeze that arrived while the unfreeze was waiting wins. FreezeMenuOpen stays
                // true and the held request is consumed, so the pending unfreeze never takes
                // effect.
                if (FreezeRequestHoldFlag)
                {
                    FreezeMenuOpen = true;
                    FreezeRequestHoldFlag = false;
                    debug.infoLine("[MenuManager] FreezeMenuOpen = " + FreezeMenuOpen + "　設定されました.メニューを開く操作について遷移システムからの封印制御が実行されます");
                    return;
                }
                // No freeze arrived during the wait, so opening menus is allowed again.
                FreezeMenuOpen = false;
                debug.infoLine("[MenuManager] FreezeMenuOpen = " + FreezeMenuOpen + "　設定されました.メニューを開く操作について遷移システムからの制御から解放されます");
                return;
            }
            debug.infoLine("[MenuManager] requestUnfreezeMenuOpen カウント実行中・・・ " + calcExecuteFreeze + "frame 経過");
        }

        /// <summary>
        /// ポーズ中はチュートリアルの更新と描画を止める
        /// </summary>
        private void updateTutorialGUI()
        {
            // Only an open tutorial is managed; when no tutorial is open, IsOldPause is not
            // updated.
            var menu = _TutorialGUI.Menu;
            if (menu != null && !menu.IsClosed)
            {
                var isPause = SingletonBehavior<GameManager>.Instance.IsPause;
                // The draw state is saved only on the transition into pause. It is restored on the
                // transition out, so the tutorial's own DrawSelf setting survives the pause.
                if (!IsOldPause)
                {
                    if (isPause)
                    {
                        // Update and draw are both turned off, so a paused tutorial neither
                        // advances nor shows.
                        menu.GameObject.UpdateSelf = false;
                        TutorialDrawSelfOld = menu.GameObject.DrawSelf;
                        menu.GameObject.DrawSelf = false;
                        IsOldPause = isPause;
                        return;
                    }
                }
                // If the tutorial closed during a pause, IsOldPause keeps its value. The update
                // and draw flags are restored only the next time a tutorial is open when the pause
                // ends.
                if (IsOldPause && !isPause)
                {
                    menu.GameObject.UpdateSelf = true;
                    menu.GameObject.DrawSelf = TutorialDrawSelfOld;
                }
                // Updated every frame while the tutorial is open, so the next change in pause
                // state is caught.
                IsOldPause = isPause;
            }
        }

        protected override void doOnDestroy()
        {
            // The gamma read in doStart is written back on destroy, so a brightness setting
            // changed through menus does not outlive the manager.
            if (_IsDefaultGammaCache)
            {
                via.render.Renderer.Gamma = _DefaultGammaCache;
            }
            // The stack is dropped on destroy; any later call that reads _MenuStack would find
            // null.
            _MenuStack = null;
        }

        /// <summary>
        /// サウンドの準備
        /// </summary>
        private void setupSound()
        {
            // The WwiseContainerApp on the same object is passed to the sound helper, even if it
            // is null.
            var wwiseContainer = this.GameObject.getComponent<WwiseContainerApp>();
            _Sound.setup(wwiseContainer);
        }

        /// <summary>
        /// VRガイドのハンドルを片付ける
        /// </summary>
        private void updateGuideIcon()
        {
            // A kept VR guide handle is closed on the next update, so the guide lasts at most one
            // frame after it is set.
            if (_DispGuideVrHandle != null)
            {
                _DispGuideVrHandle.requestClose();
                _DispGuideVrHandle = null;
                _DispGuideSettingData = null;
            }
        }

        /// <summary>
        /// メニューハンドルを生成して紐づける
        /// </summary>
        private MenuHandle createMenuHandle(MenuBase menu, bool isManagerStacking)
        {
            // A menu keeps only its latest handle. Opening it again replaces the handle, so older
            // handles no longer match menu.MenuHandle.
            var menuHandle = new MenuHandle(menu, isManagerStacking);
            // The menu keeps only this latest handle; the stacking flag is stored in the handle
            // too.
            menu.MenuHandle = menuHandle;
            return menuHandle;
        }

        /// <summary>
        /// チャプターシーンが変わったことを通知する
        /// </summary>
        /// <param name="ChapterNo"></param>
        public void notifySceneChange(GameManager.ChapterNo ChapterNo = GameManager.ChapterNo.NoChapter)
        {
            // The chapter name is written in the enum's "G" format for tracing.
            debug.traceLine("notifySceneChange:" + ChapterNo.ToString("G"));
            // The inventory and pause menus are closed first, so they do not stay open across the
            // change.
            forceCloseInventoryMenu();// インベントリは飛ばした瞬間に強制的に閉じたい
            forceClosePauseMenu();// ポーズメニューも、飛ばした瞬間に強制的に閉じたい
            // ビデオカメラUIの表示切り替え
            switch (ChapterNo)
            {
                // Entering these chapters starts the video camera UI. Leaving to another chapter
                // from FF000, FF030 or FF040 plays the ending mode. Going to the title or to no
                // chapter closes it.
                case GameManager.ChapterNo.FF000:
                case GameManager.ChapterNo.FF030:
                case GameManager.ChapterNo.FF040:
                case GameManager.ChapterNo.FF050:
                    // チャプターに入るときは開く
                    openVideoCameraUI(VideoCameraUI.ModeDef.Start);
                    break;
                default:
                    switch (ChapterNo)
                    {
                        case GameManager.ChapterNo.NoChapter:
                        case GameManager.ChapterNo.Title:
                            closeVideoCameraUI();
                            break;
                        default:
                            if (SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.FF000 ||
                                SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.FF030 ||
                                SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.FF040 )
                            {
                                // Mode StartEnding is a different mode, so an open UI in Start
                                // still switches to it.
                                openVideoCameraUI(VideoCameraUI.ModeDef.StartEnding);
                            }
                            else
                            {
                                closeVideoCameraUI();
                            }
                            break;
                    }
                    break;
            }

            // This checks the current chapter, not the argument passed in.
            if (SingletonBehavior<GameManager>.Instance.CurrentChapter == GameManager.ChapterNo.FF050)
            {
                // ゲノムレーダーを封印する
                GenomeCodexGUI.setGlobalVariableEnableRadarFlag(false);
            }
            // チュートリアルを閉じる
            closeTutorial_OneLine(Guid.Empty);
        }

        /// <summary>
        /// メニューを開く
        /// </summary>
        /// <param name="menu">開くメニュー</param>
        /// <param name="isManagerStacking">MenuManagerのスタックにメニューの開閉を追加するか</param>
        private void openMenu(MenuBase menu, bool isManagerStacking)
        {
            // The menu currently on top of the stack loses key input before the new one opens.
            // Only the newest menu reacts to input. The earlier menu's input is not restored here.
            if (_MenuStack.Count > 0)
            {
                var oldMenu = _MenuStack.Peek();
                if (oldMenu != null)
                {
                    oldMenu.IsEnableKeyInput = false;
                }
            }
            // The menu is opened before it is pushed; a stacked menu appears in the stack only
            // after open.
            menu.open();
            // Only stacked menus are pushed. Unstacked overlays such as the HUD, icons and cut-ins
            // do not count toward the _MenuStack.Count checks that block the map, inventory and
            // quick-use paths.
            if (isManagerStacking)
            {
                _MenuStack.Push(menu);
            }
        }

        //------------------------
        // カットイン
        //------------------------
        /// <summary>
        /// カットインを開く
        /// </summary>
        /// <param name="cutinHandle">開くカットイン</param>
        private void openCutin(app.cutin.CutinHandleBase cutinHandle)
        {
            // Cut-ins are shown one at a time. Only the first queued handle is opened here. Any
            // later handle waits in the queue until updateCutin sees the one in front has closed.
            lock (_CutinQueue)
            {
                // A queue empty before this call means no cut-in is shown, so this handle is
                // opened at once.
                if (_CutinQueue.Count == 0)
                {
                    // 先頭なら開く
                    var menuHandle = cutinHandle.MenuHandle;
                    // The cut-in menu component is shared by every handle of its category. Its
                    // current handle must be set before it opens, so the menu shows this handle's
                    // content.
                    menuHandle.getMenu<CutinMenu>().setCutinHandle(cutinHandle);
                    openMenu(menuHandle.getMenu(), menuHandle.IsManagerStacking);
                }
                // The handle is queued even when opened at once, so the front of the queue is
                // always the cut-in being shown.
                _CutinQueue.Enqueue(cutinHandle);
            }
        }

        /// <summary>
        /// カットインを管理する
        /// </summary>
        private void updateCutin()
        {
            lock (_CutinQueue)
            {
                if (_CutinQueue.Count == 0)
                {
                    return;
                }

                // 先頭メニューを監視
                var no1CutinHandle = _CutinQueue.Peek();
                // The handle at the front is dequeued only once its menu reports IsClosed. A close
                // that was requested but has not finished keeps the rest of the queue waiting.
                if (no1CutinHandle.MenuHandle.getMenu().IsClosed)
                {
                    // 先頭メニューが閉じたら次のメニューを開く
                    _CutinQueue.Dequeue();
                    // The next handle opens on the same frame the previous one was dequeued.
                    if (_CutinQueue.Count > 0)
                    {
                        no1CutinHandle = _CutinQueue.Peek();
                        var menuHnadle = no1CutinHandle.MenuHandle;
                        menuHnadle.getMenu<CutinMenu>().setCutinHandle(no1CutinHandle);
                        openMenu(no1CutinHandle.MenuHandle.getMenu(), no1CutinHandle.MenuHandle.IsManagerStacking);
                    }
                }
            }
        }

        /// <summary>
        /// メニューが閉じたら片付ける
        /// </summary>
        private void updateCloseMenu()
        {
            // Menus are popped from the top until an open one is found. A menu that is closed but
            // sits below an open one stays in the stack until everything above it has closed.
            while (_MenuStack.Count > 0)
            {
                var topMenu = _MenuStack.Peek();
                // A null entry is also popped. This keeps a destroyed menu from blocking the
                // cleanup.
                if (topMenu != null)
                {
                    if (topMenu.IsOpen)
                    {
                        break;//　開いていたなら終了
                    }
                }
                // Pops either a null entry or a closed menu; the loop stops at the first open one.
                _MenuStack.Pop();
            }
        }

        /// <summary>
        /// 全てのメニューを閉じる
        /// </summary>
        private void allCloseMenu()
        {
            // Unlike closeAllMenu, this closes each stacked menu at once and destroys its
            // GameObject, then empties the stack.
            foreach (var menu in _MenuStack)
            {
                if (menu != null)
                {
                    menu.close();
                    GameObject.destroy(menu.GameObject);
                }
            }
            _MenuStack.Clear();
        }

        /// <summary>
        /// ポーズメニューを監視
        /// </summary>
        private void updatePauseMenu()
        {
            // Goes through MenuManager.Instance, so the command is read from the singleton's
            // UICommand.
            if (MenuManager.Instance.Command.isSatisfy(UICommandID.Pause))
            {
                if (isCanOpenPauseMenu())
                {
                    openPauseMenu();
                }
            }
        }

        /// <summary>
        /// メニューが開いているかどうか
        /// </summary>
        /// <returns>開いていたらtrue</returns>
        private bool isOpenMenu(string holderName, string menuName, bool isErrorOut= true)
        {
            // Uses IsClosed, so a menu that is still closing counts as open.
            var menu = getMenuComponentFromMenuHolder<MenuBase>(holderName, menuName, isErrorOut);
            if (menu != null && !menu.IsClosed)
            {
                return true;
            }
            return false;
        }

        private void updateQuickUseItem()
        {
            // Checked every frame before the command test, so a blocked state skips the command
            // read.
            if (!isCanQuickUseItem())
            {
                return;
            }
            bool isSatisfy = false;
            isSatisfy = Command.isSatisfy(UICommandID.QuickUseItem);
            if (isSatisfy)
            {
                // The active player's inventory is used, and the order comes from that inventory's
                // object instead of the cached _PlayerOrder.
                var inv = Inventory.getActivePlayerInventory();
                if (inv == null)
                {
                    return;
                }
                // The inventory decides which item is the quick-use item; none means nothing
                // happens.
                var item = inv.findQuickUseItem();
                if (item == null)
                {
                    return;
                }
                IPlayerOrder player = Util.getCharacterOrder<IPlayerOrder>(inv.GameObject);
                if(player == null)
                {
                    return;
                }
                player.requestUseItem(item, false);
            }
        }

        /// <summary>
        /// クイックアイテムを起動できるか
        /// </summary>
        private bool isCanQuickUseItem()
        {
            // Unlike isCanOpenInventoryScreen, this does not look at _MenuStack or isMenuOpenable,
            // so quick use is accepted while a stacked menu is open.
            if (isFreezeMenuOpen_FromSceneTransition())
            {
                return false;
            }
            
            if (_PlayerGameObject == null)
            {
                return false;
            }
            if (_PlayerStatus != null)
            {
                if (_PlayerStatus.IsPlayerNoneOperatable)
                {
                    return false;
                }
                if (_PlayerStatus.isReload)
                {
                    return false;
                }
                if (_PlayerStatus.isUseItem)
                {
                    return false;
                }
                if (_PlayerStatus.isRemoveWeapon)
                {
                    return false;
                }
                if (_PlayerStatus.isSetMotionExternalTask)
                {
                    return false;
                }
                if (_PlayerStatus.isEventActionActive)
                {
                    return false;
                }
            }
            if (!SingletonBehavior<GameManager>.Instance.isGamePlayableScene())
            {
                return false;
            }
            if (SingletonBehavior<CreditsManager>.Instance.isPlaying)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// プレイヤー参照を更新する
        /// </summary>
        private void updatePlayerObjectReference()
        {
            // The player is searched only while none is cached; once found, the references stay
            // until _PlayerGameObject becomes null.
            if (_PlayerGameObject == null)
            {
                _PlayerGameObject = GameManager.getPlayer();
                if (_PlayerGameObject != null)
                {
                    _PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(_PlayerGameObject);
                    _PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(_PlayerGameObject);
                    _PlayerMotionManager = _PlayerGameObject.getComponent<MotionManager>();
                }
                else
                {
                    // If getPlayer finds nothing, the dependent references are cleared too, so
                    // they never outlive the player.
                    _PlayerOrder = null;
                    _PlayerStatus = null;
                    _PlayerMotionManager = null;
                }
            }
        }

        //------------------------
        // マルチサブ
        //------------------------
        /// <summary>
        /// マルチサブメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openMultiSubMenu()
        {
            // Found by name in every holder and opened unstacked, so the map command's sub menu
            // does not block the stack checks.
            var menu = findMenuComponentFromMenuHolder<MultiSubMenu>("MultiSubMenu");
            if (menu == null)
            {
                return null;
            }
            bool isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// マルチサブメニューを閉じる
        /// </summary>
        public void closeMultiSubMenu()
        {
            // Close request only when open.
            var menu = findMenuComponentFromMenuHolder<MultiSubMenu>("MultiSubMenu");
            if (menu == null || menu.IsOpen == false)
            {
                return;
            }
            menu.RequestClose = true;
        }


        //-------------------
        // 目的
        //-------------------
        /// <summary>
        /// 目的を開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openObjective(ObjectiveGUI.ModeDef mode)
        {
            if (_Objective == null)
            {
                return null;
            }

            // A cacher that resolves no menu returns null.
            if (_Objective.Menu == null)
            {
                return null;
            }

            //フリーロームアドオンで封印する
            if (AAASceneTransitionController.EnableBehavior)
            {
                return null;
            }

            // The mode is set before the open check, so calling this on an open objective still
            // changes its mode.
            _Objective.Menu.Mode = mode;
            if (_Objective.Menu.IsOpen)
            {
                return null;
            }
            bool isManagerStacking = true;
            // Stacked, so the objective blocks the pause and inventory checks while it is open.
            openMenu(_Objective.Menu, isManagerStacking);
            return createMenuHandle(_Objective.Menu, isManagerStacking);
        }

        /// <summary>
        /// 目的を閉じる
        /// </summary>
        public void closeObjective()
        {
            if (_Objective.Menu == null)
            {
                return;
            }
            if (_Objective.Menu.IsOpen == false)
            {
                return;
            }
            // Close request only when open.
            _Objective.Menu.RequestClose = true;
        }

        /// <summary>
        /// オプション・キーバインドを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openOptionKeyBind()
        {
            // The cacher's menu must exist; opened stacked.
            if (_OptionKeyBind.Menu == null)
            {
                return null;
            }

            var isManagerStacking = true;
            openMenu(_OptionKeyBind.Menu, isManagerStacking);
            var menu = createMenuHandle(_OptionKeyBind.Menu, isManagerStacking);
            return menu;
        }

        //------------------------
        // オプション
        //------------------------
        /// <summary>
        /// オプションメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openOptionMenu(OptionMenu.ModeDef mode = OptionMenu.ModeDef.Ingame, OptionMenu.OptionScreenType type = OptionMenu.OptionScreenType.Option, bool isFirstSettingMenu = false)
        {
            OptionMenu optionMenu;

            //オプションメニューは2パタンあるため
            if (mode == OptionMenu.ModeDef.Ingame || mode == OptionMenu.ModeDef.MainMenu_VR || mode == OptionMenu.ModeDef.IngameTitle_VR)
            {
                optionMenu = _OptionMenu.Menu;
            }
            else
            {
                optionMenu = SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.getMenu<OptionMenu>("OptionMenu");
            }

            if (optionMenu == null)
            {
                return null;
            }
            // Mode, type and the first-setting flag are set before the open so the menu starts
            // with them.
            optionMenu.Mode = mode;
            optionMenu.OptionType = type;
            optionMenu.isFirstSettingMenu = isFirstSettingMenu;

            bool isManagerStacking = true;

            openMenu(optionMenu, isManagerStacking);
            var menuHandle = createMenuHandle(optionMenu, isManagerStacking);
            // OptionManager keeps the newest handle. Opening the menu again replaces it.
            SingletonBehavior<OptionManager>.Instance.setHandle(menuHandle);
            return menuHandle;
        }

        //------------------------
        // ポーズ
        //------------------------
        /// <summary>
        /// ポーズメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openPauseMenu(PauseMenu.ModeDef mode = PauseMenu.ModeDef.Normal)
        {
            // Searched by name across holders; Mode set, then stacked open.
            var menu = findMenuComponentFromMenuHolder<PauseMenu>("PauseMenu");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ポーズメニューを閉じる
        /// </summary>
        public void closePauseMenu()
        {
            var menu = findMenuComponentFromMenuHolder<PauseMenu>("PauseMenu");
            if (menu == null || menu.IsOpen == false)
            {
                return;
            }
            // The sound trigger runs before startClose, only when the menu is open.
            GameManager.systemWwiseTrigger(3415457250u);
            menu.startClose();
        }

        /// <summary>
        /// ポーズメニューを強制的に閉じる
        /// </summary>
        public void forceClosePauseMenu()
        {
            var menu = findMenuComponentFromMenuHolder<PauseMenu>("PauseMenu");
            if (menu != null && !menu.IsClosed)
            {
                // Any state except fully closed is forced to start closing, including a close
                // already in progress.
                menu.forceStartClose();
            }
        }

        //------------------------
        // ファーマシー
        //------------------------
        /// <summary>
        /// ファーマシーディクショナリを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openPharmacyDictionaryRelease(Guid EnableFlag)
        {
            // Found by name across all holders.
            var menu = findMenuComponentFromMenuHolder<PharmacyDictionary>("PharmacyDictionary");
            if (menu == null)
            {
                return null;
            }
            // The global flag is set before the recipe is chosen, so the dictionary sees the
            // recipe as released when it opens.
            GameManager.setFsmGlobalBoolValueId(EnableFlag, true);
            //開くレシピの設定
            menu.setReleaseRecipe(EnableFlag);
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ファーマシーディクショナリを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openPharmacyDictionary()
        {
            // Same lookup and stacked open as the release overload.
            var menu = findMenuComponentFromMenuHolder<PharmacyDictionary>("PharmacyDictionary");
            if (menu == null)
            {
                return null;
            }
            // Guid.Empty means no recipe is highlighted as newly released.
            menu.setReleaseRecipe(System.Guid.Empty);
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// ファーマシーディクショナリを閉じる
        /// </summary>
        public void closePharmacyDictionary()
        {
            // Close request only when open.
            var menu = findMenuComponentFromMenuHolder<PharmacyDictionary>("PharmacyDictionary");
            if (menu == null || menu.IsOpen == false)
            {
                return;
            }
            menu.RequestClose = true;
        }

        /// <summary>
        /// クイックスロットメニュー監視処理
        /// </summary>
        private void updateQuickSlotMenu()
        {
            // 禁止なら処理を飛ばす
            if (GameManager.getFsmGlobalBoolValue("PL_NoOpenInventory"))
            {
                return;
            }

            
            if (!isCanOpenQuickSlotMenu())
            {
                return;
            }
            if (_PlayerGameObject == null)
            {
                return;
            }
            InventoryManager.QuickEquipSlotNo slotNo;
            // false means no quick-slot input this frame, so nothing opens or is used.
            if (!QuickEquipMenu.getInputQuickSlot(out slotNo))
            {
                return;
            }
            // The quick menu is reopened only when no handle is kept or the kept one is closed.
            // Otherwise the same menu just switches its selected slot.
            if (_QuickMenuHandle == null || _QuickMenuHandle.isClose())
            {
                // The kept handle is replaced only when it is missing or closed.
                _QuickMenuHandle = openQuickMenu((int)slotNo);
            }
            else
            {
                setSelectQuickSlotNo((int)slotNo);
            }
            if (_PlayerOrder == null)
            {
                return;
            }
            var inv = Inventory.getActivePlayerInventory();
            if (inv == null)
            {
                return;
            }
            // The item comes from the slot number that was just pressed.
            Item item = inv.getQuickSlotItem(slotNo);

            bool isUsable;
            // An empty slot still counts as usable. It goes on to requestUseItem with a null item.
            if (item == null)
            {
                isUsable = true;
            }
            else if (item.isCanUSelectQuickSlot())
            {
                isUsable = true;
            }
            else
            {
                isUsable = false;
            }
            if (!isUsable)
            {
                return;
            }

            // 何かのアイテム編集中なら使用しない。
            if (item != null && inv.interimItemUse(item.ItemDataID))
            {
                return;
            }

            if (item != null)
            {
                // useItem runs on the cached player object before the use request below.
                item.useItem(_PlayerGameObject);
            }

            // Items carrying an ItemMap are used only through useItem above, and no player use
            // request is made for them.
            ItemMap itemMap = item != null ? item.GameObject.getComponent<ItemMap>() : null;
            if (itemMap == null)
            {
                _PlayerOrder.requestUseItem(item, false);
            }
        }

        /// <summary>
        /// クイックスロットメニュー開けるかチェック
        /// </summary>
        /// <returns>開けるならtrue</returns>
        private bool isCanOpenQuickSlotMenu()
        {
            // Quick slots follow the inventory rules exactly.
            return isCanOpenInventoryScreen();
         }

        /// <summary>
        /// クイックスロットメニューを開く
        /// </summary>
        /// <returns>開いたハンドル</returns>
        public MenuHandle openQuickMenu(int slotno)
        {
            var menu = _QuickEquipMenu.Menu;
            if (menu == null)
            {
                return null;
            }
            var inventory = Inventory.getActivePlayerInventory();
            if (inventory == null)
            {
                return null;
            }
            // Normal mode uses the inventory's own QuickSlotData; openInventoryQuickMenu passes
            // the caller's data in Inventory mode.
            menu.setOpenParam(QuickEquipMenu.ModeType.Normal, slotno, inventory, inventory.QuickSlotData);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// インベントリのクイックスロットで、クイックスロットを設定する。
        /// 対象はインベントリのスロットのQuickSlotData。
        /// </summary>
        public MenuHandle openInventoryQuickMenu(QuickSlotData quickSlotData, int slotno)
        {
            var menu = _QuickEquipMenu.Menu;
            if (menu == null)
            {
                return null;
            }
            var inventory = Inventory.getActivePlayerInventory();
            if (inventory == null)
            {
                return null;
            }
            // Opened unstacked like the normal quick menu, with a new handle.
            menu.setOpenParam(QuickEquipMenu.ModeType.Inventory, slotno, inventory, quickSlotData);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// クイックメニュー切り替え
        /// </summary>
        public void setQuickSlotData(QuickSlotData quickSlotData)
        {
            if (_QuickEquipMenu.Menu == null)
            {
                return;
            }
            // Does nothing when the cacher has no menu.
            _QuickEquipMenu.Menu.setQuickSlotData(quickSlotData);
        }

        /// <summary>
        /// 選択中のスロット
        /// </summary>
        public void setSelectQuickSlotNo(int slotno)
        {
            if (_QuickEquipMenu.Menu == null)
            {
                return;
            }
            // Writing the same slot again is skipped.
            if (_QuickEquipMenu.Menu.SelectQuickSlotNo == slotno)
            {
                return; // 変わっていない
            }
            _QuickEquipMenu.Menu.SelectQuickSlotNo = slotno;

        }

        /// <summary>
        /// クイックスロットを閉じる
        /// </summary>
        public void closeQuickSlot()
        {
            if (_QuickEquipMenu.Menu == null)
            {
                return;
            }
            if (!_QuickEquipMenu.Menu.IsOpen)
            {
                return;
            }
            // Close request only when open.
            _QuickEquipMenu.Menu.RequestClose = true;
        }
        //------------------------
        // レティクル
        //------------------------
        /// <summary>
        /// レティクル
        /// </summary>
        public MenuHandle openReticle()
        {
            // Only one reticle can be open; a second open returns null.
            if (_ReticleGUI.Menu == null)
            {
                return null;
            }
            if (_ReticleGUI.Menu.IsOpen)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(_ReticleGUI.Menu, isManagerStacking);
            return createMenuHandle(_ReticleGUI.Menu, isManagerStacking);
        }

        /// <summary>
        /// レティクルを閉じる
        /// </summary>
        public void closeReticle()
        {
            if (_ReticleGUI.Menu == null)
            {
                return;
            }
            if (!_ReticleGUI.Menu.IsOpen)
            {
                return;
            }
            // Close request only when open.
            _ReticleGUI.Menu.RequestClose = true;
        }

        /// <summary>
        /// 現在レティクルに適用しているレティクル設定を変更する。
        /// </summary>
        public void applyReticleOption(OptionMenu.ReticleDisplay reticleDisplay, OptionMenu.ReticleColor color)
        {
            if (_ReticleGUI.Menu == null)
            {
                return;
            }
            // 表示のオプション設定をリクエスト
            _ReticleGUI.Menu.applyIdleReticle(reticleDisplay);
            // 色のオプション設定をリクエスト
            _ReticleGUI.Menu.applyReticleColor(color);
        }

        //------------------------
        // セーブ
        //------------------------
        /// <summary>
        /// セーブメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openSaveMenu(SaveMenu.ModeDef mode = SaveMenu.ModeDef.LoadTitleMenu)
        {
            // Defaults to LoadTitleMenu; found by name across all holders.
            var menu = findMenuComponentFromMenuHolder<SaveMenu>("SaveMenu");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// セーフティエリアの調整GUIを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openScreenAreaAdjustGUI(ScreenAreaAdjustGUI.ModeDef mode)
        {
            // Mode set before the stacked open.
            var menu = findMenuComponentFromMenuHolder<ScreenAreaAdjustGUI>("ScreenAreaAdjustGUI");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// スタッフロールGUIを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openStaffRollGUI()
        {
            // Stacked, so the staff roll blocks the pause and map checks while it runs.
            var menu = getMenuComponentFromMenuHolder<StaffRollGUI>("Common", "StaffRollGUI");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// スタッフロールGUIを閉じる
        /// </summary>
        public void closeStaffRollGUI()
        {
            var menu = getMenuComponentFromMenuHolder<StaffRollGUI>("Common", "StaffRollGUI");
            if (menu == null)
            {
                return;
            }
            // Requested even when the staff roll is not open.
            menu.RequestClose = true;
        }

        /// <summary>
        /// スタッフロールが終了に達したかどうか
        /// </summary>
        /// <returns>終了に達したならtrue</returns>
        public bool isStaffRollFinished()
        {
            var menu = getMenuComponentFromMenuHolder<StaffRollGUI>("Common", "StaffRollGUI");
            if (menu == null)
            {
                return false;
            }
            // A missing menu counts as not finished.
            return menu.isFinished;
        }

        /// <summary>
        /// TipsGUIを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openTipsGUI(TipsGUI.TipsPosState Pos = TipsGUI.TipsPosState.Right)
        {
            // Position state set before the stacked open.
            var menu = getMenuComponentFromMenuHolder<TipsGUI>("Common", "TipsGUI");
            if (menu == null)
            {
                return null;
            }
            menu.PosState = Pos;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// TipsGUIを閉じる
        /// </summary>
        public void closeTipsGUI()
        {
            var menu = getMenuComponentFromMenuHolder<TipsGUI>("Common", "TipsGUI");
            if (menu == null)
            {
                return;
            }
            // Requested even when the tips GUI is not open.
            menu.RequestClose = true;
        }

        //--------------
        // TitleScreen
        //--------------
        /// <summary>
        /// タイトルスクリーンを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openTitleScreen(bool IsFirst = true)
        {
            // Looked up in the "MainMenu" holder; IsFirst set before open.
            var titleScreen = getMenuComponentFromMenuHolder<TitleScreen>("MainMenu", "TitleScreen");
            if (titleScreen == null)
            {
                return null;
            }
            titleScreen.IsFirst = IsFirst;
            var isManagerStacking = true;
            openMenu(titleScreen, isManagerStacking);
            return this.createMenuHandle(titleScreen, isManagerStacking);
        }

        /// <summary>
        /// タイトルサブメニューを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openTitleSubMenu()
        {
            TitleSubMenu titleSubMenu = getTitleSubMenu();
            if (titleSubMenu == null)
            {
                return null;
            }

            var isManagerStacking = true;
            openMenu(titleSubMenu, isManagerStacking);
            // Kept in _TitleSubMenu so isTitleSubMenuCameraTransitioning can read the menu later.
            _TitleSubMenu = createMenuHandle(titleSubMenu, isManagerStacking);
            return _TitleSubMenu;
        }

        public bool isTitleSubMenuCameraTransitioning()
        {
            // With no title sub menu opened yet, this reports that the camera is still moving.
            if (_TitleSubMenu == null)
            {
                return true;
            }
            // Asks the sub menu behind the kept handle whether its camera is still moving.
            return _TitleSubMenu.getMenu<TitleSubMenu>().isCameraTransitioning;
        }
        private MenuHandle _TitleSubMenu = null;


        private TitleSubMenu getTitleSubMenu()
        {
            // Under VR, the scene's VR sub menu is used.
            if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
            {
                // VR uses "VrTitleSubMenu" from the scene holder; otherwise "TitleSubMenu".
                return SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.getMenu<TitleSubMenu>("VrTitleSubMenu");
            }
            return SingletonBehavior<MenuManager>.Instance.SceneMenuHolder.getMenu<TitleSubMenu>("TitleSubMenu");
        }
        /// <summary>
        /// アンバサダートライアルの注意メッセージを開く
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openTrialMessageCaution()
        {
            // Same "AmbassadorTrial" pattern: lookup, unstacked open, new handle.
            var menu = getMenuComponentFromMenuHolder<TrialMessageCaution>("AmbassadorTrial", "TrialMessageCaution");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// アンバサダートライアルの注意メッセージを閉じる
        /// </summary>
        public void closeTrialMessageCaution()
        {
            // Close request only when open.
            var menu = getMenuComponentFromMenuHolder<TrialMessageCaution>("AmbassadorTrial", "TrialMessageCaution");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }
        //------------------------
        // チュートリアル
        //------------------------
        public static TutorialGUI getTutorialGUI()
        {
            // Always from the "Common" holder, with error output on.
            return getMenuComponentFromMenuHolder<TutorialGUI>("Common", "TutorialGUI");
        }

        public static bool isTutorialDispCanceled(MenuHandle menuHandle)
        {
            // A closed handle is never reported as cancelled; example: handle A open, then a newer
            // tutorial gives the menu handle B, and A now returns true.
            if (!menuHandle.isClose())
            {
                // A handle that is still open but is not the tutorial's current handle has been
                // replaced by a newer tutorial. It counts as cancelled.
                if (getTutorialGUI().MenuHandle != menuHandle)
                {
                    return true;// 閉じていない、かつ、現在表示中のハンドルではない！
                }
            }
            return false;
        }
        /// <summary>
        /// チュートリアルを開く(１行)
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openTutorial_OneLine(Guid messageID, float autoCloseTime = 0f)
        {
            // チュートリアル表示オプションを参照する
            if (!isDisplayTutorialOptionEnable())
            {
                return null;
            }
            // 表示済みのチュートリアルの場合には起動を許可しない。
            if (!isEnableTutorial(messageID))
            {
                return null;
            }

            // Reached only when the option allows tutorials and this message has not been seen.
            TutorialGUI menu = getTutorialGUI();
            if (menu == null)
            {
                return null;
            }

            // The message is set before the open so the tutorial starts with it.
            menu.setParam(messageID);
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            // 表示済みのチュートリアルとする。
            dispCompleteTutorial(messageID);
            // albumハイライト。
            if (via.gui.message.getName(messageID) == "Tutorial_WatchFile") {
                // ファイル確認チュートリアル。メニュー内のパーツを探す。
                UITutorialManager.Instance.startHighlightAlbum();
            }
            // 自動クローズ
            if (autoCloseTime > 0)
            {
                menu.autoClose(autoCloseTime);
            }

            // The handle is made after the open and the auto-close setup.
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// チュートリアルを閉じる
        /// </summary>
        /// <param name="targetMessageID">閉じる対象のチュートリアルのメッセージID</param>
        public void closeTutorial_OneLine(Guid targetMessageID)
        {
            TutorialGUI menu = getTutorialGUI();
            if (menu == null || !menu.IsOpen)
            {
                return;
            }

            // 対象のメッセージがあれば閉じる。
            if (targetMessageID == Guid.Empty || targetMessageID == menu.MessageID)
            {
                menu.RequestClose = true;
            }
        }

        /// <summary>
        /// チュートリアル表示オプションを参照する。
        /// </summary>
        /// <returns>表示する設定: true</returns>
        private bool isDisplayTutorialOptionEnable()
        {
            // セーブデータよりオプションを取ってくる。
            SystemData sysData = SaveDataManager.Instance._SystemSaveData;
            // With no system save data, tutorials are shown.
            if (sysData == null)
            {
                return true;
            }
            int optValue = sysData.getSaveItemValue( "Display_Tutorial" );
            // The saved value 0 means tutorials are shown. With no system save data, they are
            // shown.
            return (optValue == 0);
        }
        /// <summary>
        /// チュートリアル表示OKかどうか。
        /// </summary>
        /// <param name="messageId">チュートリアルのメッセージID</param>
        /// <returns>チュートリアルを表示できる: true</returns>
        private bool isEnableTutorial(Guid messageId)
        {
            // 例外対応
            if (messageId == Guid.Empty)
            {
                return false;// 表示しない。
            }

            // チュートリアルの表示済み情報を取得する。
            string key = message.getName(messageId);
            // A message with no matching global flag can always be shown again.
            // dispCompleteTutorial only marks flags that already exist, so these tutorials are
            // never recorded as seen.
            if (!GameManager.isExistFsmGlobalBoolValue(key))
            {
                // なければ、表示OK。
                return true;
            }
            // The flag is true once shown, so it is negated to mean showable.
            bool isEnableHelp = !GameManager.getFsmGlobalBoolValue(key);
            return isEnableHelp;
        }

        /// <summary>
        /// 表示済みのチュートリアルとする。
        /// </summary>
        /// <param name="messageId">チュートリアルのメッセージID</param>
        private void dispCompleteTutorial(Guid messageId)
        {
            // 例外対応
            if (messageId == Guid.Empty)
            {
                return;
            }
            // Same name-to-key mapping as isEnableTutorial.
            string key = message.getName(messageId);
            if (GameManager.isExistFsmGlobalBoolValue(key))
            {
                // 表示完了にする。
                GameManager.setFsmGlobalBoolValue(key, true);
            }
        }




        //----------------------------
        // インタラクトボタン操作カーソル
        //----------------------------
        /// <summary>
        /// インタラクトボタン操作カーソルを表示
        /// </summary>
        /// <param name="type">Down/Right</param>
        /// <param name="worldPos">ワールド座標位置</param>
        public void startDispInteractOperationCursor(InteractOperationCursorType type, vec3 worldPos)
        {
            // The cursor lives in the "Chapter" holder; missing means nothing happens.
            UICursor cursor = getMenuComponentFromMenuHolder<UICursor>("Chapter", "InteractOperationCursor");
            if (cursor == null)
            {
                return;
            }
            // Down maps to Down; every other value maps to Right.
            UICursor.TypeDef typeNo = (type == InteractOperationCursorType.Down) ? UICursor.TypeDef.Down : UICursor.TypeDef.Right;
            cursor.setType(typeNo);
            // The 2D world attach gets the position; a missing component is logged and skipped.
            UIWorldPosAttach uiAttach = cursor.GameObject.getComponent<UIWorldPosAttach>();
            if (uiAttach != null)
            {
                uiAttach.setTarget(worldPos);
            }
            else
            {
                debug.errorLine("操作パネルインタラクトのカーソル位置が正常に反映されませんでした。UIWorldPosAttachビヘイビアを入れて下さい。");
            }

            // The VR component gets the same position; a missing one is logged, so both paths are
            // checked.
            VrGui vrGui = cursor.GameObject.getComponent<VrGui>();
            if (vrGui)
            {
                vrGui.setTargetPosition(worldPos);
            }
            else
            {
                debug.errorLine("操作パネルインタラクトのカーソル位置が正常に反映されませんでした。VrGuiビヘイビアを入れて下さい。");
            }
 
            // The target position is updated on every call. The cursor is opened only when it is
            // not already open.
            if (cursor.IsOpen == false)
            {
                var isManagerStacking = false;
                openMenu(cursor, isManagerStacking);
            }
        }

        /// <summary>
        /// インタラクトボタン操作カーソルを非表示
        /// </summary>
        public void endDispInteractOperationCursor()
        {
            UICursor cursor = getMenuComponentFromMenuHolder<UICursor>("Chapter", "InteractOperationCursor");
            if (cursor == null)
            {
                return;
            }
            // Close request only when open.
            if (cursor.IsOpen)
            {
                cursor.RequestClose = true;
            }
        }

        /// <summary>
        /// ビデオカメラＵＩ表示中で、ゲームオーバーシーンに入ろうとしているか
        /// </summary>
        /// <returns>true:そう</returns>
        public bool isWaitFoundFootageVideoCameraUI {
            get{
                // False when the UI is missing or closed.
                VideoCameraUI ui = getMenuComponentFromMenuHolder<VideoCameraUI>("Chapter", "VideoCameraUI");
                if(ui == null || !ui.IsOpen){
                    return false;
                }
                // A paused update on the UI object also ends the wait.
                if( ui.GameObject == null || !ui.GameObject.Update){
                    return false;
                }
                // Only the Start and StartEnding modes count.
                if( ui.Mode != VideoCameraUI.ModeDef.Start && ui.Mode != VideoCameraUI.ModeDef.StartEnding ){
                    return false;
                }
                // ロード時間を超えるまでは対象。
                if( FFLoadPastTime >= _FFLoadTime ){
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// ビデオカメラUIを開く
        /// </summary>
        public void openVideoCameraUI(VideoCameraUI.ModeDef mode = VideoCameraUI.ModeDef.Start)
        {
            // The UI is in the "Chapter" holder; missing means nothing happens.
            VideoCameraUI ui = getMenuComponentFromMenuHolder<VideoCameraUI>("Chapter", "VideoCameraUI");
            if(ui==null){
                return;
            }
            // An open UI is not restarted for Start, or for a mode it already has. It can only
            // move from one mode to a different one that is not Start.
            if(ui.IsOpen){
                // 新規開始は処理不要
                if(mode == VideoCameraUI.ModeDef.Start){
                    return;
                }
                // 同じなら再度上げる必要はないよ！
                if(ui.Mode == mode){
                    return;
                }
            }
            // Mode set before open, so the new mode is what the UI opens with.
            ui.Mode = mode;
            var isManagerStacking = false;
            openMenu(ui, isManagerStacking);
            // VideoCameraUIを開く = ゲームオーバーシーン開始
            // そのため、ロード待ち開始
            if(BlackOutManager.Instance!=null){
                BlackOutManager.Instance.requestFFLoadingTimer();
            }
        }
        /// <summary>
        /// ビデオカメラUIノイズ状態制御
        /// </summary>
        public void setVideoUINoise(VideoCameraUI.ModeDef mode)
        {
            VideoCameraUI ui = getMenuComponentFromMenuHolder<VideoCameraUI>("Chapter", "VideoCameraUI");
            if(ui==null){
                return;
            }
            // Only the noise state changes; open state is untouched.
            ui.setNoiseState(mode);
        }

        /// <summary>
        /// ビデオカメラUIを閉じる
        /// </summary>
        public void closeVideoCameraUI()
        {
            VideoCameraUI ui = getMenuComponentFromMenuHolder<VideoCameraUI>("Chapter", "VideoCameraUI");
            if(ui==null){
                return;
            }
            // Close requested and noise switched to Close, even if the UI is not open.
            ui.RequestClose = true;
            ui.setNoiseState(VideoCameraUI.ModeDef.Close);
        }


        //------------------------
        // 武器情報
        //------------------------
        /// <summary>
        /// 武器情報を表示する
        /// </summary>
        public void dispOnWeaponInfoMenu(Weapon weapon, Item item)
        {
            // Does nothing when the cacher has no menu.
            if (_WeaponInfoGUI.Menu == null)
            {
                return;
            }

            // The panel opens only when it is not open. Each call refreshes the weapon and
            // restarts the display timer.
            if (!_WeaponInfoGUI.Menu.IsOpen)
            {
                openWeaponInfoMenu();
            }

            // Weapon and item set after the open check, so a new weapon replaces the old one.
            _WeaponInfoGUI.Menu.setWeapon(weapon, item);
            _WeaponInfoGUI.Menu.resetRemainDispTimer();
        }

        private MenuHandle openWeaponInfoMenu()
        {
            if (_WeaponInfoGUI.Menu == null)
            {
                return null;
            }

            // Unstacked, so the weapon panel does not block the stack checks.
            var isManagerStacking = false;
            openMenu(_WeaponInfoGUI.Menu, isManagerStacking);
            return createMenuHandle(_WeaponInfoGUI.Menu, isManagerStacking);
        }

        /// <summary>
        /// E3エンドカード開始
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openE3EndCard()
        {
            // Same unstacked open as the other end cards.
            var menu = getMenuComponentFromMenuHolder<E3EndCard>("Common", "E3EndCard");
            if (menu == null)
            {
                return null;
            }
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// E3エンドカード中止
        /// </summary>
        public void closeE3EndCard()
        {
            // Close request only when open.
            var menu = getMenuComponentFromMenuHolder<E3EndCard>("Common", "E3EndCard");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// 一番最初の言語選択(E3)
        /// </summary>
        public MenuHandle openE3FirstLanguageGUI(E3FirstLanguageGUI.ModeDef mode = E3FirstLanguageGUI.ModeDef.Normal)
        {
            // Found by name; Mode set before the stacked open.
            var menu = findMenuComponentFromMenuHolder<E3FirstLanguageGUI>("E3FirstLanguageGUI");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            var isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// E3ゲーム内タイトル開始
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openE3InGameTitle(E3InGameTitle.TypeEnum type)
        {
            // Type set before the unstacked open.
            var menu = getMenuComponentFromMenuHolder<E3InGameTitle>("Common", "E3InGameTitle");
            if (menu == null)
            {
                return null;
            }
            menu.Type = type;
            var isManagerStacking = false;
            openMenu(menu, isManagerStacking);
            return this.createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// E3ゲーム内タイトル終了
        /// </summary>
        public void closeE3InGameTitle()
        {
            // Close request only when open.
            var menu = getMenuComponentFromMenuHolder<E3InGameTitle>("Common", "E3InGameTitle");
            if (menu != null)
            {
                if (menu.IsOpen)
                {
                    menu.RequestClose = true;
                }
            }
        }

        /// <summary>
        /// E3ポーズメニュー開始
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openE3PauseMenu(E3PauseMenu.ModeDef mode = E3PauseMenu.ModeDef.Normal)
        {
            // Found by name; Mode set before the stacked open.
            var menu = findMenuComponentFromMenuHolder<E3PauseMenu>("E3PauseMenu");
            if (menu == null)
            {
                return null;
            }
            menu.Mode = mode;
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// E3ポーズメニューを閉じる
        /// </summary>
        public void closeE3PauseMenu()
        {
            var menu = findMenuComponentFromMenuHolder<E3PauseMenu>("E3PauseMenu");
            if (menu == null || menu.IsOpen == false)
            {
                return;
            }
            // Same sound trigger as closePauseMenu, then startClose.
            GameManager.systemWwiseTrigger(3415457250u);
            menu.startClose();
        }

        /// <summary>
        /// E3ポーズメニューを強制的に閉じる
        /// </summary>
        public void forceCloseE3PauseMenu()
        {
            // Any state except fully closed starts a forced close.
            var menu = findMenuComponentFromMenuHolder<E3PauseMenu>("E3PauseMenu");
            if (menu != null && !menu.IsClosed)
            {
                menu.forceStartClose();
            }
        }

        /// <summary>
        /// E3HMDユーザー変更画面開始
        /// </summary>
        /// <returns>生成されたメニューハンドル</returns>
        public MenuHandle openE3HMDUserChange()
        {
            // Stacked; no mode to set.
            var menu = findMenuComponentFromMenuHolder<E3HMDUserChange>("E3HMDUserChange");
            if (menu == null)
            {
                return null;
            }
            bool isManagerStacking = true;
            openMenu(menu, isManagerStacking);
            return createMenuHandle(menu, isManagerStacking);
        }

        /// <summary>
        /// E3HMDユーザー変更画面を閉じる
        /// </summary>
        public void closeE3HMDUserChange()
        {
            var menu = findMenuComponentFromMenuHolder<E3HMDUserChange>("E3HMDUserChange");
            if (menu == null || menu.IsOpen == false)
            {
                return;
            }
            // Unlike the E3 pause menu, no sound trigger plays before startClose.
            menu.startClose();
        }

        /// <summary>
        /// E3HMDユーザー変更画面を強制的に閉じる
        /// </summary>
        public void forceCloseE3HMDUserChange()
        {
            // Any state except fully closed starts a forced close.
            var menu = findMenuComponentFromMenuHolder<E3HMDUserChange>("E3HMDUserChange");
            if (menu != null && !menu.IsClosed)
            {
                menu.forceStartClose();
            }
        }
    }
}
