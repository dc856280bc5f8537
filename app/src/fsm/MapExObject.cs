/*
 * When the action starts, records ContType under MapExObjectId in MapManager's
 * MapExObjectDataList, then ends the action.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using via.motion;

namespace app.fsm
{
    [DisplayName("appFsm.MapExObject")]
    public class MapExObject : via.fsm.Action
    {
        public enum ControlTypes
        {
            Default,
            Mode1,
            Mode2,
        };
        public ControlTypes ContType = 0;

        public override void start(ActionArg arg)
        {
            _addSaveData();
            arg.notifyActionEnd();
        }

        private void _addSaveData()
        {
            // An empty ID only writes a trace and stores nothing; any other ID has its entry
            // assigned through the list's indexer.
            if (MapExObjectId == "")
            {
                debug.traceLine("MapExObject.MapExOnjectIdが指定されていないためFSMは動作しませんでした");
                return;
            }
            MapManager.Instance.MapExObjectDataList[MapExObjectId] = ContType;
        }
        public String MapExObjectId = "";
    }
}
