/*
 * Root menu that hosts a map, an album and a pharmacy dictionary as switchable tabs, keeping one
 * of them open while the menu is open. onOpen builds the tab table through setupTabs, picks the
 * GUI layout with or without the dictionary tab, and opens the map tab. onOpenUpdate then locks
 * camera and player every frame, checks for closing and, only if not closing, handles
 * previous/next tab commands. Every switch goes through execTabSwitch, where both the current and
 * the target tab can refuse the move. _NowOpenTabIndex, _NowOpenTabType and _NowOpenTab are shared
 * state that openTab writes and closeTab reads.
 */
using System;
using via;
using via.gui;
using app.Command;

namespace app
{
    /// <summary>
    /// マルチサブメニュー。アルバム、マップ、薬学辞典を統括するルートメニュー
    /// </summary>
    [via.attribute.UpdateOrderAttribute(-3)]
    public class MultiSubMenu : MenuBase
    {
        /// <summary>
        /// タブ構成を気にしないで使える、タブのデータクラス
        /// </summary>
        private class TabData
        {
            /// <summary>
            /// 内部で使用しているメニュー
            /// </summary>
            public ITabMenu TabMenu { get; set; }

            /// <summary>
            /// タブのタイプ
            /// </summary>
            public TabTypeDef TabType { get; set; }

            /// <summary>
            /// 内部に持ってる、タブGUI
            /// </summary>
            public via.gui.Panel TabPanel { get; set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="tabMenu">タブとして扱うメニュー</param>
            /// <param name="tabType">タブのタイプ</param>
            public TabData(ITabMenu tabMenu, TabTypeDef tabType)
            {
                TabMenu = tabMenu;
                TabType = tabType;
                // TabPanel stays null until setupTabs finds this tab's GUI panel; openTab and
                // closeTab skip the colour change while it is null.
                TabPanel = null;
            }
        }

        /// <summary>
        /// このメニューで扱われるタブのタイプ
        /// </summary>
        private enum TabTypeDef
        {
            /// <summary>
            /// The declaration order sets both the tab count (Enum.GetValues in setupTabs) and each
            /// tab's slot in _Tabs, so Album is index 0, Map 1 and PharmacyDict 2; TabPrev and
            /// TabNext move along this order.
            /// </summary>
            Album,  //アルバム
            Map,    //マップ
            PharmacyDict    //薬学辞典
        }

        //プレイヤーとプレイヤーステータス
        private via.GameObject _PlayerObj = null;
        private IPlayerStatus _PlayerStatus = null;
        /// <summary>
        /// プレイヤーのステータスクラス
        /// </summary>
        private IPlayerStatus PlayeStatus
        {
            get
            {
                // The player object is fetched only while none is cached, and any old status is
                // dropped with it. The status is looked up only once a player exists, so this
                // returns null while no player is found and callers must check for that.
                if (_PlayerObj == null)
                {
                    _PlayerObj = GameManager.getPlayer();
                    _PlayerStatus = null;
                }
                if (_PlayerStatus == null && _PlayerObj != null)
                {
                    _PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(_PlayerObj);
                }
                return _PlayerStatus;
            }
        }

        //本メニューに含まれるタブ一覧
        private TabData[] _Tabs;

        //本メニューを開けなかった時に立つフラグ
        private bool _IsError = false;
        
        //現在開いているタブ
        private TabTypeDef _NowOpenTabType = TabTypeDef.Map;

        //開いてるタブ本体のハンドル
        private MenuHandle _NowOpenTab = null;

        //開いてるタブのタブ一覧内のインデックス。<see cref="_Tabs"/>の添え字
        private int _NowOpenTabIndex;

        //薬学辞典タブを含んでいるか
        private bool _IsEnablePharmacyDictTab;

        //Type0のルート
        via.gui.Panel _Type0RootPanel;

        //Type1のルート
        via.gui.Panel _Type1RootPanel;

        //薬学辞典タブに立ってるハイライト
        via.gui.Panel _PhaDictHighlightPanel;

        //薬学辞典タブのハイライトが有効かどうか
        private bool _IsPhaDictHighlight;
        
        //アルバムタブに立ってるハイライト
        via.gui.Panel _AlbumHighlightPanel;

        //アルバムタブのハイライトが有効かどうか
        private bool _IsAlbumHighlight;

