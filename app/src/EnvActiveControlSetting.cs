/*
 * Groups a set of folders whose visibility follows environment ids. On awake it registers with
 * EnvActivateManager and captures the direct child folders of its own folder. From then on, the
 * manager calls requestActivate or requestdeActivate, and the whole captured set is switched
 * through GameManager. An empty TargetEnvId disables the component without registering.
 */
using System.Collections.Generic;
using via;

namespace app
{
    public class EnvActiveControlSetting : Behavior
    {
        // 動作対象のEnvId
        public List<uint> TargetEnvId = new List<uint>();
        // 制御対象のフォルダリスト
        private List<Folder> TargetFolder = new List<Folder>();

        public override void awake()
        {
            if (TargetEnvId.Count == 0)
            {
                Enabled = false;
                return;
            }

            // 内部でリストの登録する
            if (EnvActivateManager.Instance != null)
            {
                // The child folders are only captured when the manager exists. Without it, the
                // later requests would have nothing to switch.
                EnvActivateManager.Instance.addControlIdList(this);
                if (GameObject.Folder != null)
                {
                    foreach (Folder folder in GameObject.Folder.Folders)
                    {
                        TargetFolder.Add(folder);
                    }
                }
            }
        }


        /// <summary>
        /// Unregistering stops the manager from calling into a destroyed component.
        /// </summary>
        public override void onDestroy()
        {
            // 参照の参照を外しておく
            if(EnvActivateManager.Instance != null)
            {
                EnvActivateManager.Instance.removeControlIdList(this);
            }
        }

        public void requestActivate()
        {
            foreach (Folder target in TargetFolder)
            {
                GameManager.Instance.activateFolder(target);
            }
        }

        public void requestdeActivate()
        {
            foreach (Folder target in TargetFolder)
            {
                // Every captured folder is deactivated with true as GameManager's second argument,
                // like the receivers do.
                GameManager.Instance.deactivateFolder(target,true);
            }
        }
    }
}//namespace
