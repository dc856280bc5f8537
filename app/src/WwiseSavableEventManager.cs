/*
 * Keeps the game's Wwise event posting and scene start and end sounds in one singleton behaviour.
 * On awake it writes default volumes into WwiseManager, and on destroy it clears the headphone
 * event and resets the manager. The postEventFsm overloads all funnel into the full overload,
 * which builds a RequestInfo from loose sound-object parameters and posts it through postEvent.
 * startScene and endScene trigger a start or end id on containers tagged in the scene. They record
 * each scene's name hash in SceneParamList, so that the end trigger fires at most once per start.
 * The triggerSystem overloads send an id to containers tagged snd_system in the current scene.
 */
using System;
using System.Collections.Generic;

using via;
using via.attribute;
using via.wwise;

namespace app {
    /// <summary>
    /// 主にWwiseを使用したイベントのトリガーを管理し、
    /// 保存要素のある演出の処理を行うクラスです
    /// </summary>
    [MenuCategory("Behavior/System/")]
    public class WwiseSavableEventManager : SingletonBehavior<WwiseSavableEventManager>
    {
        /// <summary>
        /// Written into WwiseManager by doAwake, one constant per volume channel.
        /// </summary>
        public const UInt32 DefaultVolumeDialog = 10U;
        public const UInt32 DefaultVolumeMusic = 10U;
        public const UInt32 DefaultVolumeSE = 10U;
        public const UInt32 DefaultVolumeSystem = 10U;

#pragma warning disable 1591
        [Action]
        public void enableHeadphoneSurround()
        {
            // Forwards directly to the driver; no state is kept here.
            WwiseDriver.enableHeadphoneSurround();
        }

        [Action]
        public void disableHeadphoneSurround()
        {
            WwiseDriver.disableHeadphoneSurround();
        }
#pragma warning restore 1591

