/*
 * Shows a file's pages, either on their own or beside a list of files to pick from, by handing the
 * work to a page-view object and a list object that are created on every open. setup stores the
 * mode, the file data and the title message id. It must run before opening, because onOpen reads
 * these to choose the panel state and the first procedure. Each frame, onOpenUpdate updates the
 * current procedure. In List mode the page view keeps updating in the background, and a selection
 * change in the list loads the chosen file into the page view and swaps its background art.
 * Closing turns that art off and gives camera and player control back, and onClosed drops both
 * procedure objects.
 */
using System;
using System.Collections.Generic;
using via;
using via.gui;

namespace app
{
    // ファイルメニュー
    public class FileMenu : MenuBase, ITabMenu
    {
        /// <summary>
        /// FileOnly shows one file and closes when the user finishes reading it. List starts on the
        /// file list and closes only from the list.
        /// </summary>
        public enum ModeDef
        {
            FileOnly = 0,
            List = 1,
        }
        
        // ============================================================
        //   プロシージャ
        // ============================================================
        public enum ProcDef
        {
            /// <summary>
            /// Selects which procedure onOpenUpdate drives. File is also the value held before
            /// onOpen picks one.
            /// </summary>
            File=0, // ファイル表示
            List,   // ファイルリスト
        }


        // ============================================================
        //   メンバー変数
        // ============================================================

        // 状態
        private ModeDef     _Mode = ModeDef.FileOnly;
        /// <summary>
        /// Title message id passed to the page view. The page view uses it as the title only when
        /// the file data is null.
        /// </summary>
        private Guid         _ActiveFileTitleMsgId = Guid.Empty;
        /// <summary>
        /// Current procedure. isCanParentClose lets the parent close the menu only while this is
        /// List.
        /// </summary>
        private ProcDef      _ProcType = ProcDef.File;

        // プロシージャ
        private FileMenu_File       _FileProc = null;
        /// <summary>
        /// Both procedures are created in onOpen and set to null in onClosed, so they exist only
        /// from open until closed.
        /// </summary>
        private FileMenu_FileList   _ListProc = null;

        // ファイルデータ
        private FileData             _ActiveFileData = null;
        /// <summary>
        /// Art containers collected in onStart. The shown code adds at most one, taken from under
        /// the folder controller.
        /// </summary>
        private List<FileArtContainer> FileArtContainers = new List<FileArtContainer>();

        /// <summary>
        /// Controller looked up by name in onStart. When it is null, no container is collected and
        /// loadFileBG does nothing.
        /// </summary>
        private AsyncSceneFolderCtrl _FolderCtrl = null;

        protected override void onStart()
        {
            // segment
            base.setSegment(GUISegmentOrder.PharmacyDictionary);

            // The art container is searched for among the children of this controller's game
            // object. If none is found, the list stays empty and no background art is ever shown.
            _FolderCtrl = SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance.getController("FileResources");
            if (_FolderCtrl != null)
            {
                FileArtContainer parts = Util.getComponentInChildren<FileArtContainer>(_FolderCtrl.GameObject);
                if (parts != null) FileArtContainers.Add(parts);
            }
        }

        // ============================================================
        //   データセットアップ
        //
        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="mode"></param>
        public void setup(ModeDef mode, FileData dispFileData, Guid dispFileTitleMsgId)
        {
            // Only stores the values. They take effect at the next onOpen, which reads the mode
            // and the file data.
            _Mode = mode;
            _ActiveFileData = dispFileData;
            _ActiveFileTitleMsgId = dispFileTitleMsgId;
        }

        // ============================================================
        //   ManuBaseオーバーライド functions
        // ============================================================

        // タブスイッチ可能か判定
        /// <summary>
        /// 切り替え可能か
        /// </summary>
        /// <returns></returns>
        public bool isCanSwitch()
        {
            return true;
        }

        // タブメニューで別メニューを開けるか
        /// <summary>
        /// メニュー内で開けるか
        /// </summary>
        /// <returns></returns>
        public bool isCanSwitch2Anoter()
        {
            return true;
        }

        // 親が閉じてOKか
        /// <summary>
        /// Canel〜Closeに遷移できるか
        /// </summary>
        /// <returns></returns>
        public bool isCanParentClose()
        {
            // While the page view is up, the parent may not close the menu; closing is then driven
            // from onOpenUpdate through RequestClose.
            return (_ProcType == ProcDef.List);
        }

