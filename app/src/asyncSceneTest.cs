/*
 * Debug screen that lists two scene folders and lets the user pick one with Up and Down. A loads
 * the chosen folder through the controller named "Test", the screen waits for it to become active,
 * and B unloads it. update draws the list each frame and then runs a four-step mode machine: 0
 * selects, 1 waits for the load, 2 waits one frame, and 3 waits for the unload button. _Handle
 * carries the loaded folder from mode 0 through mode 3.
 */
using System;
using System.Collections.Generic;
using via;
using via.hid;

namespace app
{
    public class asyncSceneTest : Behavior
    {
        //選択中の番号
        private int _SelectNo = 0;
        //処理モード
        private int _Mode = 0;

        //コントローラー
        private AsyncSceneFolderCtrl_Test FolderCtrl
        {
            // Looks up the controller once through the manager and caches it. The as cast leaves
            // null if the name is not found or the controller has another type.
            get
            {
                if (_FolderCtrl == null)
                {
                    _FolderCtrl = SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance.getController("Test") as AsyncSceneFolderCtrl_Test;
                }
                return _FolderCtrl;
            }
            set { _FolderCtrl = value; }
        }
        private AsyncSceneFolderCtrl_Test _FolderCtrl;
        //ハンドル
        private AsyncSceneFolderHandle _Handle;
        //フォルダのリスト
        List<string> _FolderList = new List<string>() { "asyncSceneTestChild00", "asyncSceneTestChild01" };

        public override void awake()
        {
        }

        public override void start()
        {
        }

        public override void update()
        {
            int i;
            foreach (string folder in _FolderList)
            {
                // IndexOf returns the first match, which equals the loop position here because the
                // names differ.
                i = _FolderList.IndexOf(folder);
                bool isSelect = i == _SelectNo;
                // Rows are 15 pixels apart starting at y 100; for example, entry 1 is drawn at y
                // 115, and its marker sits at x 80 on the same row.
                via.gui.debug.drawString(folder, new Point(100, 100 + i*15), new Size(15, 15), isSelect ? Color.LightRed : Color.White);

                if (isSelect)
                {
                    via.gui.debug.drawString(">", new Point(80, 100 + i * 15), new Size(15, 15), Color.Red);
                }
            }

            modeProcess();
        }

        private void modeProcess()
        {
            //指示モード
            if (_Mode == 0)
            {
                if (MergeDevice.getButtonDown(GamePadButton.Down)) { _SelectNo++; }
                // Example: with two folders, the clamp that follows keeps _SelectNo in 0..1, so
                // pressing Down on the last row leaves it at 1.
                if (MergeDevice.getButtonDown(GamePadButton.Up)) { _SelectNo--; }

                //数値の調整
                _SelectNo = math.clamp(_SelectNo, 0, _FolderList.Count - 1);

                //表示
                via.gui.debug.drawString("○：決定 ↑↓：選択", new Point(100, 80), new Size(15, 15), Color.LightGreen);

                //決定ボタンを押したら
                if (MergeDevice.getButtonDown(GamePadButton.A))
                {
                    //読み込み開始
                    debug.traceLine("シーンフォルダ読み込み開始[" + _FolderList[_SelectNo] + "]");
                    // This is the first read of FolderCtrl, which fills _FolderCtrl; modes 1 and 3
                    // then read the field directly.
                    _Handle = FolderCtrl.loadSceneFolder(_FolderList[_SelectNo]);
                    _Mode = 1;
                }
            }
            //読込中待機モード
            else if (_Mode == 1)
            {
                //表示
                via.gui.debug.drawString("シーンフォルダ読み込み中...[" + _FolderList[_SelectNo] + "]", new Point(100, 80), new Size(15, 15), Color.LightGreen);

                //ハンドルがnullなら読み込み失敗
                if (_Handle == null)
                {
                    debug.traceLine("シーンフォルダ読み込み失敗[" + _FolderList[_SelectNo] + "]");
                    // A null handle keeps the mode at 1, so the failure message is written again
                    // every frame.
                    return;
                }

                if (_FolderCtrl.isLoadedSceneFolder(_Handle))
                {
                    debug.traceLine("シーンフォルダ読み込み完了[" + _FolderList[_SelectNo] + "]");
                    _Mode = 2;
                }
            }
            //次のフレームまで待機モード
            else if (_Mode == 2)
            {
                // Mode 2 only lets one frame pass before the unload prompt appears.
                _Mode = 3;
            }
            //破棄待ち待機モード
            else if(_Mode == 3)
            {
                //表示
                via.gui.debug.drawString("シーンフォルダ読み込み完了[" + _FolderList[_SelectNo] + "] ×：破棄", new Point(100, 80), new Size(15, 15), Color.LightGreen);

                //破棄ボタンを押したら
                if (MergeDevice.getButtonDown(GamePadButton.B))
                {
                    // Unload is only requested; the screen returns to mode 0 without checking
                    // isUnloadedSceneFolder.
                    _FolderCtrl.unloadSceneFolder(_Handle);
                    _Handle = null;
                    _Mode = 0;
                }
            }
        }


    }
}
