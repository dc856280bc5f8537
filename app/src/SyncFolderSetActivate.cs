/*
 * An FSM action that, on start, passes IsActivate to setFolderActivate on the SyncFolder of the
 * referenced GameObject. It ends at once, even when the reference or the component is missing.
 */
using System;
using via;
using via.attribute;
using via.hid;
using via.fsm;

namespace app
{
    public class SyncFolderSetActivate : via.fsm.Action
    {
        [DescriptionAttribute("SyncFolderがアタッチされているGameObject")]
        public GameObjectRef Sync;
        [DescriptionAttribute("ターゲットされているSceneFolderにたいするActiveの設定")]
        public bool IsActivate;

        public override void start(ActionArg arg)
        {
            if(Sync.IsEmpty == false && Sync.Target != null) {
                var comp = Sync.Target.getComponent< SyncFolder >();
                if(comp != null) {
                    comp.setFolderActivate(IsActivate);
                }
            }
            arg.notifyActionEnd();
        }
    }
}
