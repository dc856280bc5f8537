/*
 * Spawns timeline prefabs and controls their playback. doAwake instantiates each valid Param
 * prefab at this object's position, parents it here, and keeps a Work entry with its Timeline and
 * debug inputs; an instance without a Timeline is destroyed. Callers kick, stop or pause timelines
 * by GameObject name or by index into Works, and checkEndByIndex reports whether one has reached
 * Stop. update drops entries whose Timeline is null and, with IsEnableDebug set, kicks a timeline
 * when its debug key or pad button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.timeline;
using via.hid;

namespace app
{
    public class TimeLineContainer : DoomsBehavior
    {
        [via.attribute.DataMember]
        bool IsEnableDebug = false;
        [via.attribute.DataMember]
        List<Param> Params = new();
        List<Work> Works = new();
        List<Timeline> TimeLines = new();
        /// <summary>
        /// Binds every stored timeline to target, skipping null entries.
        /// </summary>
        public void requestBindAll(GameObject target) {
            foreach(var work in Works) {
                if(work != null) {
                    work.TimeLine.bind(target);
                }
            }
        }
        public void requestKick(string name) {
            // Find returns the first timeline whose GameObject has this name; with no match the
            // call does nothing.
            Work target = Works.Find(w => w.TimeLine.GameObject.Name == name);
            if(target != null) {
                target.TimeLine.PlayState = PlayState.KickPlay;
            }
        }
        public void requestKickByIndex(int index ) {
            // Indices follow the order of Params minus skipped prefabs. For example, with three
            // prefabs where the second has no Timeline, index 1 is the third one's timeline.
            if(0 <= index && index < Works.Count) {
                Works[index].TimeLine.PlayState = PlayState.KickPlay;
            }
            else
            {
                via.debug.warningLine("タイムラインの存在しないインデックスが指定されました。Index=" + index);
            }
        }

        public void requestStop(string name) {
            Work target = Works.Find(w => w.TimeLine.GameObject.Name == name);
            if (target != null) {
                target.TimeLine.PlayState = PlayState.KickStop;
            }
        }
        public void requestStopByIndex(int index) {
            if (0 <= index && index < Works.Count) {
                Works[index].TimeLine.PlayState = PlayState.KickStop;
            }
            else {
                via.debug.warningLine("タイムラインの存在しないインデックスが指定されました。Index=" + index);
            }
        }

        public void requestPause(string name) {
            Work target = Works.Find(w => w.TimeLine.GameObject.Name == name);
            if (target != null) {
                target.TimeLine.PlayState = PlayState.KickPause;
            }
        }

        //タイムラインが終了していたらTRUEを返すAPI
        public bool checkEndByIndex(int index) {
            // An out-of-range index logs a warning and counts as ended, so a caller polling for
            // the end stops waiting.
            if (0 <= index && index < Works.Count) {
                return Works[index].TimeLine.PlayState == PlayState.Stop;
            }
            else {
                via.debug.warningLine("タイムラインの存在しないインデックスが指定されました。Index=" + index);
                return true;
            }
        }
        protected override void doAwake() {
            base.doAwake();
            //プレハブの生成を行います
            foreach (var paramData in Params) {
                if (paramData.TimeLinePrefab.Valid) {
                    // Invalid prefabs are skipped and add no Work entry.
                    var instanceObject = paramData.TimeLinePrefab.instantiate(GameObject.Transform.Position);

                    if (instanceObject != null) {
                        //fsmを親に設定して終了する
                        Util.connectParent(GameObject, instanceObject);

                        //タイムラインを引き出します
                        var target = instanceObject.getComponent<via.timeline.Timeline>();
                        if (target != null) {
                            //ターゲットの作成
                            var work = new Work();
                            work.DebugButton = paramData.DebugButton;
                            work.DebugKey = paramData.DebugKey;
                            work.TimeLine = target;
                            Works.Add(work);
                        }
                        else {
                            // Instances without a Timeline are destroyed instead of kept.
                            GameObject.destroy(instanceObject);
                        }
                    }
                }
            }
        }

        protected override void doStart() {
            base.doStart();
        }
        public override void update() {
            // Removing entries shifts the later indices down, which changes what the index-based
            // calls address.
            Works.RemoveAll(w => w.TimeLine == null);
            if (IsEnableDebug) {
                foreach (var fsm in Works) {
                    if (MergeDevice.getKeyDown(fsm.DebugKey) || MergeDevice.getButtonDown(fsm.DebugButton)) {
                        requestKick(fsm);
                    }
                }
            }
        }

        /// <summary>
        /// Kicks one entry directly and logs its GameObject as a warning.
        /// </summary>
        void requestKick(Work work) {
            work.TimeLine.PlayState = PlayState.KickPlay;
            via.debug.warningLine("Kick " + work.TimeLine.GameObject);
        }

        public class Param {
            public KeyboardKey DebugKey;
            public GamePadButton DebugButton;
            public Prefab TimeLinePrefab = new Prefab();
        }
        public class Work {
            public KeyboardKey DebugKey;
            public GamePadButton DebugButton;
            public Timeline TimeLine;
        }

    }
}
