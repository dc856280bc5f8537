/*
 * At start, activates scene folders: each non-blank path in FolderPathList is looked up in the
 * main scene, and a folder that is found is activated. Blank or unknown paths are skipped.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.hid;

namespace app
{
    public class StartupSceneForDevelop : via.Behavior
    {
        [DescriptionAttribute("ロードするシーンフォルダーパス(/で区切ってフルパスを指定)")]
        public System.Collections.Generic.List<string> FolderPathList = new System.Collections.Generic.List<string>();
        public override void start()
        {
            //指定したフォルダを探して、そのフォルダを有効化する
            foreach(var searchPath in FolderPathList) {
                if(string.IsNullOrWhiteSpace(searchPath) == false) {
                    var foundFolder = SceneManager.MainScene.findFolder(searchPath);
                    if (foundFolder != null) {
                        foundFolder.activate();
                    }
                }
            }
        }
    }
}
