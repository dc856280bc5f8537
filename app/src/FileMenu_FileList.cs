/*
 * Shows a scrolling list of the files returned by the item manager's createEnableDataList, read
 * once in the constructor, and reports Cancel or a selection change to its owner. The scroll list
 * calls searchSelectEvent to decide which rows can be picked, and calls selectionChangedEvent on
 * each move. selectionChangedEvent relabels the rows and raises IsChangeSelectIndex, which the
 * owner reads and clears. getSelectFileData maps the scroll list's selected index into the file
 * list. When there are no files, a single message row is shown and setActive keeps the list
 * non-interactive.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;

namespace app
{
    // ファイルメニュー ファイルリストページ
    public class FileMenu_FileList
    {
        public enum ProcResultDef
        {
            Cancel = 0,
            Decide,
        }
        /// <summary>
        /// Starts as Decide. Only update changes it, and only to Cancel.
        /// </summary>
        private ProcResultDef _Result = ProcResultDef.Decide;
        public ProcResultDef Result { get { return _Result; } }
        /// <summary>
        /// Raised by selectionChangedEvent and by the owner when the list becomes active. The owner
        /// clears it after reading it.
        /// </summary>
        public bool IsChangeSelectIndex { get; set; }

        private GUIController     _GuiCtrl = null;

        /// <summary>
        /// Files the list can show, in display order. A row whose ListIndex is n shows element n.
        /// </summary>
        private List<FileData>    _ReleaseFileDatas = new List<FileData>();

        // GUI
        GUIElementCache<Window>      _MainPanel = null;
        GUIElementCache<ScrollList>  _ScrollList = null;

        
        // ============================================================
        //   初期化
        // ============================================================
        public FileMenu_FileList(GUIController guiCtrl)
        {
            _GuiCtrl = guiCtrl;

            // GUI要素を取る
            _MainPanel = new GUIElementCache<Window>("main/list", _GuiCtrl);
            _ScrollList = new GUIElementCache<ScrollList>("main/list/c_itemlist", _GuiCtrl);

            // 決定できるデータ一覧
            _ReleaseFileDatas = SingletonBehavior<ItemManager>.Instance.FileData.createEnableDataList();

            // スクロールリストへ設定
            if (_ScrollList.Element)
            { // リストデータ作成＆リスト操作用コールバック
                _ScrollList.Element.SearchSelectEvent = new void___(searchSelectEvent);
                _ScrollList.Element.SelectionChanged = new void___(selectionChangedEvent);
                // ItemMax is the larger of the file count and the current item count. For example,
                // 2 files with an ItemCount of 6 gives 6, so it never drops below ItemCount.
                _ScrollList.Element.ItemMax = math.max((uint)_ReleaseFileDatas.Count, _ScrollList.Element.ItemCount);
            }

            // リスト表示
            resetScroll();
            // Rows are labelled here, before any selection event, so the list is filled as soon as
            // it appears.
            updateList();
        }

        
        // ============================================================
        //   GUI更新
        // ============================================================
        /// <returns>true=閉じる、false=閉じない</returns>
        public bool update()
        {
            // Only Cancel ends the list with Result Cancel. A missing main panel also ends it but
            // leaves Result at Decide.
            if (_MainPanel.Element == null) return true;

            if (_MainPanel.Element.PlayState != "DEFAULT") return false; // エンドチェック

            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(Command.UICommandID.Cancel, true))
            { // キャンセルキー
                _Result = ProcResultDef.Cancel;
                return true; // 終了してほしい場合はここ
            }

            return false;
        }

        /// <summary>
        /// フラグメントに合わせてアクティブ情報、GUIを操作
        /// </summary>
        public void setActive(bool isActive, bool isImmidiateAnim)
        {
            if (_ScrollList.Element != null)
            {
                // With no files the list stays non-interactive and unfocused, whatever isActive
                // says.
                if (_ReleaseFileDatas.Count == 0)
                {
                    _ScrollList.Element.Interactive = false;
                    _ScrollList.Element.UseFocus = false;
                }
                else
                {
                    _ScrollList.Element.Interactive = isActive;
                    _ScrollList.Element.UseFocus = isActive;
                }
            }
        }

        /// <summary>
        /// スクロールリストを先頭に合わせる
        /// </summary>
        public void resetScroll()
        {
            if (_ScrollList.Element != null)
            {
                // Both the selection and the cursor go back to the first row.
                _ScrollList.Element.SelectedIndex = 0;
                _ScrollList.Element.CursorIndex = 0;
            }
        }

        public FileData getSelectFileData()
        {
            if (_ScrollList == null) return null;

            // SelectedIndex is used as an index into the file list. Out-of-range values, including
            // row 0 when there are no files, give null.
            int listIndex = _ScrollList.Element.SelectedIndex;
            if (listIndex < 0 || _ReleaseFileDatas.Count <= listIndex) return null; // 存在しない
            return _ReleaseFileDatas[listIndex];
        }

        // ============================================================
        //   signal Call backs.
        // ============================================================
        /// <summary>
        /// 選択が変わった時に呼ばれる
        /// </summary>
        private void selectionChangedEvent()
        {
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Cursol);
            // Rows are relabelled before the flag is raised. The owner picks up the flag on its
            // next update.
            updateList();
            IsChangeSelectIndex = true;
        }

        /// <summary>
        /// リスト表示更新
        /// </summary>
        private void updateList()
        {
            foreach (SelectItem it in _ScrollList.Element.Items)
            {
                Text label = _GuiCtrl.getObject<via.gui.Text>(it, "m_name");
                FileData fileData;
                // A row whose ListIndex falls outside the file list gets no data.
                if (0 <= it.ListIndex && it.ListIndex < _ReleaseFileDatas.Count) fileData = _ReleaseFileDatas[it.ListIndex];
                else fileData = null;

                if (fileData != null)
                {
                    it.Enabled = true;
                    if (label != null) label.MessageId = fileData.TitleMsgId;
                }
                else if (_ReleaseFileDatas.Count == 0 && it.ListIndex == 0)
                {
                    // With an empty file list, row 0 stays enabled to carry the message, while
                    // every other row is disabled and blanked.
                    it.Enabled = true;
                    if (label != null) label.MessageId = MsgID.File_Com_000; // 表示できるファイルがありません
                }
                else
                {
                    it.Enabled = false;
                    if (label != null) label.Message = "";
                }
            }
        }
        /// <summary>
        /// 選択可能な項目を決めるGUIイベントコールバック
        /// </summary>
        private void searchSelectEvent()
        {
            // Only rows whose ListIndex is below the file count can be selected. With no files
            // this includes row 0, so the message row cannot be selected.
            foreach (via.gui.SelectItem it in _ScrollList.Element.Items)
                it.CanSelect = it.ListIndex < _ReleaseFileDatas.Count;
        }
    }
}
