/*
 * Creates, tracks and retires visual effects, and keeps shared data instances of prefabs.
 * createEffectAutoDestroy builds effect objects through EffectFactory, parents and places them,
 * starts playback and fires a sound trigger on the creator's WwiseContainer. It then wraps the
 * result in a CreatedEffectContainer held by a ContainerManager, and doUpdate drops each manager
 * once its container has finished and a delay has passed. createDataInstance and
 * removeDataInstance share one instance per prefab with a reference count. reloadEPVS moves that
 * map aside so doLateUpdate can destroy the old instances.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app;
using via.effect;
using via.wwise;
using via.render;



namespace app
{
    /// <summary>
    /// エフェクトの生成を行うクラス
    /// </summary>
    [UpdateOrderAttribute(0)]
    public class EffectManager : EffectSingleton<EffectManager>
    {

        /// <summary>
        /// エフェクト出してんじゃねぇ。という時に true。
        /// </summary>
        [VolatileDataMember]
        public bool IsDisableAllEffect = false;

        /// <summary>
        /// エフェクトを記録しないでほしいという時に true 。
        /// </summary>
        [VolatileDataMember]
        public bool IsDisableRecord = false;

        /// <summary>
        /// 開発用：血塗りスタンプ描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawBloodStamp = false;

        /// <summary>
        /// 開発用：血塗りデカール描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawBloodDecal = false;
        
        /// <summary>
        /// 開発用：爪痕スタンプ描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawScarStamp = false;

        /// <summary>
        /// 開発用：爪痕デカール描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawScarDecal = false;

        /// <summary>
        /// 開発用：水スタンプ描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawWaterStamp = false;

        /// <summary>
        /// 開発用：水デカール描画ON
        /// </summary>
        [VolatileDataMember]
        public bool IsDevelopDrawWaterDecal = false;

        /// <summary>
        /// エフェクトを呼び出します。
        /// 呼び出したエフェクトは自動で破棄されます。
        /// </summary>
        /// <param name="creator">エフェクトを作った人。音の再生のために必要です。</param>
        /// <param name="effectData">再生するエフェクトの ProviderData</param>
        /// <param name="pos">エフェクトを置く座標</param>
        /// <param name="rotation">エフェクトの回転</param>
        /// <param name="followTarget">エフェクトをコイツに紐付けする。</param>
        /// <param name="followJoint">エフェクトを紐付けるジョイント名。 followTarget を指定しない時はなくても良い。</param>
        public CreatedEffectContainer createEffectAutoDestroy(GameObject creator ,ProviderData effectData, vec3 pos, Quaternion rotation, GameObject followTarget = null, string followJoint = null, params ExternParameter[] externParams)
        {
            // Returns null rather than an empty container when effects are globally disabled or no
            // data is given, so callers must check for null.
            if (isDisableAllEffect)
            {
                return null;
            }

            if (effectData == null)
            {
                return null;
            }

            // Parenting, position, extern parameters and playback are all handled inside
            // createEffectInternal.
            GameObject[] result = createEffectInternal(creator, effectData, pos, rotation, followTarget, followJoint, externParams);

            if (result.Length > 0)
            {
                // The sound is attached to the first created object only, and only when the
                // creator carries a WwiseContainer.
                var soundTrigger = effectData as IHasEffectSoundTrigger;
                if (soundTrigger != null)
                {
                    WwiseContainer wwiseWeaponContainer = null;
                    if (creator != null)
                    {
                        wwiseWeaponContainer = creator.getComponent<WwiseContainer>();
                    }
                    if (wwiseWeaponContainer != null)
                    {
                        wwiseWeaponContainer.trigger(soundTrigger.soundPlayTrigger, result[0]);
                    }
                }

                EffectParentChecker parentChecker = null;
                if (followTarget != null)
                {
                    // A checker is made only for effects that follow a target.
                    parentChecker = createParentChecker(effectData, result, followTarget);
                }

                CreatedEffectContainer container = new CreatedEffectContainer(creator, effectData, result, parentChecker);

                // doUpdate also walks this list, so additions are made under the same lock.
                lock(ContainerManagers)
                {
                    ContainerManagers.Add(new ContainerManager(container));
                }

                return container;
            }

            // creator may be null here, so its name is read only when present.
            debug.errorLine(this.GameObject, (creator != null ? creator.Name : "") + " が作ろうとしたエフェクトの生成に失敗しました。 プロバイダの Resource 欄が空でないか、呼び出そうとしているエフェクトがおかしくないかを確認してください");
            // Failure yields a container with no data or objects instead of null, unlike the
            // disabled case.
            return new CreatedEffectContainer(creator, null, null);
        }

        public CreatedEffectContainer createEffectAutoDestroy(GameObject creator, IEnumerable<RequestInfo> enumRequestHandler)
        {
            if(isDisableAllEffect)
            {
                return null;
            }

            if(enumRequestHandler == null)
            {
                return null;
            }

            // Holds one entry per distinct ProviderData; several requests can feed the same entry.
            var effectInfoMap = new Dictionary<ProviderData, GameObject[]>();
            var parentCheckerList = new List<EffectParentChecker>();
            

            foreach (var reqInfo in enumRequestHandler)
            {
                var result = createEffectInternal(creator, reqInfo);

                if (result.Length > 0)
                {
                    var soundTrigger = reqInfo.Data as IHasEffectSoundTrigger;
                    if (soundTrigger != null)
                    {
                        WwiseContainer wwiseWeaponContainer = null;
                        if (creator != null)
                        {
                            wwiseWeaponContainer = creator.getComponent<WwiseContainer>();
                        }
                        if (wwiseWeaponContainer != null)
                        {
                            wwiseWeaponContainer.trigger(soundTrigger.soundPlayTrigger, result[0]);
                        }
                    }

                    // Requests sharing the same ProviderData have their objects merged into one entry.
                    GameObject[] existing;
                    // For example, two requests with the same data producing 2 and 3 objects leave
                    // a single 5-element array, with the first request's objects first.
                    if (effectInfoMap.TryGetValue(reqInfo.Data, out existing))
                    {
                        var merged = new GameObject[existing.Length + result.Length];
                        existing.CopyTo(merged, 0);
                        result.CopyTo(merged, existing.Length);
                        effectInfoMap[reqInfo.Data] = merged;
                    }
                    else
                    {
                        effectInfoMap.Add(reqInfo.Data, result);
                    }

                    EffectParentChecker parentChecker = null;
                    if (reqInfo.FollowTarget != null)
                    {
                        parentChecker = createParentChecker(reqInfo.Data, result, reqInfo.FollowTarget);
                    }

                    // Only requests with a follow target add a checker to the list.
                    if (parentChecker != null)
                    {
                        parentCheckerList.Add(parentChecker);
                    }
                }
                else
                {
                    // A failed request is logged and skipped, and the remaining requests are still
                    // processed.
                    debug.errorLine(this.GameObject, (creator != null ? creator.Name : "") + " が作ろうとしたエフェクトの生成に失敗しました。 プロバイダの Resource 欄が空でないか、呼び出そうとしているエフェクトがおかしくないかを確認してください");
                }
            }


            // A container is registered only if at least one request produced objects; otherwise
            // an empty one is returned.
            if (effectInfoMap.Count > 0)
            {
                var container = new CreatedEffectContainer(creator, effectInfoMap, parentCheckerList);

                lock (ContainerManagers)
                {
                    ContainerManagers.Add(new ContainerManager(container));
                }

                return container;
            }

            return new CreatedEffectContainer(creator, null, null);
        }

        /// <summary>
        /// Holds one reusable RequestInfo per thread slot, filled in doAwake. Indexing by
        /// CurrentThreadId requires that id to be below MaxThreadId.
        /// </summary>
        readonly RequestInfo[] ReqInfo = new RequestInfo[Thread.MaxThreadId];
        public  RequestInfo getRequestInfo()
        {
            // Calling again on the same thread returns the same object wiped by clear, so a caller
            // must finish with it before asking again.
            var result = ReqInfo[Thread.CurrentThreadId];
            result.clear();
            return result;
        }

        public bool isDisableAllEffect
        {
            get
            {
                return this.IsDisableAllEffect;
            }
        }

        public bool isDisableRecord
        {
            get
            {
                // Disabling all effects also disables recording.
                return this.isDisableAllEffect || this.IsDisableRecord;
            }
        }



        /// <summary>
        /// Live auto-destroy containers, guarded by locking the list itself.
        /// </summary>
        List<ContainerManager> ContainerManagers = new List<ContainerManager>();
        /// <summary>
        /// Shared data instances keyed by prefab, each with a reference count.
        /// </summary>
        Dictionary<Prefab, DataInstanceInfo> DataInstanceMap = new Dictionary<Prefab, DataInstanceInfo>();
        /// <summary>
        /// Instances moved aside by swapInstanceMap, waiting for doLateUpdate to destroy them.
        /// </summary>
        Dictionary<Prefab, DataInstanceInfo> OldDataInstanceMap = new Dictionary<Prefab, DataInstanceInfo>();

        private GameObject EPVDataRoot;
        private GameObject RootOfNoParentEffects;

        private EffectParentCheckerHelper ParentCheckerHelper;

        protected override void doAwake()
        {
            base.doAwake();
            // Filled here so that getRequestInfo never returns a null slot once awake has run.
            for (int i = 0; i < ReqInfo.Length; i++)
            {
                ReqInfo[i]= new RequestInfo();
            }


        
            if (isDisableAllEffect)
            {
                // With all effects disabled, every object tagged VFXRoot stops updating and
                // drawing, and a BlobbySprite on this object is switched off.
                var vfxRoots = SceneManager.CurrentScene.findGameObjectsWithTag("VFXRoot");
                foreach(var r in vfxRoots)
                {
                    r.UpdateSelf = false;
                    r.DrawSelf = false;
                }

                var sakanaBlobby = this.GameObject.getComponent<BlobbySprite>();
                if(sakanaBlobby != null)
                {
                    sakanaBlobby.Enabled = false;
                }
            }


            createEPVDataRoot();

            // Serves as the parent for the checker objects built by createParentChecker.
            RootOfNoParentEffects = GameObject.create("NoParentEffects");

            ParentCheckerHelper = this.GameObject.createComponent<EffectParentCheckerHelper>();

        }

        protected override void doStart()
        {
            // Parentless effects are attached here with pos as their local position, so placing
            // this object at the origin with identity rotation keeps pos and rotation from being
            // offset.
            this.GameObject.Transform.Position = vec3.Zero;
            this.GameObject.Transform.Rotation = Quaternion.Identity;
        }
     
        protected override void doUpdate()
        {
            lock (ContainerManagers)
            {
                // Iterates backwards so that RemoveAt does not shift entries not yet visited.
                for (int i = ContainerManagers.Count - 1; i >= 0; i--)
                {
                    var manager = ContainerManagers[i];
                    manager.update();

                    if (manager.isFinished)
                    {
                        ContainerManagers.RemoveAt(i);
                    }
                }
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // Set by reloadEPVS and cleared here, which lets reloadEPVS accept the next request.
            if (isNeedReloadForOEM)
            {
                isNeedReloadForOEM = false;

                foreach (var pair in OldDataInstanceMap)
                {
                    var info = pair.Value;
                    GameObject.destroy(info.Instance);
                }
                OldDataInstanceMap.Clear();
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            if (EPVDataRoot != null)
            {
                GameObject.destroy(EPVDataRoot);
            }
        }

        private void createEPVDataRoot()
        {
            // Created once and reused; createDataInstance also calls this before parenting an
            // instance under the root.
            if (EPVDataRoot == null)
            {
                EPVDataRoot = GameObject.create("EPVDataRoot");
            }
        }

        private static GameObject[] createEffectInternal(GameObject creator, ProviderData effectData, vec3 pos, Quaternion rotation, GameObject followTarget, string followJoint, IEnumerable<ExternParameter> externParams = null)
        {
            var externParameterHolder = effectData as IHasEffectExternParameter;

            // Objects are named "effect_" plus the creator's name, or just "effect_" when there is
            // no creator.
            string effectName = "effect_";
            if (creator != null)
            {
                effectName += creator.Name;
            }

            GameObject[] result = EffectFactory.create(effectData, effectName);

            foreach (var go in result)
            {
                if (go == null)
                {
                    continue;
                }

                // Entries that are null or lack an EffectPlayer are skipped entirely. They are not
                // parented, positioned or played, though they stay in the returned array.
                var player = go.getComponent<EffectPlayer>();
                if (player == null)
                {
                    continue;
                }

                var trans = go.Transform;
                // With a follow target, the effect becomes its child, on a named joint when one is
                // given. Otherwise it goes under the manager's object, provided an instance
                // exists.
                if (followTarget != null)
                {
                    go.Transform.Parent = followTarget.Transform;
                    if (!string.IsNullOrEmpty(followJoint))
                    {
                        go.Transform.ParentJoint = followJoint;
                    }
                }
                else if (_Instance != null)
                {
                    go.Transform.Parent = _Instance.GameObject.Transform;
                }

                // pos and rotation are local, so they are relative to the follow target or joint
                // when one is given.
                trans.LocalPosition = pos;
                trans.LocalRotation = rotation;

                if (externParams != null)
                {
                    foreach (var param in externParams)
                    {
                        player.addExternParameter(param);
                    }
                }

                // Playback starts only after the position and extern parameters have been set.
                player.Action = PlayerAction.Play;

                // EffectInfoHolder records which object created the effect.
                var infoHolder = go.createComponent<EffectInfoHolder>();
                infoHolder.creator = creator;
                go.createComponent<EffectSphereHolder>();
            }

            // Parameters stored on the provider data are applied after the per-call ones.
            if (externParameterHolder != null)
            {
                setExternParamaterFromHolder(externParameterHolder, result);
            }

            return result;
        }

        private static void setExternParamaterFromHolder(IHasEffectExternParameter externParameterHolder, GameObject[] goArray)
        {
            uint count = externParameterHolder.getExternParameterCount();
            for (uint i = 0; i < count; i++)
            {
                var param = externParameterHolder.getExternParameter(i);
                var customParam = param as EffectCustomExternParameter;
                // A custom parameter goes only to the object at its resourceIndex and is dropped
                // if that index is out of range. For example, index 1 with three objects reaches
                // result[1] only.
                if (customParam != null)
                {
                    if (customParam.resourceIndex < goArray.Length)
                    {
                        var go = goArray[customParam.resourceIndex];
                        if (go != null)
                        {
                            var player = go.getComponent<EffectPlayer>();
                            if (player != null)
                            {
                                player.addExternParameter(customParam);
                            }
                        }
                    }
                }
                else
                {
                    // Any other parameter is added to every object that has an EffectPlayer.
                    foreach (var go in goArray)
                    {
                        if (go == null)
                        {
                            continue;
                        }

                        var player = go.getComponent<EffectPlayer>();
                        if (player != null)
                        {
                            player.addExternParameter(param);
                        }
                    }
                }
            }
        }

        private static GameObject[] createEffectInternal(GameObject creator, RequestInfo reqInfo)
        {
            return createEffectInternal(creator, reqInfo.Data, reqInfo.Pos, reqInfo.Rotation, reqInfo.FollowTarget, reqInfo.FollowJoint, reqInfo.ExternParams);
        }

        private EffectParentChecker createParentChecker(ProviderData data, GameObject[] goArray, GameObject followTarget)
        {
            // With no objects, no checker is made.
            if (goArray == null || goArray.Length == 0)
            {
                return null;
            }

            // Data that does not state an action for when the parent disappears gets None.
            var action = EffectCommonDefine.EffectActionOnParentDisappear.None;
            var actionHolder = data as IHasEffectActionOnParentDisappear;
            if (actionHolder != null)
            {
                action = actionHolder.actionOnParentDisappear;
            }

            // The checker lives on its own object under NoParentEffects, named after the first
            // effect object plus "_checker".
            var checkerObject = GameObject.create(goArray[0].Name + "_checker");
            var checker = checkerObject.createComponent<EffectParentChecker>();
            checker.setup(goArray, action, followTarget);
            checkerObject.Transform.Parent = RootOfNoParentEffects.Transform;
            return checker;
        }

        public GameObject createDataInstance(Prefab prefab)
        {
            GameObject goResult = null;
            // Locking the map serialises concurrent requests for the same prefab.
            lock (DataInstanceMap)
            {
                if (!DataInstanceMap.ContainsKey(prefab))
                {
                    // The first request instantiates the prefab at the origin under EPVDataRoot
                    // with a count of 1; later requests return that same object and add 1 to the
                    // count.
                    goResult = prefab.instantiate(vec3.Zero);
                    createEPVDataRoot();
                    goResult.Transform.Parent = EPVDataRoot.Transform;
                    var instanceInfo = new DataInstanceInfo();
                    instanceInfo.Instance = goResult;
                    instanceInfo.RefCount = 1;
                    DataInstanceMap[prefab] = instanceInfo;
                }
                else
                {
                    var instanceInfo = DataInstanceMap[prefab];
                    instanceInfo.RefCount++;
                    goResult = instanceInfo.Instance;
                }
            }

            return goResult;
        }

        public void removeDataInstance(GameObject go)
        {
            // Only the current map is searched, so instances already moved aside by
            // swapInstanceMap are not found here.
            removeDataInstance(DataInstanceMap, go);
        }

        private void removeDataInstance(Dictionary<Prefab, DataInstanceInfo> map, GameObject go)
        {
            lock (map)
            {
                Prefab findKey = null;
                // Linear search by instance. For example, an object requested twice has a count of
                // 2: the first removal drops it to 1 and keeps the object, and the second reaches
                // 0, removes the entry and destroys the object.
                foreach (var pair in map)
                {
                    var tmpInstanceInfo = pair.Value;
                    if (tmpInstanceInfo.Instance == go)
                    {
                        tmpInstanceInfo.RefCount--;
                        if (tmpInstanceInfo.RefCount > 0)
                        {
                            break;
                        }

                        findKey = pair.Key;
                        break;
                    }
                }
                // An object that is not in the map is left alone.
                if (findKey != null)
                {
                    map.Remove(findKey);
                    GameObject.destroy(go);
                }
            }
        }

        class DataInstanceInfo
        {
            public int RefCount;

            [Hide]
            public GameObject Instance;
        }

        public bool isNeedReloadForOEM { get; private set; }
        /// <summary>
        /// OEMの再計算が行われた後に呼ばれるエフェクト（VFX）更新コールバック
        /// </summary>
        [Action]
        public void reloadEPVS()
        {
            // Ignored while the scene is still being constructed.
            if (SceneManager.CurrentScene.Construct)
            {
                return;
            }

            var EM = EffectManager.Instance;
            // Ignored while an earlier reload has not yet been processed by doLateUpdate.
            if (EM.isNeedReloadForOEM)
            {
                return;
            }


            debug.traceLine("Reload EPV Prefabs!");
            // Raising the flag and moving the map makes later createDataInstance calls build fresh
            // instances, while the old ones survive until doLateUpdate destroys them.
            EM.isNeedReloadForOEM = true;
            EM.swapInstanceMap();
        }

        private void swapInstanceMap()
        {
            foreach (var pair in DataInstanceMap)
            {
                // Overwrites any older entry for the same prefab that is still waiting in the old
                // map.
                OldDataInstanceMap[pair.Key] = pair.Value;
            }
            DataInstanceMap.Clear();
        }

        #region 
        public class RequestInfo
        {
            /// <summary>
            /// Resets the fields but keeps and empties the same ExternParams list, so the
            /// per-thread object can be reused.
            /// </summary>
            public void clear()
            {
                this.Data = null;
                this.Pos = vec3.Zero;
                this.Rotation = Quaternion.Identity;
                this.FollowTarget = null;
                this.FollowJoint = null;
                this.ExternParams.Clear();
            }
            public ProviderData Data;
            public vec3 Pos;
            public Quaternion Rotation;
            public GameObject FollowTarget;
            public string FollowJoint;
            public List<ExternParameter> ExternParams = new List<ExternParameter>();
        }

        class ContainerManager
        {
            private CreatedEffectContainer Container;
            private bool IsDestroyRequest = false;

            /// <summary>
            /// Finished once the container has been killed and dropped.
            /// </summary>
            public bool isFinished
            {
                get
                {
                    return this.Container == null;
                }
            }



            /// <summary>
            /// Seconds to wait after the container finishes before killing it.
            /// </summary>
            private float DestroyTimer = 1.0f;

            public ContainerManager(CreatedEffectContainer container)
            {
                this.Container = container;
            }

            public void update()
            {
                if (isFinished)
                {
                    return;
                }

                // Waits until the container reports finished or destroyRequest has been called.
                if (!Container.isFinished && !IsDestroyRequest)
                {
                    return;
                }

                // Counts down in elapsed seconds. With the default of 1.0 at about 60 updates a
                // second, killAll runs roughly 60 updates after the effect finishes.
                DestroyTimer -= Application.ElapsedSecond;
                if (DestroyTimer <= 0)
                {
                    Container.killAll();
                    this.Container = null;
                }
            }

            public void destroyRequest(float sec)
            {
                // Starts the countdown from sec even if the container has not finished; a sec of 0
                // kills it on the next update.
                this.IsDestroyRequest = true;
                this.DestroyTimer = sec;
            }
        }

        /// <summary>
        /// コンストラクトを破棄する必要があるものの更新前処理
        /// </summary>
        [UpdateOrderAttribute(120)]
        class EffectParentCheckerHelper : Behavior
        {
            /// <summary>
            /// Checkers queued by addChecker and consumed in lateUpdate.
            /// </summary>
            private List<EffectParentChecker> Checkers = new List<EffectParentChecker>();

            public void addChecker(EffectParentChecker checker)
            {
                lock (Checkers)
                {
                    Checkers.Add(checker);
                }
            }

            public override void lateUpdate()
            {
                base.lateUpdate();

                // Runs each queued checker once and then empties the queue, so a checker must be
                // added again for every frame it should run.
                foreach (var checker in Checkers)
                {
                    checker.updateCheck();
                }
                Checkers.Clear();
            }
        }



        #endregion
    }
}
