/*
 * Spawns and tracks visual effects for one game object from data prefabs. On awake or start,
 * createProviders instantiates prefabs through the EffectManager singleton, fills StandardDataMap
 * by container id and adds the EPVStandard component that actually creates effects. Effects can be
 * requested directly, from an FSM, or from sequence trigger tracks, which lateUpdate reads
 * whenever a motion layer is still playing or has newly reached its end frame. FSM and sequence
 * effects are kept per EffectID, so they can be finished later and can notify registered handlers.
 * When motion is jacked, the jacking manager becomes the other's ExternalManager, and container
 * ids then resolve through its data.
 */
namespace app {
[via.attribute.MenuCategoryAttribute("Behavior/Effect/Manager")]
[via.attribute.UpdateOrderAttribute(0)]
public class ObjectEffectManager : app.EffectManagedBehavior {
    /// <summary>
    /// A single reusable track object. It is initialized before each getSequenceTracks fill and
    /// again after a sequence pass, so no ID or EndID from an earlier track carries over.
    /// </summary>
    private VFXTriggerTrack TriggerTrackObj = new VFXTriggerTrack();
    [via.attribute.DataMemberAttribute()]
    private via.Prefab DataContainer = new via.Prefab();
    private System.Collections.Generic.List<EPVExpertBase> ExpertProviders = new System.Collections.Generic.List<EPVExpertBase>();
    private via.motion.Motion Motion;
    private via.motion.MotionJackFsm MotionJack;
    private System.Object LockForJack = new System.Object();
    /// <summary>
    /// Maps container id to standard data. Duplicate ids are rejected in createProviders, and the
    /// map is bypassed while ExternalManager is set.
    /// </summary>
    private System.Collections.Generic.Dictionary<System.UInt32, EPVStandardData> StandardDataMap = new System.Collections.Generic.Dictionary<System.UInt32, EPVStandardData>();
    /// <summary>
    /// Name hashes of motion nodes whose tracks already fired during the current processSequence
    /// pass. A node with the same hash in a later layer is skipped; the list is cleared when the
    /// pass ends.
    /// </summary>
    private System.Collections.Generic.List<System.UInt32> IgnoreSequenceMotions = new System.Collections.Generic.List<System.UInt32>();
    /// <summary>
    /// Every instance made by instantiateData, kept so removePrefabInstances can hand each back to
    /// the EffectManager on destroy.
    /// </summary>
    private System.Collections.Generic.List<via.GameObject> PrefabInstances = new System.Collections.Generic.List<via.GameObject>();
    /// <summary>
    /// Per layer index, the frame at which that layer last reported end of motion, or -1 while it
    /// is still playing. The list grows lazily in lateUpdate.
    /// </summary>
    private System.Collections.Generic.List<System.Single> OldMotionEndFrames = new System.Collections.Generic.List<System.Single>();
    /// <summary>
    /// Effects from requestEffectInternal. lateUpdate prunes them once isFinished, and onDestroy
    /// notifies each that remains.
    /// </summary>
    private System.Collections.Generic.List<CreatedEffectContainer> CreatedEffects = new System.Collections.Generic.List<CreatedEffectContainer>();
    /// <summary>
    /// Effects from FSM or sequence requests, grouped by EffectID, so later finish calls can stop
    /// every instance made for that id.
    /// </summary>
    private System.Collections.Generic.Dictionary<EffectID, System.Collections.Generic.List<CreatedEffectContainer>> CreatedEffectFromFSM = new System.Collections.Generic.Dictionary<EffectID, System.Collections.Generic.List<CreatedEffectContainer>>();
    /// <summary>
    /// Scratch list of keys to drop, because the dictionary cannot be changed while lateUpdate
    /// enumerates it.
    /// </summary>
    private System.Collections.Generic.List<EffectID> RemoveList = new System.Collections.Generic.List<EffectID>();
    /// <summary>
    /// Multicast delegates per EffectID, invoked with the simple container of each effect created
    /// by an FSM or sequence request.
    /// </summary>
    private System.Collections.Generic.Dictionary<EffectID, System.Action<ISimpleEffectContainer>> HandlersOnCreateByFsmOrSequence = new System.Collections.Generic.Dictionary<EffectID, System.Action<ISimpleEffectContainer>>();
    /// <summary>
    /// Set on a manager that another manager's lateUpdate created on its jack target.
    /// createProviders then loads no data of its own and only ensures an EPVStandard exists.
    /// </summary>
    private System.Boolean IsCreatedFromExternal;
    /// <summary>
    /// When set, getStandardData resolves container ids through this manager instead of the local
    /// map. It is cleared once that manager is no longer Valid or updateJack finds no target.
    /// </summary>
    private ObjectEffectManager ExternalManager;
    private EPVDataContainer EPVDataContainerObj;
    private EPVStandard StandardProvider;
    /// <summary>
    /// True after this manager has jacked its target. While true, lateUpdate does not look the
    /// target up again; updateJack resets it.
    /// </summary>
    private System.Boolean IsJack;
    /// <summary>
    /// Only a game object with a MotionJackFsm can jack another manager.
    /// </summary>
    private System.Boolean isEnableJack {
        get {
            return (this.MotionJack != null);
        }
    }
    /// <summary>
    /// Tracked in CreatedEffects but not in CreatedEffectFromFSM, so it fires no create handlers
    /// and cannot be stopped by finishEffectFromFsm.
    /// </summary>
    public CreatedEffectContainer requestEffect(EffectID id) {
        return this.requestEffectInternal(id);
    }
    /// <summary>
    /// Returns null when there is no provider or the container id is unknown. The result is not
    /// added to CreatedEffects, so lateUpdate pruning and onDestroy do not see it.
    /// </summary>
    public CreatedEffectContainer requestEffect(EffectID id, via.vec3 pos, via.Quaternion rot, via.GameObject followTarget = null, System.String followJoint = null) {
        if (this.StandardProvider == null) {
            return null;
        }
        var data = this.getStandardDataElements(id);
        if (data == null) {
            return null;
        }
        return this.StandardProvider.requestEffect(data, pos, rot, followTarget, followJoint);
    }
    /// <summary>
    /// Delegates are combined, so adding the same handler twice makes it run twice per created
    /// effect.
    /// </summary>
    public void addHandlerForEffectCreatedByFsmOrSequence(EffectID id, System.Action<ISimpleEffectContainer> handler) {
        lock (this.HandlersOnCreateByFsmOrSequence) {
            System.Action<ISimpleEffectContainer> func = default(System.Action<ISimpleEffectContainer>);
            if (this.HandlersOnCreateByFsmOrSequence.TryGetValue(id, out func)) {
                func += handler;
                this.HandlersOnCreateByFsmOrSequence[id] = func;
            } else {
                this.HandlersOnCreateByFsmOrSequence[id] = handler;
            }
        }
    }
    /// <summary>
    /// Delegate subtraction removes one occurrence. When none is left, the key is dropped; an
    /// unknown id does nothing.
    /// </summary>
    public void removeHandlerForEffectCreatedByFsmOrSequence(EffectID id, System.Action<ISimpleEffectContainer> handler) {
        lock (this.HandlersOnCreateByFsmOrSequence) {
            System.Action<ISimpleEffectContainer> func = default(System.Action<ISimpleEffectContainer>);
            if (this.HandlersOnCreateByFsmOrSequence.TryGetValue(id, out func)) {
                func -= handler;
                if (func == null) {
                    this.HandlersOnCreateByFsmOrSequence.Remove(id);
                } else {
                    this.HandlersOnCreateByFsmOrSequence[id] = func;
                }
            }
        }
    }
    public CreatedEffectContainer requestEffectFromFsm(System.UInt32 containerID, System.UInt32 elementID) {
        return this.requestEffectFromFsmOrSequence(containerID, elementID);
    }
    /// <summary>
    /// Requests each element id separately, so each one gets its own FSM entry and handler call.
    /// Null results are skipped. Example: a container holding elements 1 and 2, where element 2
    /// yields null, returns a list with one effect. Null is returned only when there is no provider
    /// or the container is unknown.
    /// </summary>
    public System.Collections.Generic.List<CreatedEffectContainer> requestEffectFromFsm(System.UInt32 containerID) {
        if (this.StandardProvider == null) {
            return null;
        }
        var provider = this.getStandardData(containerID);
        if (provider == null) {
            return null;
        }
        var containers = new System.Collections.Generic.List<CreatedEffectContainer>();
        foreach (var elementID in provider.getElementIDList()) {
            var container = this.requestEffectFromFsm(containerID, elementID);
            if (container != null) {
                containers.Add(container);
            }
        }
        return containers;
    }
    /// <summary>
    /// Calls finishAll on each instance still emitting, then drops the entry in every case, so a
    /// repeat call for the same id does nothing until a new request. An unknown id does nothing.
    /// </summary>
    public void finishEffectFromFsm(System.UInt32 containerID, System.UInt32 elementID) {
        var id = new EffectID(containerID, elementID);
        lock (this.CreatedEffectFromFSM) {
            System.Collections.Generic.List<CreatedEffectContainer> containers = default(System.Collections.Generic.List<CreatedEffectContainer>);
            if (this.CreatedEffectFromFSM.TryGetValue(id, out containers)) {
                foreach (var container in containers) {
                    if (!container.isFinishedEmitting) {
                        container.finishAll();
                    }
                }
                this.CreatedEffectFromFSM.Remove(id);
            }
        }
    }
    /// <summary>
    /// Element ids come from getStandardData, so a jacked manager finishes by its jacker's element
    /// list.
    /// </summary>
    public void finishEffectFromFsm(System.UInt32 containerID) {
        var provider = this.getStandardData(containerID);
        if (provider == null) {
            return;
        }
        foreach (var elementID in provider.getElementIDList()) {
            this.finishEffectFromFsm(containerID, elementID);
        }
    }
    /// <summary>
    /// Motion and MotionJack must be cached before createProviders and before any lateUpdate jack
    /// logic reads them.
    /// </summary>
    public override void awake() {
        base.awake();
        this.Motion = this.GameObject.getComponent<via.motion.Motion>();
        this.MotionJack = this.GameObject.getComponent<via.motion.MotionJackFsm>();
        this.createProviders();
    }
    public override void start() {
        base.start();
        // EPVDataContainerObj stays null when awake found no valid container, and always on the
        // IsCreatedFromExternal path, so such managers rebuild here.
        if (this.EPVDataContainerObj == null) {
            this.createProviders();
        }
        // Registers the play and stop sound trigger names of every element of every loaded
        // standard data with WwiseManager.
        foreach (var provider in this.StandardDataMap.Values) {
            foreach (var data in provider) {
                via.wwise.WwiseManager.addTriggerIdName(data.soundPlayTrigger);
                via.wwise.WwiseManager.addTriggerIdName(data.soundStopTrigger);
            }
        }
    }
    /// <summary>
    /// Order per frame: refresh or release the external jack, find a manager jacking this one, jack
    /// this object's own target, run sequences if motion changed, then prune finished effects.
    /// </summary>
    public override void lateUpdate() {
        base.lateUpdate();
        // 解放
        if (this.ExternalManager != null) {
            // While the jacker is still valid, it checks whether its target still exists, and may
            // clear this manager's ExternalManager right here.
            if (this.ExternalManager.Valid) {
                this.ExternalManager.updateJack(this);
            } else {
                this.ExternalManager = null;
            }
        }
        // Runs also when the external manager was just released above. The first jacked layer with
        // a JackFrom object decides, and the loop stops whether or not that object has a manager.
        if (this.ExternalManager == null) {
            this.ExternalManager = null;
            // ジャック
            if (this.Motion != null) {
                foreach (var layer in this.Motion.Layer) {
                    if (layer != null && layer.Jacked) {
                        var fromGameObject = layer.JackFrom;
                        if (fromGameObject != null) {
                            var effectManager = fromGameObject.getComponent<ObjectEffectManager>();
                            if (effectManager == null) {
                                break;
                            }
                            // The source manager makes itself this manager's ExternalManager, but
                            // only if it has a MotionJackFsm.
                            effectManager.jack(this);
                            break;
                        }
                    }
                }
            }
        }
        if (this.isEnableJack) {
            // Jack OFF で Jack していなかったら OEM を付けて Jack する
            if (!this.IsJack) {
                // The direct target is preferred; the reference's target is used only when the
                // direct one is null and the reference is not empty.
                var go = this.MotionJack.TargetGameObject;
                if (go == null) {
                    var targetGameObjectRef = this.MotionJack.TargetGameObjectRef;
                    if (!targetGameObjectRef.IsEmpty) {
                        go = this.MotionJack.TargetGameObjectRef.Target;
                    }
                }
                if (go != null) {
                    var isProcessSequence = false;
                    var effectManager = go.getComponent<ObjectEffectManager>();
                    // A created manager is marked IsCreatedFromExternal before jack, so it hosts
                    // only an EPVStandard that plays effects from this manager's data.
                    if (effectManager == null) {
                        effectManager = go.createComponent<ObjectEffectManager>();
                        effectManager.IsCreatedFromExternal = true;
                        isProcessSequence = true;
                    }
                    this.jack(effectManager);
                    if (isProcessSequence) {
                        // lateUpdateの中で元からあるOEMに生成されたOEMで実行済みなので、ここで
                        effectManager.processSequence();
                    }
                }
            }
        }

        // 再生状況の確認
        if (this.Motion != null) {
            // Sequences run unless every non-null layer is at end of motion at the same frame as
            // last time. Example: layer 0 ended at frame 30 last frame and still reports 30, so
            // nothing runs. A playing layer stores -1 and forces a pass every frame. With no
            // layers, nothing runs.
            var allSame = true;
            var layers = this.Motion.Layer;
            for (var layerIndex = 0; layerIndex < layers.Count; layerIndex++) {
                // Pads the list with -1 so the index is valid for a layer seen for the first time.
                if (layerIndex >= this.OldMotionEndFrames.Count) {
                    this.OldMotionEndFrames.Add(-1.0f);
                }
                var layer = layers[layerIndex];
                if (layer != null) {
                    if (layer.StateEndOfMotion) {
                        // A changed end frame means the layer reached its end again at a new
                        // point, so one more pass runs there.
                        if (this.OldMotionEndFrames[layerIndex] != layer.Frame) {
                            this.OldMotionEndFrames[layerIndex] = layer.Frame;
                            allSame = false;
                        }
                    } else {
                        this.OldMotionEndFrames[layerIndex] = -1.0f;
                        allSame = false;
                    }
                }
            }
            if (!allSame) {
                this.processSequence();
            }
        }
        // 再生中のエフェクトの破棄チェック
        lock (this.CreatedEffectFromFSM) {
            // An entry is dropped only when every one of its instances has finished emitting. Keys
            // are collected first and removed after the enumeration.
            if (this.CreatedEffectFromFSM.Count > 0) {
                foreach (var item in this.CreatedEffectFromFSM) {
                    if (item.Value.TrueForAll(removeChecker)) {
                        this.RemoveList.Add(item.Key);
                    }
                }
                foreach (var id in this.RemoveList) {
                    this.CreatedEffectFromFSM.Remove(id);
                }
                this.RemoveList.Clear();
            }
        }
        // 再生中のエフェクトの破棄チェック
        lock (this.CreatedEffects) {
            // Iterates backwards so RemoveAt does not shift unvisited items.
            for (var index = this.CreatedEffects.Count - 1; index >= 0; index--) {
                if (this.CreatedEffects[index].isFinished) {
                    this.CreatedEffects.RemoveAt(index);
                }
            }
        }
    }
    /// <summary>
    /// FSM entries count as done on isFinishedEmitting, while CreatedEffects are pruned on
    /// isFinished.
    /// </summary>
    private static System.Boolean removeChecker(CreatedEffectContainer container) {
        return container.isFinishedEmitting;
    }
    /// <summary>
    /// The id resolves to one element or, for a container-only id, to all elements of the
    /// container. Non-null results are kept in CreatedEffects under its lock.
    /// </summary>
    private CreatedEffectContainer requestEffectInternal(EffectID id) {
        if (this.StandardProvider == null) {
            return null;
        }
        var data = this.getStandardDataElements(id);
        var effect = this.StandardProvider.requestEffect(data);
        if (effect != null) {
            lock (this.CreatedEffects) {
                this.CreatedEffects.Add(effect);
            }
        }
        return effect;
    }
    /// <summary>
    /// Repeated requests for the same id add to one list, so a later finish stops them all. The
    /// handler is read under the lock but invoked after the lock is released.
    /// </summary>
    private CreatedEffectContainer requestEffectFromFsmOrSequence(System.UInt32 containerID, System.UInt32 elementID) {
        var id = new EffectID(containerID, elementID);
        var effect = this.requestEffectInternal(id);
        if (effect != null) {
            lock (this.CreatedEffectFromFSM) {
                System.Collections.Generic.List<CreatedEffectContainer> list = null;
                if (!this.CreatedEffectFromFSM.TryGetValue(id, out list)) {
                    list = new System.Collections.Generic.List<CreatedEffectContainer>();
                    this.CreatedEffectFromFSM.Add(id, list); // 生成されたID情報を登録
                }
                list.Add(effect); // 生成されたエフェクトをリストに追加
            }

            System.Action<ISimpleEffectContainer> action = null;
            lock (this.HandlersOnCreateByFsmOrSequence) {
                this.HandlersOnCreateByFsmOrSequence.TryGetValue(id, out action);
            }
            if (action != null) {
                action(effect.getSimpleContainer());
            }
        }
        return effect;
    }
    /// <summary>
    /// For each active node with positive weight, it reads trigger tracks at the current time. A
    /// matched track may request an effect through ID, finish one through EndID, or both.
    /// </summary>
    private void processSequence() {
        if (this.Motion == null) {
            return;
        }
        foreach (var layer in this.Motion.Layer) {
            if (layer != null) {
                foreach (var node in layer.MotionNode) {
                    if (node != null && node.SequenceActive && !(node.Weight <= 0.0f) && !this.IgnoreSequenceMotions.Contains(node.NameHash)) {
                        var once = false;
                        for (System.UInt32 index = 0; index < node.SequenceTracksCount; ++index) {
                            // Reset before each fill so fields from the previous track cannot leak
                            // into this one.
                            this.TriggerTrackObj.initialize();
                            if (node.getSequenceTracks(index, this.TriggerTrackObj, via.motion.SequenceGetMode.CurrentMotion | via.motion.SequenceGetMode.CurrentTime)) {
                                // The hash is added on the first matching track only; the
                                // remaining tracks of this node still run.
                                if (!once) {
                                    this.IgnoreSequenceMotions.Add(node.NameHash);
                                }
                                once = true;
                                if (this.TriggerTrackObj.ID != null) {
                                    this.requestFromSequence(this.TriggerTrackObj);
                                }
                                if (this.TriggerTrackObj.EndID != null) {
                                    this.finishFromSequence(this.TriggerTrackObj);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Leaves the shared track and the per-pass ignore list empty for the next call.
        this.TriggerTrackObj.initialize();
        this.IgnoreSequenceMotions.Clear();
    }
    /// <summary>
    /// Every tracked effect is notified first. Prefab instances are returned only when the
    /// EffectManager singleton still exists.
    /// </summary>
    public override void onDestroy() {
        base.onDestroy();
        foreach (var effect in this.CreatedEffects) {
            effect.onDestroyForEffectSystem();
        }
        // ここから後はEffectManager消えてたら処理できないのです
        if (EffectSingleton<EffectManager>.Instance == null) {
            return;
        }
        this.removePrefabInstances();
    }
    private void removePrefabInstances() {
        foreach (var item in this.PrefabInstances) {
            if (item != null) {
                EffectSingleton<EffectManager>.Instance.removeDataInstance(item);
            }
        }
        this.PrefabInstances.Clear();
    }
    /// <summary>
    /// Resets the container, instance list and map before rebuilding, so the method can run again
    /// from start or reloadEPVS.
    /// </summary>
    private void createProviders() {
        this.EPVDataContainerObj = null;
        this.PrefabInstances.Clear();
        this.StandardDataMap.Clear();
        if (this.IsCreatedFromExternal) {
            this.createStandardProvider();
            return;
        }

        this.ExpertProviders.ForEach((expert) => expert.optimizeDataList());
        if (this.DataContainer == null) {
            return;
        }
        if (!this.DataContainer.Valid) {
            return;
        }
        var instance = this.instantiateData(this.DataContainer);
        this.EPVDataContainerObj = instance.getComponent<EPVDataContainer>();
        if (this.EPVDataContainerObj == null) {
            return;
        }

        // ExpertProviderを生成して、登録していく
        foreach (var item in this.EPVDataContainerObj.expertDataSettings) {
            // Each expert data prefab must yield an EPVDataBase naming a type derived from
            // EPVExpertBase; IsSubclassOf excludes the base itself. One component per type is
            // reused, so several entries of a type accumulate in one provider.
            var prefab = item.data;
            if (prefab == null) {
                continue;
            }
            if (!prefab.Valid) {
                continue;
            }
            var go = this.instantiateData(prefab);
            if (go == null) {
                continue;
            }
            var dataIf = go.getComponent<EPVDataBase>();
            if (dataIf == null) {
                continue;
            }
            var providerType = dataIf.providerType;
            if (providerType == null) {
                continue;
            }
            if (!providerType.IsSubclassOf(typeof(EPVExpertBase))) {
                continue;
            }
            var provider = this.GameObject.getComponent(providerType) as EPVExpertBase;
            if (provider == null) {
                // Only newly created providers get an owner and are recorded in ExpertProviders.
                provider = this.GameObject.createComponent(providerType) as EPVExpertBase;
                provider.owner = this.GameObject;
                this.ExpertProviders.Add(provider);
            }
            provider.addData(dataIf);
        }

        // StandardDataを登録
        var isValidProvider = false;
        // Each valid provider prefab must yield an EPVStandardData. The first entry for an id
        // wins, and later duplicates are logged and skipped; their instances stay in
        // PrefabInstances.
        foreach (var item in this.EPVDataContainerObj.providers) {
            if (item.data == null) {
                continue;
            }
            if (!item.data.Valid) {
                continue;
            }
            var data_go = this.instantiateData(item.data);
            var data = data_go.getComponent<EPVStandardData>();
            if (data == null) {
                via.debug.errorLine(this.GameObject, this.EPVDataContainerObj.GameObject.Name + "の EPVDataContainer の StandardData に EPVStandardData でないもの (" + data_go.Name + ") が含まれています");
                continue;
            }
            if (this.StandardDataMap.ContainsKey(item.id)) {
                via.debug.errorLine(this.GameObject.Name + " の持つEPVでIDが重複しています");
                continue;
            }
            this.StandardDataMap[item.id] = data;
            isValidProvider = true;
        }
        // With no usable standard data, no EPVStandard is added, and request methods return null
        // while StandardProvider is null.
        if (isValidProvider) {
            this.createStandardProvider();
        }
    }
    /// <summary>
    /// Reuses an existing EPVStandard on this game object rather than adding a second one.
    /// </summary>
    private void createStandardProvider() {
        this.StandardProvider = this.GameObject.getComponent<EPVStandard>();
        if (this.StandardProvider == null) {
            this.StandardProvider = this.GameObject.createComponent<EPVStandard>();
        }
    }
    /// <summary>
    /// Prefab からインスタンスを生成し、PrefabInstances リストに登録してから、生成したインスタンスを返す
    /// </summary>
    private via.GameObject instantiateData(via.Prefab prefab) {
        var instance = EffectSingleton<EffectManager>.Instance.createDataInstance(prefab);
        this.PrefabInstances.Add(instance);
        return instance;
    }
    /// <summary>
    /// Returns a single element, or null when the container is unknown.
    /// </summary>
    private EPVStandardData.Element getProviderData(System.UInt32 containerID, System.UInt32 elementID) {
        var pack = this.getStandardData(containerID);
        if (pack == null) {
            return null;
        }
        return pack.getElementFromID(elementID);
    }
    private System.Collections.Generic.IEnumerable<EPVStandardData.Element> getStandardDataElements(System.UInt32 containerID, System.UInt32 elementID) {
        var pack = this.getStandardData(containerID);
        if (pack == null) {
            return null;
        }
        return pack.getElements(elementID);
    }
    /// <summary>
    /// A container-only id expands to every element of the container.
    /// </summary>
    private System.Collections.Generic.IEnumerable<EPVStandardData.Element> getStandardDataElements(EffectID id) {
        var data = this.getStandardData(id.containerID);
        if (data == null) {
            return null;
        }
        if (id.isContainerIDOnly) {
            return data.getAllElements();
        } else {
            return data.getElements(id.elementID);
        }
    }
    /// <summary>
    /// A jacked manager reads its jacker's data. The lookup recurses if that manager has an
    /// external manager of its own.
    /// </summary>
    private EPVStandardData getStandardData(System.UInt32 containerID) {
        if (this.ExternalManager != null) {
            return this.ExternalManager.getStandardData(containerID);
        }
        if (!this.StandardDataMap.ContainsKey(containerID)) {
            return null;
        }
        return this.StandardDataMap[containerID];
    }
    /// <summary>
    /// Expected form is "container-element", optionally followed by ':' and text that is ignored.
    /// Example: "12-3:x" gives container 12, element 3. "12" fails for lacking a '-'. "-1-2" splits
    /// into "", "1", "2" and fails to parse the empty part.
    /// </summary>
    private void requestFromSequence(VFXTriggerTrack track) {
        if (System.String.IsNullOrWhiteSpace(track.ID)) {
            via.debug.errorLine("シーケンスからエフェクトを再生しようとしましたが、IDが入っていません");
            return;
        }
        // When the track names a game object, only a manager on an object with exactly that name
        // plays it; any other only logs info.
        if (!System.String.IsNullOrWhiteSpace(track.GameObjectName)) {
            if (this.GameObject.Name != track.GameObjectName) {
                via.debug.infoLine("VFXTriggerTrackで指定されたID'{2}'は再生しません。GameObjectName'{0}'が、このGameObjectの名前'{1}'と異なります。", track.GameObjectName, this.GameObject.Name, track.ID);
                return;
            }
        }
        var IDs = track.ID.Split(':');
        if (IDs.Length == 0) {
            via.debug.errorLine("シーケンスからエフェクトを再生しようとしましたが、IDが不正です: " + track.ID);
            return;
        }
        var container_element_id_str = IDs[0].Split('-');
        if (container_element_id_str.Length < 2) {
            via.debug.errorLine("シーケンスからエフェクトを再生しようとしましたが、IDが不正です: " + track.ID);
            return;
        }
        System.UInt32 container_id;
        System.UInt32 elementID;
        if (!System.UInt32.TryParse(container_element_id_str[0], out container_id)) {
            via.debug.errorLine("シーケンスからエフェクトを再生しようとしましたが、IDが不正です: " + track.ID);
            return;
        }
        if (!System.UInt32.TryParse(container_element_id_str[1], out elementID)) {
            via.debug.errorLine("シーケンスからエフェクトを再生しようとしましたが、IDが不正です: " + track.ID);
            return;
        }
        this.requestEffectFromFsmOrSequence(container_id, elementID);
    }
    /// <summary>
    /// EndID uses the same format as ID and then stops every instance recorded for that id, as
    /// finishEffectFromFsm does.
    /// </summary>
    private void finishFromSequence(VFXTriggerTrack track) {
        if (System.String.IsNullOrWhiteSpace(track.EndID)) {
            via.debug.errorLine("シーケンスからエフェクトを終了しようとしましたが、IDが入っていません");
            return;
        }
        if (!System.String.IsNullOrWhiteSpace(track.GameObjectName)) {
            if (this.GameObject.Name != track.GameObjectName) {
                via.debug.infoLine("VFXTriggerTrackで指定されたEndID'{2}'は終了しません。GameObjectName'{0}'が、このGameObjectの名前'{1}'と異なります。", track.GameObjectName, this.GameObject.Name, track.EndID);
                return;
            }
        }
        var IDs = track.EndID.Split(':');
        if (IDs.Length == 0) {
            via.debug.errorLine("シーケンスからエフェクトを終了しようとしましたが、IDが不正です: " + track.EndID);
            return;
        }
        var container_element_id_str = IDs[0].Split('-');
        if (container_element_id_str.Length < 2) {
            via.debug.errorLine("シーケンスからエフェクトを終了しようとしましたが、IDが不正です: " + track.EndID);
            return;
        }
        System.UInt32 container_id;
        System.UInt32 elementID;
        if (!System.UInt32.TryParse(container_element_id_str[0], out container_id)) {
            via.debug.errorLine("シーケンスからエフェクトを終了しようとしましたが、IDが不正です: " + track.EndID);
            return;
        }
        if (!System.UInt32.TryParse(container_element_id_str[1], out elementID)) {
            via.debug.errorLine("シーケンスからエフェクトを終了しようとしましたが、IDが不正です: " + track.EndID);
            return;
        }
        var id = new EffectID(container_id, elementID);
        lock (this.CreatedEffectFromFSM) {
            System.Collections.Generic.List<CreatedEffectContainer> containers = default(System.Collections.Generic.List<CreatedEffectContainer>);
            if (this.CreatedEffectFromFSM.TryGetValue(id, out containers)) {
                foreach (var container in containers) {
                    if (!container.isFinishedEmitting) {
                        container.finishAll();
                    }
                }
                this.CreatedEffectFromFSM.Remove(id);
            }
        }
    }
    /// <summary>
    /// Does nothing without a MotionJackFsm. Otherwise it enables the target manager, points it at
    /// this one and ensures it has an EPVStandard to play this manager's data.
    /// </summary>
    private void jack(ObjectEffectManager oem) {
        if (!this.isEnableJack) {
            return;
        }
        lock (this.LockForJack) {
            oem.Enabled = true;
            oem.ExternalManager = this;
            this.IsJack = true;
            oem.createStandardProvider();
        }
    }
    /// <summary>
    /// Called by the jacked manager each lateUpdate. If this object is not updating or has no jack
    /// target, IsJack is reset so the next lateUpdate jacks again, and the jacked manager drops its
    /// ExternalManager.
    /// </summary>
    private void updateJack(ObjectEffectManager oem) {
        // JackONのときのみ、JackSwitchを見る
        via.GameObject go = null;
        if (this.GameObject.Update) {
            go = this.MotionJack.TargetGameObject;
            if (go == null) {
                var targetGameObjectRef = this.MotionJack.TargetGameObjectRef;
                if (!targetGameObjectRef.IsEmpty) {
                    go = this.MotionJack.TargetGameObjectRef.Target;
                }
            }
        }
        if (go == null) {
            this.IsJack = false;
            oem.ExternalManager = null;
        }
    }
    /// <summary>
    /// Calls exist only when APP_DEBUG is defined. Rebuilds when the EffectManager asks for a
    /// reload, or when the instance list is non-empty and its first entry has become null.
    /// </summary>
    [System.Diagnostics.ConditionalAttribute("APP_DEBUG")]
    private void reloadEPVS() {
        if (!EffectSingleton<EffectManager>.Instance.isNeedReloadForOEM) {
            if (this.PrefabInstances.Count == 0) {
                return;
            }
            if (this.PrefabInstances[0] != null) {
                return;
            }
        }
        this.createProviders();
    }
}
}
