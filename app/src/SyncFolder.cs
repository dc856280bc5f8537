/*
 * Mirrors the DrawSelf and UpdateSelf flags of a referenced GameObject onto a scene folder. awake
 * builds the folder path and disables the component when the folder or the SyncObject reference is
 * missing. update copies each flag only when it differs. setFolderActivate activates or
 * deactivates the folder and turns this component on or off to match.
 */
using via;
using via.attribute;
using via.hid;
namespace app
{
    public class SyncFolder : via.Behavior
    {
        public string TargetName;
        public GameObjectRef SyncObject;

        Folder TargetFolder;
        public override void awake()
        {
            // 自分が配置されているフォルダ配下のSceneFolderと同期を取る
            string searchFolderPath = GameObject.Folder.Path + "/";
            if (TargetName.Length > 0)
            {
                searchFolderPath += TargetName;
            }
            else
            {
                searchFolderPath += GameObject.Name;
            }

            TargetFolder = SceneManager.CurrentScene.findFolder(searchFolderPath);
            if(TargetFolder == null || SyncObject.IsEmpty)
            {
                Enabled = false;
            }
        }
        public override void update()
        {
            // Copying stops while the target is gone or the folder is no longer valid.
            if(SyncObject.Target != null && TargetFolder.Valid)
            {
                if(TargetFolder.DrawSelf != SyncObject.Target.DrawSelf)
                {
                    TargetFolder.DrawSelf = SyncObject.Target.DrawSelf;
                }
                if(TargetFolder.UpdateSelf != SyncObject.Target.UpdateSelf)
                {
                    TargetFolder.UpdateSelf = SyncObject.Target.UpdateSelf;
                }
            }
        }
        //fsm作成用
        public void setFolderActivate(bool active) {
            // Nothing happens unless the folder was found and is a scene folder.
            if(TargetFolder == null || TargetFolder.SceneFolder == false) {
                return;
            }
            if (active) {
                TargetFolder.activate();
                Enabled = true;
            }
            else {
                TargetFolder.deactivate();
                Enabled = false;
            }
        }
    }
}
