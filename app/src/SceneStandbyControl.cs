/*
 * At start, puts every direct subfolder of this object's folder into standby.
 */
using via;

namespace app
{
    public class SceneStandbyControl : Behavior
    {
        public override void start()
        {
            foreach(var folder in GameObject.Folder.Folders)
            {
                folder.Standby = true;
            }
        }
    }
}
