using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using via.timeline;
using via.wwise;

namespace app
{
    /// <summary>
    /// Moves one sound emitter per trigger setting from its start to its end position as the
    /// watched mesh's Mold_Rate material value changes, starting once the watched timeline plays.
    /// </summary>
    public class MoldSoundController : DoomsBehavior
    {
        /// <summary>
        /// モールド進行度を監視するMeshを持つGameObject
        /// </summary>
        [DataMember]
        private GameObjectRef MonitoredMeshObj = new GameObjectRef();

        /// <summary>
        /// 再生/停止を監視するTimelineを持つGameObject
        /// </summary>
        [DataMember]
        private GameObjectRef MonitoredTimelineObj = new GameObjectRef();

        /// <summary>
        /// モールド進行度を監視するMesh
        /// </summary>
        private Mesh MonitoredMesh = null;

        /// <summary>
        /// 再生/停止を監視するTimeline
        /// </summary>
        private Timeline MonitoredTimeline = null;

        /// <summary>
        /// 現在の監視方法
        /// </summary>
        private Routine CurrentRoutine = Routine.Wait;

        /// <summary>
        /// トリガー設定のリスト
        /// </summary>
        [DataMember]
        private List<TriggerSetting> TriggerSettings = new List<TriggerSetting>();

        /// <summary>
        /// 音発生位置オブジェクトへの参照リスト
        /// </summary>
        private List<GameObject> SoundPositions = new List<GameObject>();

        /// <summary>
        /// 監視するmaterialの変数の名前
        /// </summary>
        private static readonly string MoldRateName = "Mold_Rate";

        /// <summary>
        /// モールドの進行状態を監視するモード
        /// </summary>
        private enum Routine
        {
            /// <summary>
            /// Waits for the timeline to play, then creates the emitters and fires their sound
            /// triggers once.
            /// </summary>
            Wait, // TimelineGameObjectの再生待機
            /// <summary>
            /// Each frame, places the emitters between start and end by the current mold rate.
            /// </summary>
            Update, // モールドの進行度の監視
            /// <summary>
            /// Nothing switches to this state, so the update switch has no case for it.
            /// </summary>
            End,
        }

        /// <summary>
        /// トリガーのパラメータを設定するためのクラス 
        /// </summary>
        private class TriggerSetting
        {
            /// <summary>
            /// トリガーする音の名前
            /// </summary>
            public string TriggerName = null;
            /// <summary>
            /// 音発生オブジェクトの開始位置
            /// </summary>
            [ManipulatorInspectBtn]
            public vec3 StartPos = vec3.Zero;
            /// <summary>
            /// 音発生オブジェクトの終了位置
            /// </summary>
            [ManipulatorInspectBtn]
            public vec3 EndPos = vec3.Zero;
        }

        /// <summary>
        /// 毎フレーム呼ばれる更新
        /// </summary>
        public override void update()
        {
            base.update();

            // 監視対象の更新
            updateObjects();

            // Nothing runs until both references resolve, so an unset mesh or timeline keeps the
            // routine in Wait.
            if (MonitoredTimeline == null) return;
            if (MonitoredMesh == null) return;

            switch (CurrentRoutine)
            {
                case Routine.Wait:
                    // Timelineが再生されたら次へ
                    if (MonitoredTimeline.PlayState != PlayState.Play) break;

                    // snd_scene_state のタグがついたオブジェクトを検索
                    var appSndSceneManagers = SceneManager.CurrentScene.findGameObjectsWithTag("snd_scene_state");
                    // Only the first object tagged snd_scene_state is used.
                    if (appSndSceneManagers.Length == 0) break;

                    // 指定のタグがついたオブジェクトをWwiseContainerAppで検索
                    var wwiseSceneContainer = appSndSceneManagers[0].getComponent<WwiseContainerApp>();
                    if (wwiseSceneContainer == null) break;

                    // トリガー設定分ループ
                    for (int i = 0; i < TriggerSettings.Count; i++)
                    {
                        TriggerSetting setting = TriggerSettings[i];
                        // 音発生オブジェクトを生成
                        GameObject soundPosObj = GameObject.create("Mold_SoundPos", GameObject.Folder);
                        // The emitter starts at StartPos so the sound is heard there before the
                        // first Update frame moves it.
                        soundPosObj.Transform.Position = setting.StartPos;
                        SoundPositions.Add(soundPosObj);

                        // A blank trigger name still gets an emitter, so SoundPositions stays
                        // aligned with TriggerSettings, but nothing is triggered for it.
                        if (String.IsNullOrWhiteSpace(setting.TriggerName)) continue;

                        // Wwiseオブジェクトを指定位置に配置してTrigger
                        wwiseSceneContainer.trigger(setting.TriggerName, soundPosObj);
                    }
                    // Set only after the emitters exist, so a missing manager or container is
                    // retried on later frames.
                    CurrentRoutine = Routine.Update;
                    break;
                // Indexes SoundPositions with the TriggerSettings index, so both lists must be the
                // same length and in the same order.
                case Routine.Update:
                    // モールド進行度を求める
                    float moldRate = getMoldRate();

                    // モールド進行度に従って音発生オブジェクトを移動
                    for (int i = 0; i < TriggerSettings.Count; i++)
                    {
                        TriggerSetting setting = TriggerSettings[i];
                        // 始点と終点の間で補間して進行度に合った現在位置を取得
                        vec3 currentPosition = vector.lerp(setting.StartPos, setting.EndPos, moldRate);
                        // With StartPos (0,0,0), EndPos (10,0,0) and a mold rate of 0.3, the
                        // emitter sits at (3,0,0); the rate is not clamped, so values outside 0..1
                        // put the emitter outside the segment.
                        SoundPositions[i].Transform.Position = currentPosition;
                    }
                    break;
            }
        }

        /// <summary>
        /// オブジェクト参照の更新
        /// </summary>
        private void updateObjects()
        {
            if (MonitoredMeshObj.IsEmpty) return;
            if (MonitoredTimelineObj.IsEmpty) return;

            // Component's == null is also true for an invalid reference, so with Valid this
            // fetches the reference again every frame, whether it is null, invalid or valid.
            if (MonitoredMesh == null || MonitoredMesh.Valid)
            {
                // Meshコンポーネントの参照を更新
                GameObject meshObj = MonitoredMeshObj.Target;
                if (meshObj != null)
                {
                    MonitoredMesh = meshObj.getComponent<Mesh>();
                }
                else
                {
                    MonitoredMesh = null;
                }
            }

            if (MonitoredTimeline == null || MonitoredTimeline.Valid)
            {
                // Timelineコンポーネントの参照を更新
                GameObject timelineObj = MonitoredTimelineObj.Target;
                if (timelineObj != null)
                {
                    MonitoredTimeline = timelineObj.getComponent<Timeline>();
                }
                else
                {
                    MonitoredTimeline = null;
                }
            }
        }

        /// <summary>
        /// モールド進行度を Mold_Rate の数値から取ってくるように変更
        /// </summary>
        private float getMoldRate()
        {
            // With no mesh, or no material variable named Mold_Rate, the rate is 0 and the
            // emitters stay at their start positions.
            if (MonitoredMesh == null) return 0.0f;

            foreach (var material in MonitoredMesh.Materials)
            {
                // The first material variable with this name wins.
                if (material.VariableName == MoldRateName)
                {
                    return material.ValueF;
                }
            }

            return 0.0f;
        }
    }
}
