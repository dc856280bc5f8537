/*
 * Shows one file's title and multi-page description. The user turns pages with Left, Right and
 * Decide, and finishes with Cancel. The constructor binds cached GUI elements by path under
 * main/file and blanks the texts. setDispFileData then loads a file, or a fallback when the data
 * is null, and returns to the first page. Every page change goes through setPage, which clamps the
 * index, updates the description page, the arrows and the counters, and plays a sound only when
 * the index really moved. update tells the owner whether to finish, and the mode set through Mode
 * decides whether Decide on the last page counts as finishing.
 */
using System;
using via;
using via.gui;

namespace app
{
    // ファイルメニュー ファイルページ
    public class FileMenu_File
    {
        /// <summary>
        /// Set by the owner through Mode. Only update reads it.
        /// </summary>
        private FileMenu.ModeDef     _Mode = FileMenu.ModeDef.FileOnly;

        private GUIController     _GuiCtrl = null;

        /// <summary>
        /// Page count of the description message. It is 1 when there is no file data.
        /// </summary>
        private int               _PageNum = 1;
        /// <summary>
        /// Zero-based current page, shown to the user as this value plus one.
        /// </summary>
        private int               _PageIndexNow = 0;
        private string            _FileId = "";
        private Guid              _FileTitleGuid = Guid.Empty;

        private FileData          _FileData = null;

        // GUI
        GUIElementCache<via.gui.Window>      _MainPanel = null;
        GUIElementCache<via.gui.Panel>       _TitleModePanel = null;
        GUIElementCache<via.gui.Panel>       _ArrowPrev = null;
        GUIElementCache<via.gui.Panel>       _ArrowNext = null;
        GUIElementCache<via.gui.Text>        _PageNowText = null;
        GUIElementCache<via.gui.Text>        _PageMaxText = null;
        GUIElementCache<via.gui.Text>        _TitleText = null;
        GUIElementCache<via.gui.Text>        _DescText = null;
        GUIElementCache<via.gui.Panel>       _PagerPanel = null;

        public FileMenu.ModeDef Mode
        {
            set { _Mode = value; }
        }

        public FileMenu_File(GUIController guiCtrl)
        {
            _GuiCtrl = guiCtrl;
            
            // Each cache is bound to an element path. The code checks Element before writing, so a
            // missing element is skipped.
            _MainPanel = new GUIElementCache<Window>("main/file", _GuiCtrl);
            _TitleModePanel = new GUIElementCache<Panel>("main/file/c_file", _GuiCtrl);
            _ArrowPrev = new GUIElementCache<Panel>("main/file/c_file/page_arrow_prev", _GuiCtrl);
            _ArrowNext = new GUIElementCache<Panel>("main/file/c_file/page_arrow_next", _GuiCtrl);
            _PageNowText = new GUIElementCache<Text>("main/file/c_file/pager/m_page0", _GuiCtrl);
            _PageMaxText = new GUIElementCache<Text>("main/file/c_file/pager/m_page1", _GuiCtrl);
            _TitleText = new GUIElementCache<Text>("main/file/c_file/m_title", _GuiCtrl);
            _DescText = new GUIElementCache<Text>("main/file/c_file/m_desc", _GuiCtrl);
            _PagerPanel = new GUIElementCache<Panel>("main/file/c_file/pager", _GuiCtrl);

            // 初期化
            _FileTitleGuid = Guid.Empty;
            _FileId = "";
            // One page and empty texts keep the view blank until setDispFileData is called.
            _PageNum = 1;

            // FileDataが無いなら初期化しておく
            if (_TitleModePanel.Element)
                _TitleModePanel.Element.PlayState = "DEFAULT";
            if (_TitleText.Element)
                _TitleText.Element.Message = "";
            if (_DescText.Element)
                _DescText.Element.Message = "";
        }

        /// <summary>
        /// titleMsgId is used only when fileData is null. Otherwise the title comes from the file
        /// data itself.
        /// </summary>
        public void setDispFileData(FileData fileData, Guid titleMsgId)
        {
            _FileData = fileData;
            if (_FileData != null)
            {
                _FileTitleGuid = _FileData.TitleMsgId;
                _FileId = message.getName(_FileTitleGuid);
                // The page count comes from the description message. For example, a three-page
                // description gives _PageNum 3, a visible pager, and arrows that start with prev
                // DISABLE and next DEFAULT.
                _PageNum = (int)message.getPageCount(_FileData.DescMsgId);

                // NOTITLE is used when the file data says its title should not appear on the page.
                if (_TitleModePanel.Element) _TitleModePanel.Element.PlayState = _FileData.IsShowTitleInFileDisp ? "DEFAULT" : "NOTITLE";
                if (_TitleText.Element) _TitleText.Element.MessageId = _FileData.TitleMsgId;
                if (_DescText.Element) _DescText.Element.MessageId = _FileData.DescMsgId;
                
            }
            else // おそらくEndCheckerが破壊された場合
            {
                // Without data, only the passed title id is shown, with a fixed error text as the
                // description and a single page.
                _FileTitleGuid = titleMsgId;
                _FileId = "";
                _PageNum = 1;

                if (_TitleModePanel.Element) _TitleModePanel.Element.PlayState = "DEFAULT"; // DEFAULTの方がかっこいいので
                if (_TitleText.Element) _TitleText.Element.MessageId = _FileTitleGuid;
                if (_DescText.Element) _DescText.Element.Message = "ファイルのデータ取得に失敗しました。\nファイルの設定データの確認をして下さい。";
            }

            // The pager is shown only when there is more than one page.
            if (_PagerPanel.Element != null)
                _PagerPanel.Element.PlayState = _PageNum > 1 ? "DEFAULT" : "DISABLE";

            _PageIndexNow = 0;
            // _PageIndexNow is set to 0 first, so this call never counts as a move and plays no
            // page sound.
            setPage(_PageIndexNow);
        }

