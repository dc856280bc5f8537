/*
 * Activates and deactivates scene folders that sit directly under this component's own folder,
 * looked up by name in the main scene. A caller loads a folder by name and keeps the returned
 * handle, then polls isLoadedSceneFolder until the folder reports Active. Later it passes the same
 * handle to unloadSceneFolder and polls isUnloadedSceneFolder. During awake a subclass fills
 * _Params through entryFolderParams, so a load can attach the matching parameter object to each
 * handle. The component registers itself with AsyncSceneFolderCtrlManager in start and unregisters
 * in onDestroy.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 非同期シーンフォルダを制御するコントローラ
    /// このクラスを継承して生成する
    /// </summary>
    public class AsyncSceneFolderCtrl : Behavior
    {
        [DataMember, Description("コントローラーの名前。他のコントローラーと重複は許可されないので注意。")]
        private string _ControllerName = ""; //コントローラー名
        public string ControllerName { get { return _ControllerName; } }
        /// <summary>
        /// Keyed by scene folder name; it is filled only by entryFolderParams overrides and read by
        /// findParam when a handle is built.
        /// </summary>
        protected Dictionary<string, AsyncSceneFolderParamBase> _Params = new Dictionary<string, AsyncSceneFolderParamBase>(); //シーンフォルダの名前別のデータ

        /// <summary>
        /// シーンフォルダが存在するのかどうか
        /// </summary>
        public bool isExistSceneFolder(string name)
        {
            // This uses the same path rule as loadSceneFolder, so a true result here means a load
            // with this name will find its folder.
            string path = getFolderPath(name);
            Folder folder = SceneManager.MainScene.findFolder(path);
            return folder != null;
        }

        /// <summary>
        /// シーンフォルダをロードする
        /// </summary>
        public AsyncSceneFolderHandle loadSceneFolder(string name)
        {
            string path = getFolderPath(name);
            Folder folder = SceneManager.MainScene.findFolder(path);
            if (folder == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.loadData:指定のシーンが存在しません[" + path + "]");
                // No handle is returned for a missing folder, so callers must treat null as a
                // failed load.
                return null;
            }

            // activate is only requested here; the handle is returned at once and the caller polls
            // Active to see when it takes effect.
            folder.activate();

            var param = findParam(name);
            // param is null when no entry was registered for this name, and the handle is still
            // created.
            var handle = new AsyncSceneFolderHandle(path, name, param);
            return handle;
        }

        /// <summary>
        /// シーンフォルダがロードされているかどうか
        /// </summary>
        public bool isLoadedSceneFolder(AsyncSceneFolderHandle handle)
        {
            if (handle == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.isLoadedSceneFolder:ハンドルがnullです。");
                // Returns false both for a null handle and for a missing folder, so false alone
                // does not mean the folder is still loading.
                return false;
            }

            Folder folder = SceneManager.MainScene.findFolder(handle.FolderPath);
            if (folder == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.isLoaded:指定のシーンが存在しません[" + handle.FolderPath + "]");
                return false;
            }

            return folder.Active;
        }

        /// <summary>
        /// シーンフォルダをアンロードする
        /// </summary>
        public void unloadSceneFolder(AsyncSceneFolderHandle handle)
        {
            if (handle == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.unloadSceneFolder:ハンドルがnullです。");
                return;
            }

            Folder folder = SceneManager.MainScene.findFolder(handle.FolderPath);
            if (folder == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.isLoaded:指定のシーンが存在しません[" + handle.FolderPath + "]");
                return;
            }

            folder.deactivate();
        }

        /// <summary>
        /// シーンフォルダがアンロードされているかどうか
        /// </summary>
        public bool isUnloadedSceneFolder(AsyncSceneFolderHandle handle)
        {
            if (handle == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.isUnloadedSceneFolder:ハンドルがnullです。");
                return false;
            }

            Folder folder = SceneManager.MainScene.findFolder(handle.FolderPath);
            if (folder == null)
            {
                debug.errorLine("AsyncSceneFolderCtrl.isLoaded:指定のシーンが存在しません[" + handle.FolderPath + "]");
                // As in isLoadedSceneFolder, the error paths return false, so false here does not
                // prove the folder is still active.
                return false;
            }

            return !folder.Active;
        }

        public override void awake()
        {
            base.awake();
            // Params are registered in awake, so the table is filled before start registers this
            // controller with the manager.
            entryFolderParams();
        }

        public override void start()
        {
            base.start();

            //管理クラスへの登録
            SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance.addController(this);
        }

        public override void onDestroy()
        {
            base.onDestroy();

            //管理クラスへの登録解除
            if (SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance != null)
            {
                SingletonBehavior<AsyncSceneFolderCtrlManager>.Instance.removeController(this);
            }
        }

        /// <summary>
        /// フォルダーのパラメータを登録する
        /// </summary>
        protected virtual void entryFolderParams()
        {
            // Overrides should call this base first so that entries from an earlier call do not
            // survive.
            _Params.Clear();
        }

        /// <summary>
        /// フォルダのパスを取得＆調整
        /// </summary>
        private string getFolderPath(string name)
        {
            // Example: if this GameObject's folder path is "/Stage" and name is "Child00", the
            // result is "/Stage/Child00". The name is used as given, with no trimming or checks.
            return GameObject.Folder.Path + "/" + name;
        }

        /// <summary>
        /// 指定のシーンフォルダのデータを取得
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns></returns>
        private AsyncSceneFolderParamBase findParam(string folderName)
        {
            // Returns null for an unknown name instead of throwing, which lets load build handles
            // for folders that have no parameters.
            if (_Params == null)
            {
                return null;
            }

            if (!_Params.ContainsKey(folderName))
            {
                return null;
            }

            return _Params[folderName];
        }
    }
}