        protected override void doAwake()
        {
            // All four channels are set on awake, overwriting whatever values the manager held
            // before this singleton woke.
            WwiseManager.VolumeDialog = WwiseSavableEventManager.DefaultVolumeDialog;
            WwiseManager.VolumeMusic = WwiseSavableEventManager.DefaultVolumeMusic;
            WwiseManager.VolumeSE = WwiseSavableEventManager.DefaultVolumeSE;
            WwiseManager.VolumeSystem = WwiseSavableEventManager.DefaultVolumeSystem;
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void doOnDestroy()
        {
            // The headphone event is cleared before the manager is reset, and the base teardown
            // runs last.
            WwiseDriver.clearHeadphoneEvent();
            WwiseManager.reset();
            base.doOnDestroy();
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// WwiseEventManager.postEventFsmを呼ぶだけの処理
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="comp"></param>
        /// <param name="eventId"></param>
        /// <param name="volume"></param>
        /// <param name="attControl"></param>
        /// <param name="attRadius"></param>
        /// <param name="fadeInTime"></param>
        /// <param name="disableObsOcl"></param>
        /// <param name="updateObsOcl"></param>
        /// <param name="disableObsOclDistance"></param>
        /// <param name="auxSends"></param>
        /// <param name="save"></param>
        /// <param name="endOfEventCallbackSoundObject"></param>
        public void postEventFsm(GameObject gameObject, Component comp, string eventId, float volume,
            bool attControl, float attRadius, float fadeInTime,
            bool disableObsOcl, bool updateObsOcl, bool disableObsOclDistance, WwiseAuxSends auxSends,
            bool save, Action<RequestInfo> endOfEventCallbackSoundObject)
        {
            // This overload passes null for both the end-of-event callback and the detection
            // parameters.
            this.postEventFsm(gameObject, comp, eventId, volume, attControl, attRadius, fadeInTime, disableObsOcl, updateObsOcl, disableObsOclDistance, auxSends,
                null, save, null, endOfEventCallbackSoundObject);
        }


        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// WwiseEventManager.postEventFsmを呼ぶだけの処理
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="comp"></param>
        /// <param name="eventId"></param>
        /// <param name="volume"></param>
        /// <param name="attControl"></param>
        /// <param name="attRadius"></param>
        /// <param name="fadeInTime"></param>
        /// <param name="disableObsOcl"></param>
        /// <param name="updateObsOcl"></param>
        /// <param name="disableObsOclDistance"></param>
        /// <param name="auxSends"></param>
        /// <param name="endOfEventCallback"></param>
        /// <param name="save"></param>
        /// <param name="endOfEventCallbackSoundObject"></param>
        public void postEventFsm(GameObject gameObject, Component comp, string eventId, float volume,
            bool attControl, float attRadius, float fadeInTime,
            bool disableObsOcl, bool updateObsOcl, bool disableObsOclDistance, WwiseAuxSends auxSends,
            Action<RequestInfo> endOfEventCallback, bool save, Action<RequestInfo> endOfEventCallbackSoundObject)
        {
            // This overload passes null detection parameters.
            this.postEventFsm(gameObject, comp, eventId, volume, attControl, attRadius, fadeInTime, disableObsOcl, updateObsOcl, disableObsOclDistance, auxSends,
                endOfEventCallback, save, null, endOfEventCallbackSoundObject);
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// WwiseEventManager.postEventFsmを呼ぶだけの処理
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="comp"></param>
        /// <param name="eventId"></param>
        /// <param name="volume"></param>
        /// <param name="attControl"></param>
        /// <param name="attRadius"></param>
        /// <param name="fadeInTime"></param>
        /// <param name="disableObsOcl"></param>
        /// <param name="updateObsOcl"></param>
        /// <param name="disableObsOclDistance"></param>
        /// <param name="auxSends"></param>
        /// <param name="save"></param>
        /// <param name="detectionParam"></param>
        /// <param name="endOfEventCallbackSoundObject"></param>
        public void postEventFsm(GameObject gameObject, Component comp, string eventId, float volume,
            bool attControl, float attRadius, float fadeInTime,
            bool disableObsOcl, bool updateObsOcl, bool disableObsOclDistance, WwiseAuxSends auxSends,
            bool save, DetectionParam detectionParam, Action<RequestInfo> endOfEventCallbackSoundObject)
        {
            // This overload passes a null end-of-event callback.
            this.postEventFsm(gameObject, comp, eventId, volume, attControl, attRadius, fadeInTime, disableObsOcl, updateObsOcl, disableObsOclDistance, auxSends,
                null, save, detectionParam, endOfEventCallbackSoundObject);
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// WwiseEventManager.postEventFsmを呼ぶだけの処理
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="comp"></param>
        /// <param name="eventId"></param>
        /// <param name="volume"></param>
        /// <param name="attControl"></param>
        /// <param name="attRadius"></param>
        /// <param name="fadeInTime"></param>
        /// <param name="disableObsOcl"></param>
        /// <param name="updateObsOcl"></param>
        /// <param name="disableObsOclDistance"></param>
        /// <param name="auxSends"></param>
        /// <param name="save"></param>
        /// <param name="detectionParam"></param>
        /// <param name="endOfEventCallbackSoundObject"></param>
        public void postEventFsm(GameObject gameObject, Component comp, string eventId, float volume,
            bool attControl, float attRadius, float fadeInTime,
            bool disableObsOcl, bool updateObsOcl, bool disableObsOclDistance, WwiseAuxSends auxSends,
            Action<RequestInfo> endOfEventCallback, bool save, DetectionParam detectionParam, Action<RequestInfo> endOfEventCallbackSoundObject)
        {
            // An empty id posts nothing and calls no callback, so a caller waiting on
            // endOfEventCallback never hears back; eventId must not be null, because its Length is
            // read.
            if (eventId.Length == 0)
            {
                return;
            }

            // A new request is built on each call, so nothing carries over between posts.
            var reqInfo = new RequestInfo();

            // ログ出力用にコンポーネントを設定しておく
            reqInfo.setComponentPtr(comp);

            // イベント設定
            reqInfo.EventId = WwiseDriver.getIdFromString(eventId);

            // ボリューム設定
            reqInfo.Volume = volume;

            // アテニュエーションの調整
            if (attControl == true)
            {
                float defaultRad = WwiseManager.DefaultAttenuationRadius;
                // The scaling is relative to the manager's default radius: attRadius 20 with a
                // default of 10 gives 2.0. A zero default gives 1.0, which avoids a division by
                // zero, and when attControl is false the request keeps its own default.
                reqInfo.AttenuationScalingFactor = (defaultRad != 0.0f) ? (attRadius / defaultRad) : (1.0f);
            }

            // フェードイン設定
            if (fadeInTime > 0.0f)
            {
                // Only a positive time sets a linear fade; zero or negative times leave the
                // request's fade untouched.
                reqInfo.FadeType = FadeType.Linear;
                reqInfo.FadeDuration = fadeInTime;
            }

            // 障害物
            reqInfo.DisableObsOcl = disableObsOcl;
            reqInfo.UpdateObsOcl = updateObsOcl;
            reqInfo.DisableMaxObsOclDistance = disableObsOclDistance;

            // 終了処理をコールしておく
            if (eventId.StartsWith("Stop_") || eventId.StartsWith("Pause_") || eventId.StartsWith("Resume_"))
            {
                reqInfo.Triggered = true;
                if (endOfEventCallback != null)
                {
                    endOfEventCallback(reqInfo);
                }
            }

            reqInfo.LevelDesign = true;

            // 追跡設定
            reqInfo.Tracking = true;

            // センドレベル
            if (auxSends != null)
            {
                reqInfo.AuxSends = auxSends;
            }

            // イベント終了時のコールバック設定
            if ((endOfEventCallback != null) || (endOfEventCallbackSoundObject != null))
            {
                // ポストしたときにすでに終了している場合もあるので
                // コールバックがすでに呼ばれていたらそれ以上設定しない
                if (reqInfo.Triggered == false)
                {
                    // A single combined handler runs endOfEventCallback first and then the
                    // sound-object callback, skipping whichever is null.
                    reqInfo.EndOfEventCallback += (ri) =>
                        {
                            if (endOfEventCallback != null)
                            {
                                endOfEventCallback(ri);
                            }
                            if (endOfEventCallbackSoundObject != null)
                            {
                                endOfEventCallbackSoundObject(ri);
                            }
                        };
                }
            }

            if (detectionParam != null)
            {
                // The detection level is written only when parameters are supplied; otherwise
                // FreeArea0 keeps the request's default.
                reqInfo.FreeAreaInfo.FreeArea0 = (byte)detectionParam.DetectLevel;
            }

            // サウンドポスト
            this.postEvent(gameObject, reqInfo, null);
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// WwiseManager.postEventを呼ぶだけの処理
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="requestInfo"></param>
        /// <param name="jointName"></param>
        /// <returns></returns>
        public uint postEvent(GameObject gameObject, RequestInfo requestInfo, string jointName)
        {
            // Hash 0 stands for no joint: both a null name and an empty name leave it at 0.
            UInt32 hashJoint = 0;
            if (jointName != null && jointName.Length > 0)
            {
                hashJoint = str.makeHash(jointName);
            }
            // Returns whatever WwiseManager.postEvent returns for this request.
            return WwiseManager.postEvent(gameObject, requestInfo, hashJoint);
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// シーン開始用のパラメータを送信する処理
        /// </summary>
        /// <param name="scene"></param>
        public void startScene(Scene scene)
        {
            if (scene == null)
            {
                return;
            }

            // The start trigger fires on every call, even for a scene already marked started; the
            // record below only tracks the scene's state.
            this.processSceneStartEnd(scene, this.TriggerIdSceneStart);

            // Scenes are keyed by the hash of their name, so two scenes with the same name share
            // one record.
            UInt32 sceneHash = str.makeHash(scene.Name);
            bool found = false;
            for (int i = 0; i < this.SceneParamList.Count; ++i)
            {
                SceneParam sceneParam = this.SceneParamList[i];
                if (sceneParam.Scene == sceneHash)
                {
                    sceneParam.IsEnd = false;
                    // SceneParam is a struct, so the changed copy must be written back, or the
                    // list entry would stay unchanged.
                    this.SceneParamList[i] = sceneParam;
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                var sceneParam = new SceneParam(sceneHash, false);
                this.SceneParamList.Add(sceneParam);
            }
        }

        /// <summary>
        /// 他のユースケースとジャンルはひきつつ未整理
        /// シーン終了用のパラメータを送信する処理
        /// </summary>
        /// <param name="scene"></param>
        public void endScene(Scene scene)
        {
            if (scene == null)
            {
                return;
            }

            // 終了済みリスト
            UInt32 sceneHash = str.makeHash(scene.Name);
            // A scene already marked ended returns here, so a second endScene triggers nothing
            // until startScene clears the mark.
            for (int i = 0; i < this.SceneParamList.Count; ++i)
            {
                SceneParam sceneParam = this.SceneParamList[i];
                if((sceneParam.Scene == sceneHash) && (sceneParam.IsEnd == true))
                {
                    return;
                }
            }

            // The end trigger fires before the record is updated, and it fires even for a scene
            // that was never started.
            this.processSceneStartEnd(scene, this.TriggerIdSceneEnd);

            bool found = false;
            for (int i = 0; i < this.SceneParamList.Count; ++i)
            {
                SceneParam sceneParam = this.SceneParamList[i];
                if (sceneParam.Scene == sceneHash)
                {
                    sceneParam.IsEnd = true;
                    // The changed struct copy is written back, as in startScene.
                    this.SceneParamList[i] = sceneParam;
                    found = true;
                    break;
                }
            }
            if (found == false)
            {
                // Ending an unseen scene adds a record that is already marked ended.
                var sceneParam = new SceneParam(sceneHash, true);
                this.SceneParamList.Add(sceneParam);
            }
        }

        /// <summary>
        /// snd_systemタグのオブジェクトのシステム音をトリガーする
        /// </summary>
        /// <param name="id"></param>
        public void triggerSystem(string id)
        {
            // Hashed with str.makeHash, the same hash used for the scene trigger ids.
            this.triggerSystem(str.makeHash(id));
        }

        /// <summary>
        /// snd_systemタグのオブジェクトのシステム音をトリガーする
        /// </summary>
        /// <param name="id"></param>
        public void triggerSystem(UInt32 id)
        {
            // Only the current scene is searched, and tagged objects without a WwiseContainerApp
            // are skipped.
            GameObject[] system = SceneManager.CurrentScene.findGameObjectsWithTag("snd_system");
            for (int i = 0; i < system.Length; ++i)
            {
                WwiseContainerApp comp = system[i].getComponent<WwiseContainerApp>();
                if (comp)
                {
                    comp.trigger(id);
                }
            }
        }

        /// <summary>
        /// シーンに存在するシーン開始・終了時のシステム音を再生する
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="triggerId"></param>
        void processSceneStartEnd(Scene scene, UInt32 triggerId)
        {
            // A null result triggers nothing; objects that are not Valid are skipped in the loop.
            GameObject[] oArray = scene.findGameObjectsWithTag(this.TagSceneStartEnd);
            if (oArray == null)
            {
                return;
            }

            for (int i = 0; i < oArray.Length; ++i)
            {
                GameObject obj = oArray[i];

                if (obj.Valid == false)
                    continue;

                // This looks up WwiseContainer, whereas triggerSystem looks up WwiseContainerApp.
                WwiseContainer comp = obj.getComponent<WwiseContainer>();
                if (comp)
                {
                    comp.trigger(triggerId);
                }
            }
        }

        /// <summary>
        /// A value type holding a scene name hash and whether its end trigger has already fired.
        /// </summary>
        private struct SceneParam
        {
            public UInt32 Scene;
            public bool IsEnd;

            public SceneParam(UInt32 scene, bool isEnd)
            {
                Scene = scene;
                IsEnd = isEnd;
            }
        }

        string TagSceneStartEnd = "snd_scene_state";
        /// <summary>
        /// Trigger hashes are computed once, when the instance is constructed.
        /// </summary>
        UInt32 TriggerIdSceneStart = str.makeHash("DF_SCENE_START");
        UInt32 TriggerIdSceneEnd = str.makeHash("DF_SCENE_END");
        private List<SceneParam> SceneParamList = new List<SceneParam>();
        public WwiseSetStateParam HeadphoneOn = new WwiseSetStateParam();
        public WwiseSetStateParam HeadphoneOff = new WwiseSetStateParam();
    }
}