        // 開く前
        protected override void onOpen()
        {
            // ★トラッキング
            if (VrGuiBehavior != null)
                VrGuiBehavior.setActiveTrackingParam(_Mode == ModeDef.FileOnly ? 0 : 1);  // リストは先にすすむためそれに応じて手をもどす必要がある

            // クエスト中黙る！
            setCameraOperatableFlag(false);
            setPlayerOperatableFlag(false);

            // 処理クラスを生成
            _FileProc = new FileMenu_File(GUIControl);
            // New procedure objects are made on each open. The list constructor reads the enabled
            // file list right away, so the list contents reflect the state at this point.
            _ListProc = new FileMenu_FileList(GUIControl);

            // 初期設定
            _FileProc.Mode = _Mode;
            // With null data nothing is released, and the page view later shows its fallback title
            // and text.
            if (_Mode == ModeDef.FileOnly && _ActiveFileData != null) // 本人アクション(Mode:FileOnly)なら取得済とする
            {
                SingletonBehavior<ItemManager>.Instance.FileData.releaseData(_ActiveFileData);
            }

            // 他人アクション(Mode:List)ならリスト表示
            if (_Mode == ModeDef.List)
            {
                // The guide icon is started only in List mode, but endGuideIcon in onClose runs in
                // both modes.
                GuideIcon.SettingData guideData = new GuideIcon.SettingData("guide26");
                startGuideIcon(guideData);
            }

            // リスト表示有り無し
            Panel main = GUIControl.getObject<Panel>("main");
            if (main != null)
                main.PlayState = _Mode == ModeDef.FileOnly ? "DEFAULT" : "LIST";
            main.StatePattern = GUISystem.MessageLanguage == Language.JPN ? 1U : 0U; // 見出しの位置が日本語だけ違う

            // プロシージャの開始（他人のアクションでのみ、ここでリストを表示する）
            ProcDef nextProc = _Mode == ModeDef.FileOnly ? ProcDef.File : ProcDef.List;
            // This must come after both procedures exist, because changeProcType calls setActive
            // on each of them. In List mode it also raises the list's change flag, so the first
            // update loads the selected file.
            changeProcType(nextProc);
        }

        // 閉じる前
        protected override void onClose()
        {
            // Background art is turned off before camera and player control, which onOpen
            // disabled, are restored.
            foreach (var it in FileArtContainers)
                it.deactivateFineArt();

            // クエスト中黙る！
            setCameraOperatableFlag(true);
            setPlayerOperatableFlag(true);
            endGuideIcon();
        }

        // 閉じたあと
        protected override void onClosed()
        {
            // After this, onOpenUpdate must not run again until the next onOpen recreates the
            // procedures.
            _FileProc = null;
            _ListProc = null;
        }

        protected override void onOpenUpdate()
        {
            switch (_ProcType)
            {
                case ProcDef.File: // ファイル見開き
                    // The page view returns true on Cancel, or on Decide at the last page in
                    // FileOnly mode. In List mode only Cancel makes it return true.
                    if (_FileProc.update())
                    {
                        if (_Mode == ModeDef.FileOnly)
                            RequestClose = true; // 本人アクションのファイルなら、閉じてもらう
                        else
                            changeProcType(ProcDef.List); // ちがうならリストへ
                    }
                    break;

                case ProcDef.List: // ファイルリスト
                    // The return value is ignored, so Cancel from the page view does not close the
                    // menu here. Left, Right and Decide can still turn the shown file's pages.
                    _FileProc.update(); // バックグラウンド更新

                    // The list returns true on Cancel, which sets Result to Cancel, or when its
                    // main panel is missing. In the missing-panel case Result stays Decide and the
                    // menu stays open.
                    if (_ListProc.update() && _ListProc.Result != FileMenu_FileList.ProcResultDef.Decide)
                    {
                        RequestClose = true; // キャンセルで閉じる
                    }

                    // The flag is read and cleared together under a lock on the list object. A
                    // selected row outside the file list yields null, which leaves the page view
                    // and its art unchanged.
                    lock (_ListProc)
                    {
                        if (_ListProc.IsChangeSelectIndex)
                        {
                            _ListProc.IsChangeSelectIndex = false;
                            _ActiveFileData = _ListProc.getSelectFileData();
                            if (_ActiveFileData != null)
                            {
                                _ActiveFileTitleMsgId = _ActiveFileData.TitleMsgId;
                                _FileProc.setDispFileData(_ActiveFileData, _ActiveFileTitleMsgId);
                                loadFileBG();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// ファイルの背景ロード
        /// </summary>
        private void loadFileBG()
        {
            // Every container is turned off first. Activation is then tried in order until one
            // accepts the art name, so at most one container ends up active. The caller has
            // already checked that _ActiveFileData is not null.
            if (_FolderCtrl != null)
            {
                foreach (var it in FileArtContainers)
                        it.deactivateFineArt();

                foreach (var it in FileArtContainers)
                {
                    if (it.activateFineArt(_ActiveFileData.FileArtName))
                        break;
                }
            }
        }

        // PROC: -------------------------------------------
        private void changeProcType(ProcDef newProcType)
        {
            // The first setActive argument turns a procedure on or off. The second is true only
            // for the procedure being turned off.
            _ProcType = newProcType;

            if (_ProcType == ProcDef.File) // ファイル見開き
            {
                // Entering File reloads the page view from the stored data, which also resets it
                // to page 0.
                _FileProc.setDispFileData(_ActiveFileData, _ActiveFileTitleMsgId);

                _FileProc.setActive(true, false);
                _ListProc.setActive(false, true);
            }
            else if (_ProcType == ProcDef.List) // ファイルリスト
            {
                _FileProc.setActive(false, true);
                _ListProc.setActive(true, false);
                // Raising the flag makes the next List update read the current selection, so the
                // selected file appears as soon as the list opens.
                _ListProc.IsChangeSelectIndex = true;
            }
        }
    }
}
