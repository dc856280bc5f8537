/*
 * Gathers a set of scene folders and lets other code put them in standby or activate them, using
 * ControlName. The folders are either named siblings or, if no names are given, all subfolders of
 * this object's folder. awake registers ControlName with AsyncLoadManager and, when those systems
 * are enabled, passes it to the birthday transition service and the scene transition controller.
 * start collects the folders, and onDestroy clears them and unregisters. The request methods
 * collect on demand if they are called before start.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    public class SceneFolderControl : Behavior
    {
        /// <summary>
        /// Names are resolved relative to this object's folder. For example, folder path "Stage"
        /// and name "Room1" give "Stage/Room1".
        /// </summary>
        [DescriptionAttribute("対象となるFolderの名前（同階層にあることが条件）")]
        public List<string> TargetPath = new List<string>();
        private List<Folder> TargetFolder = new List<Folder>();

        [DescriptionAttribute("対象Folderに対して外部からリクエストするときの名前")]
        public string ControlName;

        [DescriptionAttribute("対象FolderをSave対象に設定する")]
        public bool isSave;

        [DescriptionAttribute("対象FolderをStandby状態に設定しておく")]
        public bool isDefaultStandby;

        /// <summary>
        /// Set once collectionFolder finishes, so the request methods collect only when start has
        /// not done so yet.
        /// </summary>
        private bool isComplateCollection;

        public override void awake()
        {
            if (AsyncLoadManager.Instance != null) { AsyncLoadManager.Instance.addAnyTimeControlList(ControlName, this); }
            if (BirthdayGameMaster.PlayBirthday && BirthdayGameMaster.TransitionService != null) 
                BirthdayGameMaster.TransitionService.CurrentStaticFolderName = ControlName;
            if(AAASceneTransitionController.EnableBehavior && AAASceneTransitionController.Instance != null)
            {
                AAASceneTransitionController.Instance.LoadTempKey = ControlName;
            }
        }

        public override void start()
        {
            collectionFolder();
        }

        public override void onDestroy()
        {
            TargetFolder.Clear();
            if(AsyncLoadManager.Instance != null) {AsyncLoadManager.Instance.removeAnyTimeControlList(ControlName); }
        }

        public void requestStandby(bool flag)
        {
            // Requests may arrive before start has collected the folders.
            if (!isComplateCollection) { collectionFolder(); }

            foreach (var folder in TargetFolder)
            {
                folder.Standby = flag;
            }
        }

        public void requestActivate(bool flag)
        {
            if (!isComplateCollection) { collectionFolder(); }

            // When isSave is set and a GameManager exists, activation and deactivation go through
            // the GameManager. Otherwise each folder is switched directly.
            if(isSave && GameManager.Instance != null)
            {
                foreach (var folder in TargetFolder)
                {
                    if (flag)
                    {
                        GameManager.Instance.activateFolder(folder);
                    }
                    else
                    {
                        GameManager.Instance.deactivateFolder(folder, true);
                    }
                }
            }
            else
            {
                foreach (var folder in TargetFolder)
                {
                    if (flag)
                    {
                        folder.activate();
                    }
                    else
                    {
                        folder.deactivate();
                    }
                }
            }
        }

        /// <summary>
        /// Standby is set before activation. requestUnLoad uses the same order with false.
        /// </summary>
        public void requestLoad()
        {
            requestStandby(true);
            requestActivate(true);
        }

        public void requestUnLoad()
        {
            requestStandby(false);
            requestActivate(false);
        }

        /// <summary>
        /// Returns true only when every collected folder is active, and also when none were
        /// collected.
        /// </summary>
        public bool isActive()
        {
            foreach (var folder in TargetFolder)
            {
                if(!folder.Active) { return false; }
            }
            return true;
        }

        private void collectionFolder()
        {
            // With no parent folder, names are looked up with no path prefix.
            string folderPath = "";
            if (base.GameObject.Folder != null)
            {
                folderPath = base.GameObject.Folder.Path + "/";
            }
            if(TargetPath.Count > 0)
            {
                foreach (string name in TargetPath)
                {
                    var folder = SceneManager.CurrentScene.findFolder(folderPath + name);
                    // Only scene folders are kept. The Contains check prevents duplicates when
                    // collection runs more than once.
                    if (folder != null && folder.SceneFolder && !TargetFolder.Contains(folder))
                    {
                        TargetFolder.Add(folder);
                    }
                }
            }
            else if (base.GameObject.Folder != null)
            {
                // An empty TargetPath means every direct subfolder that is a scene folder is
                // taken.
                foreach (var folder in GameObject.Folder.Folders)
                {
                    if (folder.SceneFolder && !TargetFolder.Contains(folder))
                    {
                        TargetFolder.Add(folder);
                    }
                }
            }
            // The default standby is applied on every collection, including on-demand ones.
            if (isDefaultStandby)
            {
                foreach (var folder in TargetFolder)
                {
                    folder.Standby = true;
                }
            }
            isComplateCollection = true;
        }
    }
}