        // アップデート
        /// <returns>true=閉じる、false=閉じない</returns>
        public bool update()
        {
            // A missing main panel counts as finished. Any play state other than DEFAULT makes
            // this frame ignore input.
            if (_MainPanel.Element == null) return true;

            if (_MainPanel.Element.PlayState != "DEFAULT") return false; // エンドチェック

            // Only one command is handled per frame, checked in the order Left, Right, Decide,
            // Cancel.
            if (SingletonBehavior<MenuManager>.Instance.Command.isRepeatFirst(Command.UICommandID.Left, true))
            { // 左キー: 前ページ
                prevPage();
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeatFirst(Command.UICommandID.Right, true))
            { // 右キー : 次ページ
                nextPage();
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Decide, true))
            { // 決定キー
                // Decide turns to the next page. Only on the last page, where nextPage returns
                // false, does it finish, and then only in FileOnly mode. In List mode it does
                // nothing there.
                if (nextPage() == false)
                    if(_Mode == FileMenu.ModeDef.FileOnly)
                        return true; // 終了してほしい場合はここ
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
            { // キャンセルキー
                return true; // 終了してほしい場合はここ
            }

            return false;
        }

        /// <summary>
        /// 矢印のアイコン状態を更新
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="nowPageIndex"></param>
        private void setArrowIcon(int pageNum, int nowPageIndex)
        {
            string prevName, nextName;
            // Worked example with 3 pages: index 0 gives DISABLE/DEFAULT, index 1 gives
            // DEFAULT/DEFAULT and index 2 gives DEFAULT/DISABLE. A single page disables both
            // arrows.
            if (pageNum == 1) { prevName = "DISABLE"; nextName = "DISABLE"; }
            else if (nowPageIndex == 0) { prevName = "DISABLE"; nextName = "DEFAULT"; }
            else if (nowPageIndex == pageNum - 1) { prevName = "DEFAULT"; nextName = "DISABLE"; }
            else { prevName = "DEFAULT"; nextName = "DEFAULT"; }

            if (_ArrowPrev.Element != null) _ArrowPrev.Element.PlayState = prevName;
            if (_ArrowNext.Element != null) _ArrowNext.Element.PlayState = nextName;
        }

        /// <summary>
        /// Takes the same arguments as the list's setActive, so the owner can switch both the same
        /// way. It changes nothing here.
        /// </summary>
        public void setActive(bool isActive, bool isImmidiateAnim)
        {
        }

        // Page切り替え. ============================================================
        /// <summary>
        /// ページ設定 (内部用)
        /// </summary>
        /// <param name="page"></param>
        /// <returns>ページが移動したかどうか true:移動した/false:していない</returns>
        private bool setPage(int page)
        {
            int beforeIndex = _PageIndexNow;
            // Clamping keeps the index in range. With 4 pages, nextPage from index 3 asks for 4,
            // gets 3 and returns false, which is how update detects the last page.
            _PageIndexNow = math.clamp(page, 0, _PageNum - 1);

            // The description text element pages itself by this index.
            if (_DescText.Element != null) _DescText.Element.PageIndex = (ushort)_PageIndexNow;
            setArrowIcon(_PageNum, _PageIndexNow);
            if (_PageNowText.Element != null) _PageNowText.Element.Message = (_PageIndexNow + 1).ToString();
            if (_PageMaxText.Element != null) _PageMaxText.Element.Message = (_PageNum).ToString();

            bool result = (beforeIndex != _PageIndexNow);
            if (result) MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.FileNextPage); // ページを移動した時のSE

            return result;
        }
        /// <summary>
        /// 前ページ（メニューから操作）
        /// </summary>
        /// <returns></returns>
        private bool prevPage() { return setPage(_PageIndexNow - 1); }
        /// <summary>
        /// 次ページ（メニューから操作）
        /// </summary>
        /// <returns></returns>
        private bool nextPage() { return setPage(_PageIndexNow + 1); }
    }
}