        /// <summary>
        /// 開く時の処理
        /// </summary>
        protected override void onOpen()
        {
            //タブのセットアップ
            _IsError = !setupTabs();
            // On setup failure the menu asks to close at once. _IsError stays set, so onOpenUpdate
            // does nothing and onClose does not try to close a tab that was never opened.
            if (_IsError)
            {
                //セットアップできなかったので即閉じ
                via.debug.errorLine("MultiSubMenu:タブのセットアップに失敗したので即閉じます。");
                RequestClose = true;
                return;
            }

            //GUI設定
            _Type0RootPanel = GUIControl.getObject<via.gui.Panel>("/main/type0");
            _Type1RootPanel = GUIControl.getObject<via.gui.Panel>("/main/type1");
            // Only one of the two layouts is shown: type1 carries the dictionary tab, type0 does
            // not. This relies on setupTabs having already set _IsEnablePharmacyDictTab.
            if (_Type0RootPanel != null)
            {
                _Type0RootPanel.PlayState = _IsEnablePharmacyDictTab ? "DISABLE" : "DEFAULT";
            }
            if (_Type1RootPanel != null)
            {
                _Type1RootPanel.PlayState = _IsEnablePharmacyDictTab ? "DEFAULT" : "DISABLE";
            }

            //ハイライト設定
            _PhaDictHighlightPanel = GUIControl.getObject<via.gui.Panel>("/main/type1/navi/tab2/highlight");
            // The dictionary highlight path is fixed under type1. Its on/off state is kept in
            // _IsPhaDictHighlight so that onOpenUpdate can turn it off once, when the tutorial
            // manager stops reporting it.
            if (_PhaDictHighlightPanel != null)
            {
                _IsPhaDictHighlight = SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightRecipeList();
                _PhaDictHighlightPanel.PlayState = _IsPhaDictHighlight ? "DEFAULT" : "DISABLE";
            }

            //マップから開く
            openTab(tabType2Index(TabTypeDef.Map));
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.MapFileMenuOpen);
            // The FSM flag stays true while this menu is open and is cleared again in onClose.
            GameManager.setFsmGlobalBoolValue(TutorialCheckFlag_OpenMap, true);
        }

        /// <summary>
        /// 閉じる時の処理
        /// </summary>
        protected override void onClose()
        {
            //開いてるタブを閉じる
            if (!_IsError)
            {
                closeTab();
            }
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.MapFileMenuClose);
            GameManager.setFsmGlobalBoolValue(TutorialCheckFlag_OpenMap, false);
        }

        /// <summary>
        /// 閉じた時の処理。メニュー類一通り閉まった時に来る
        /// </summary>
        protected override void onClosed()
        {
            //カメラ解放
            setCameraOperatableFlag(true, "");
            // Gives back the camera and player control that onOpenUpdate takes away on every frame
            // while the menu is open.
            setPlayerOperatableFlag(true, "");
        }

        /// <summary>
        /// 開いてる最中の毎フレーム処理
        /// </summary>
        protected override void onOpenUpdate()
        {
            //カメラ固定
            setCameraOperatableFlag(false, "");
            // Re-applied every frame, so control stays locked until onClosed releases it, even
            // when setup failed.
            setPlayerOperatableFlag(false, "");

            // After a failed setup _Tabs may be incomplete, so nothing below that indexes it may
            // run. Tab switching is skipped on a frame where processClose requests closing, so no
            // tab is reopened while the menu shuts.
            if (_IsError)
            {
                return;
            }

            //メニューの閉じ
            if (!processClose())
            {
                //タブ切り替え
                processTabSwitch();
            }

            //薬学辞典のハイライトが無効になったら消す
            if (_IsPhaDictHighlight && _PhaDictHighlightPanel != null &&
                !SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightRecipeList())
            {
                // Hidden once and the flag cleared, so the tutorial manager is not polled again
                // during this opening.
                _PhaDictHighlightPanel.PlayState = "DISABLE";
                _IsPhaDictHighlight = false;
            }

            //アルバムのハイライトが無効になったら消す
            if (_IsAlbumHighlight && _AlbumHighlightPanel != null &&
                !SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightAlbum())
            {
                // Same one-shot hide for the album highlight panel that setupTabs looked up.
                _AlbumHighlightPanel.PlayState = "DISABLE";
                _IsAlbumHighlight = false;
            }
        }

        /// <summary>
        /// 初回フレームの始め
        /// </summary>
        protected override void onStart()
        {
            setSegment(GUISegmentOrder.MultiSubMenu);
        }

        /// <summary>
        /// 自分自身を閉じるかどうかを決定
        /// </summary>
        /// <returns>閉じたらtrue、閉じなかったらfalse</returns>
        private bool processClose()
        {
            //戦闘中など、メニューが開けない時は即閉じ
            if (PlayeStatus != null && !PlayeStatus.isMenuOpenable)
            {
                // When the player status says menus cannot open, the menu closes without asking
                // the open tab. With no player status this check is skipped.
                RequestClose = true;
                return true;
            }

            //閉じるコマンドが出ていて、開いてるタブが閉じを許すなら閉じ
            if (!SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Cancel, true) && 
                !SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.OpenMap, true))
            {
                // Either Cancel or OpenMap closes the menu; with neither satisfied this frame,
                // nothing happens.
                return false;
            }
            // The open tab can refuse the close; the menu then stays open this frame.
            if (!_Tabs[_NowOpenTabIndex].TabMenu.isCanParentClose())
            {
                return false;
            }
            RequestClose = true;
            return true;
        }

        /// <summary>
        /// 型からインデックスへ変換（というより検索）
        /// </summary>
        /// <param name="tabType">タブのタイプ</param>
        /// <returns><see cref="_Tabs"/>配列内の、指定されたタブのインデックス</returns>
        private int tabType2Index(TabTypeDef tabType)
        {
            // Linear search over _Tabs. After a successful setupTabs each type sits at its enum
            // value, so this returns that value. On a miss it logs and falls back to 0, the Album
            // slot.
            for (int n = 0; n < _Tabs.Length; n++)
            {
                if (_Tabs[n].TabType == tabType)
                {
                    return n;
                }
            }

            via.debug.errorLine("MultiSubMenu:タブのタイプからインデックスへの変換失敗。0を返します。");
            return 0;
        }

        /// <summary>
        /// タブ切り替えの監視
        /// </summary>
        private void processTabSwitch()
        {
            //前後どちらかのコマンドが出ているかを調べる。わかりやすく -1 をデフォとして用意
            int newTabIndex = -1;
            // Prev wins when both commands hold in the same frame. Indices clamp instead of
            // wrapping: from Album (0) TabPrev gives max(-1, 0) = 0, which execTabSwitch ignores
            // as no change; from Map (1) TabNext gives min(2, 2) = 2.
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.TabPrev, true))
            {
                //前のタブへ切り替え要求が在る。ギリギリまで切り替える
                newTabIndex = via.math.max(_NowOpenTabIndex - 1, 0);
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.TabNext, true))
            {
                //後のタブへ切り替え要求が在る。ギリギリまで切り替える
                newTabIndex = via.math.min(_NowOpenTabIndex + 1, _Tabs.Length - 1);
            }

            //タブ切り替え要求が立ってない時はおしまい
            if (newTabIndex == -1)
            {
                return;
            }
            //タブ切り替えをする
            execTabSwitch(newTabIndex);
        }

        /// <summary>
        /// タブの切り替え
        /// </summary>
        /// <param name="newTabIndex">切り替え先のタブのインデックス</param>
        /// <returns>切り替えたらtrue</returns>
        private bool execTabSwitch(int newTabIndex)
        {
            //変化しなかった時は何もせず帰る
            if (newTabIndex == _NowOpenTabIndex)
            {
                // An unchanged index covers the clamped ends. Past this, the current tab must
                // allow leaving and the target must allow entering, so a dictionary that reports
                // it cannot be switched to is refused here. closeTab runs before openTab because
                // it reads the index and type that openTab overwrites.
                return false;
            }
            //開いてるタブから離れていいか
            if (!_Tabs[_NowOpenTabIndex].TabMenu.isCanSwitch2Anoter())
            {
                //ダメだったら帰る
                return false;
            }
            //開こうとしているタブを開いていいか
            if (!_Tabs[newTabIndex].TabMenu.isCanSwitch())
            {
                //ダメだったら帰る
                return false;
            }

            //一旦閉じる
            closeTab();
            //新しいタブを開く
            openTab(newTabIndex);

            // The change sound plays only after a switch that passed every check.
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.MapFileMenuChange);
            
            //チュートリアルハイライトの停止
            if (_Tabs[newTabIndex].TabType == TabTypeDef.PharmacyDict)
            {
                // Entering the dictionary or album tab ends that tab's tutorial highlight. The
                // panel itself is hidden on a later onOpenUpdate, once the manager stops reporting
                // the highlight.
                SingletonBehavior<UITutorialManager>.Instance.endHighlightRecipeList();
            }
            if (_Tabs[newTabIndex].TabType == TabTypeDef.Album)
            {
                SingletonBehavior<UITutorialManager>.Instance.endHighlightAlbum();
            }

            //帰る
            return true;
        }

        /// <summary>
        /// タブを開く
        /// </summary>
        /// <param name="index">タブのインデックス</param>
        private void openTab(Int32 index)
        {
            //情報の更新
            _NowOpenTabIndex = index;
            // Index and type are recorded first, because closeTab uses them to choose which panel
            // to reset and which way to close.
            _NowOpenTabType = _Tabs[index].TabType;

            //タブのパネルがあれば色更新
            if (_Tabs[index].TabPanel != null)
            {
                // SELECT marks the active tab; closeTab puts it back to DEFAULT.
                _Tabs[index].TabPanel.PlayState = "SELECT";
            }

            switch (_NowOpenTabType)
            {
                case TabTypeDef.Map:
                    // The returned handle is stored, but closeTab closes the map through
                    // MapManager rather than through this handle.
                    _NowOpenTab = SingletonBehavior<MapManager>.Instance.openMap();
                    break;

                case TabTypeDef.Album:
                case TabTypeDef.PharmacyDict:
                    //アルバムと薬学辞典はメニューマネージャーから開く
                    if(_NowOpenTabType == TabTypeDef.Album)
                    {
                        // Album and dictionary are opened through MenuManager, and closeTab later
                        // closes them with requestClose on the stored handle.
                        _NowOpenTab = SingletonBehavior<MenuManager>.Instance.openFileListMenu();
                    }
                    else if(_NowOpenTabType == TabTypeDef.PharmacyDict)
                    {
                        _NowOpenTab = SingletonBehavior<MenuManager>.Instance.openPharmacyDictionary();
                    }
                    break;
            }
        }

        /// <summary>
        /// タブを閉じる
        /// </summary>
        private void closeTab()
        {
            //タブのパネルがあれば色更新
            if (_Tabs[_NowOpenTabIndex].TabPanel != null)
            {
                _Tabs[_NowOpenTabIndex].TabPanel.PlayState = "DEFAULT";
            }

            //マップだけはマネージャー挟んで閉じる
            if (_NowOpenTabType == TabTypeDef.Map)
            {
                // The map closes through MapManager whatever _NowOpenTab holds, so this path needs
                // no handle.
                SingletonBehavior<MapManager>.Instance.closeMap();
                _NowOpenTab = null;
                return;
            }

            //開いてるタブがなかったら帰る
            if (_NowOpenTab == null)
            {
                // With no stored handle there is nothing to request.
                return;
            }

            //マップ以外閉じモード
            _NowOpenTab.requestClose();
            // Clearing the handle keeps a repeated closeTab from requesting the same close again.
            _NowOpenTab = null;
        }

        /// <summary>
        /// メニューを組み立てる
        /// </summary>
        /// <returns>エラーでなければtrue。エラーならfalse</returns>
        private bool setupTabs()
        {
            //enumの長さからメニュー数を取得
            int tabMaxNum = Enum.GetValues(typeof(TabTypeDef)).Length;

            //タブ達の初期化
            _Tabs = new TabData[tabMaxNum];
            // Slots start null. If a lookup below fails, the method returns false with later slots
            // still null, and _IsError keeps other code from reading them.
            for (int i = 0; i < _Tabs.Length; i++)
            {
                _Tabs[i] = null;
            }

            //内部メニューの初期化
            _IsEnablePharmacyDictTab = false;

            ITabMenu tab;

            //マップのメニューを抽出
            tab = getITabMenu("Map", "ui5000");
            // All three menus must exist and implement ITabMenu; a single miss aborts the whole
            // setup.
            if (tab == null)
            {
                via.debug.errorLine("MultiSubMenu:マップのメニューが見つからなかったか、ITabMenuが継承されていません。");
                return false;
            }
            // Stored with its enum value as the index, which tabType2Index and the casts below
            // rely on.
            _Tabs[(int)TabTypeDef.Map] = new TabData(tab, TabTypeDef.Map);

            //アルバムのメニューを抽出
            tab = getITabMenu("Chapter", "FileMenu");
            if (tab == null)
            {
                via.debug.errorLine("MultiSubMenu:アルバムのメニューが見つからなかったか、ITabMenuが継承されていません。");
                return false;
            }
            _Tabs[(int)TabTypeDef.Album] = new TabData(tab, TabTypeDef.Album);

            //薬学辞典
            tab = getITabMenu("Common", "PharmacyDictionary");
            if (tab == null)
            {
                via.debug.errorLine("MultiSubMenu:薬学辞典のメニューが見つからなかったか、ITabMenuが継承されていません。");
                return false;
            }
            _Tabs[(int)TabTypeDef.PharmacyDict] = new TabData(tab, TabTypeDef.PharmacyDict);
            //薬学辞典タブを含むかをチェック。切り替え可能ならtrue
            _IsEnablePharmacyDictTab = _Tabs[(int)TabTypeDef.PharmacyDict].TabMenu.isCanSwitch();

            //薬学辞典が含まれてる時はType1が開いてるが、含まれてないとType0なのでそこを基準にする
            string naviRoot = _IsEnablePharmacyDictTab ? "/main/type1" : "/main/type0";

            //タブGUIの取得
            //マップページ(0列目)
            _Tabs[(int)TabTypeDef.Map].TabPanel = GUIControl.getObject<via.gui.Panel>(naviRoot + "/navi/tab0");
            // Map uses tab0 and Album uses tab1 in either layout. The dictionary's tab2 is looked
            // up only when it is enabled, so its TabPanel stays null otherwise.
            if (_Tabs[(int)TabTypeDef.Map].TabPanel != null)
            {
                _Tabs[(int)TabTypeDef.Map].TabPanel.PlayState = "DEFAULT";
            }
            //アルバムページ
            _Tabs[(int)TabTypeDef.Album].TabPanel = GUIControl.getObject<via.gui.Panel>(naviRoot + "/navi/tab1");
            if (_Tabs[(int)TabTypeDef.Album].TabPanel != null)
            {
                _Tabs[(int)TabTypeDef.Album].TabPanel.PlayState = "DEFAULT";
            }
            //薬学辞典ページ
            if (_IsEnablePharmacyDictTab)
            {
                _Tabs[(int)TabTypeDef.PharmacyDict].TabPanel = GUIControl.getObject<via.gui.Panel>(naviRoot + "/navi/tab2");
                if (_Tabs[(int)TabTypeDef.PharmacyDict].TabPanel != null)
                {
                    _Tabs[(int)TabTypeDef.PharmacyDict].TabPanel.PlayState = "DEFAULT";
                }
            }


            //ハイライトを点けるかを一旦チェック
            _AlbumHighlightPanel = GUIControl.getObject<via.gui.Panel>(naviRoot + "/navi/tab1/highlight");
            // The album highlight is checked on every opening, and the panel is hidden when the
            // tutorial does not call for it.
            _IsAlbumHighlight = SingletonBehavior<UITutorialManager>.Instance.isEnableHighlightAlbum();
            //アルバムのハイライト点灯
            if (_AlbumHighlightPanel)
            {
                _AlbumHighlightPanel.PlayState = _IsAlbumHighlight ? "DEFAULT" : "DISABLE";
            }

            return true;
        }

        /// <summary>
        /// メニューホルダからタブメニューを抽出
        /// </summary>
        /// <param name="menuHolderName">メニューホルダ名 例 "Map" "Chapter" "Common"</param>
        /// <param name="menuName">メニュー名 例 "ui5000" "FileMenu" "PharmacyDictionary"</param>
        /// <returns>見つかったらそのメニュー。なければnull</returns>
        private ITabMenu getITabMenu(string menuHolderName, string menuName)
        {
            //まずメニュークラスを探す
            MenuBase mmenu = MenuManager.getMenuComponentFromMenuHolder<MenuBase>(menuHolderName, menuName, true);
            //間違った指定等で見つからなかった場合
            if (mmenu == null)
            {
                // A missing menu returns null here. A found menu that does not implement ITabMenu
                // also yields null through the as cast below, so setupTabs sees both cases the
                // same way.
                return null;
            }

            //有ったら内部からITabMenu継承を探す
            //継承してない場合はnullが入るようになってる
            return (object)mmenu as ITabMenu;
        }

        //チュートリアル用のFSMグローバルフラグ名
        private static readonly string TutorialCheckFlag_OpenMap = "OpenMap";
    }
}
