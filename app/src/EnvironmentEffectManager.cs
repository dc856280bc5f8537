/*
 * Creates and tracks environment effects described by the GameObject's EPVStandardData, through an
 * EPVStandard component created in awake. Effects start automatically on the first lateUpdate or
 * uncull when auto-play applies, through setEmitEnable, which only flags a request that lateUpdate
 * carries out, or through the program and FSM request methods. Each created container is listed in
 * CullingTargets under each of its elements not tied to the camera, and FSM and automatic ones
 * also in CreatedEffects by element ID. setCulling toggles update and draw on the manager and
 * unfinished containers; lateUpdate drops entries whose containers have all finished.
 */
using System.Collections.Generic;
using System.Threading;
using via;
using via.attribute;
using via.effect;
using via.wwise;

namespace app
{
    //ライティングとエフェクトを密に組むことを前提にしているので、1フレーム遅延が現実的だろうと判断しLateUpdate()にしました
    [MenuCategory("Behavior/Effect/Manager/")]
    [UpdateOrder(120)]
    public class EnvironmentEffectManager : EffectManagedBehavior
    {
        /// <summary>
        ///   <para>カリングされても更新は止めない</para>
        /// </summary>
        [DataMember]
        [DisplayName("CullingNotAffectUpdate")]
        [Description("カリングされても更新は止めない")]
        private bool IsCullingNotAffectUpdate;

        /// <summary>
        ///   <para>自動収集によるカリング対象か</para>
        /// </summary>
        [DataMember]
        [Description("自動収集によるカリング対象か")]
        private bool IsEnableAutoCulling = true;

        /// <summary>
        /// Updateが有効になった時点で自動再生
        /// </summary> 
        [DataMember]
        [Description("Updateが有効になった時点で自動再生")]
        private bool IsAutoPlay = true;

        //初期化時にカリングONにしてもすぐにOFFにされるフラグを取得する用
        private bool IsEnableOnAwake;
        /// <summary>
        /// Filled in awake by calcEmitPos with one static emit position per element for which the
        /// provider can compute one, so its entries need not line up with element indices.
        /// </summary>
        private List<vec3> EmitPositions = new List<vec3>();

        /// <summary>
        /// Found on the same GameObject in awake; when awake finds none it returns early, and
        /// requestEffectInternal returns null while this stays null.
        /// </summary>
        private EPVStandardData Data;
        private EPVStandard StandardProvider;

        /// <summary>
        /// Set only by createAllEffectsAuto and never cleared here, so automatic creation runs at
        /// most once per instance.
        /// </summary>
        private bool IsAutoCreated = false;
        /// <summary>
        /// Set to Create by setEmitEnable(true) and reset to None at the end of each lateUpdate
        /// that gets past its Update check.
        /// </summary>
        private RequestStatus ReqStatus = RequestStatus.None;

        /// <summary>
        /// Scratch list of keys to delete after enumerating a dictionary, since removing during
        /// enumeration throws; it holds ProviderData keys in one pass and boxed uint keys in the
        /// next.
        /// </summary>
        private List<object> RemoveList = new List<object>();
        //カリングの対象となるエフェクトと紐づくエフェクト群の紐づけ辞書
        private Dictionary<ProviderData, List<CreatedEffectContainer>> CullingTargets = new Dictionary<ProviderData, List<CreatedEffectContainer>>();
        //idと実際にエフェクトの紐づけ辞書
        private Dictionary<uint, List<CreatedEffectContainer>> CreatedEffects = new Dictionary<uint, List<CreatedEffectContainer>>();

        /// <summary>
        /// IsEnableAutoCulling && !isEmitZoneTarget && IsEnableOnAwake
        /// </summary>
        public bool isEnableAutoCulling { get { return IsEnableAutoCulling && !isEmitZoneTarget && IsEnableOnAwake; } }

        /// <summary>
        ///   <para>現在カリング中か</para>
        /// </summary>
        [Description("現在カリング中か")]
        [ReadOnly(true)]
        [IgnoreDataMember]
        public bool isCulling { get; private set; }

        /// <summary>
        /// 現在エフェクトがVFXEmitZoneの対象となっているか
        /// </summary>
        public bool isEmitZoneTarget { get; set; }

        /// <summary>
        /// 現在効果の発生が禁止されているか
        /// </summary>
        [ReadOnly(true)]
        [IgnoreDataMember]
        [Description("現在効果の発生が禁止されているか")]
        public bool isEmitDisabled { get; private set; }
        //一瞬falseにしてonにするだけでも一回射出設定を予定通りに行うため通常はこちら
        private bool isAutoPlay { get { return IsAutoPlay && !isEmitZoneTarget; } }

        public IEnumerable<vec3> emitPositions { get { return EmitPositions; } }

        /// <summary>
        /// EffectIDを使ってArtから入力された射出情報に沿ったエフェクトを生成。
        /// 失敗時にはnullを返します。
        /// プログラムから呼ぶ際にはスクリプトでIDを生成して下さい
        /// → via.effect.VFXStandard::requestEffectFromElementIDList
        /// </summary>
        /// <param name="id">ArtのフォームからエディターでIDを入力したもの</param>
        public CreatedEffectContainer requestEffect(EffectID id)
        {
            // Only IDs made by createFromElementID pass; container-only or two-part IDs log an
            // error and yield null.
            if (!id.isElementIDOnly)
            {
                debug.errorLine("EnvironmentEffectManager に request する際のIDは EffectID.createFromElementID() を使用して生成して下さい");
                return null;
            }
            // Program requests are refused while IsAutoPlay is on or the object is an emit zone
            // target.
            if (!isValidRequestFromProgram())
            {
                return null;
            }
            // The container goes through requestEffectInternal only, so it is listed in
            // CullingTargets but not in CreatedEffects, and the Fsm finish methods and onDestroy
            // do not reach it.
            var emitter = requestEffectInternal((int)id.elementID);
            return emitter;
        }

        /// <summary>
        /// 射出情報すべてに沿ったエフェクトを生成。
        /// 失敗時にはnullを返します。
        /// → via.effect.VFXStandard::requestAllEffects
        /// </summary>
        public CreatedEffectContainer requestAllEffects()
        {
            if (!isValidRequestFromProgram())
            {
                return null;
            }
            // -1 makes requestEffectInternal use all elements, giving one container for the whole
            // set.
            var emitter = requestEffectInternal(-1);
            return emitter;
        }

        /// <summary>
        /// 効果グループの要素を単体で取得
        /// 失敗時にはnullを返します
        /// → via.effect.VFXStandard::requestEffectFromID
        /// </summary>
        /// <param name="elementID">エフェクトのエレメント単体でのID</param>
        public CreatedEffectContainer requestEffectFromFsm(uint elementID)
        {
            // Unlike requestEffect, this skips the program checks and registers the container in
            // CreatedEffects under elementID.
            var emitter = requestEffectFromSystem(elementID);
            return emitter;
        }

        /// <summary>
        /// 演出指定対象であるすべてのエフェクトを生成。
        /// 演出指定されていない場合には生成しません。
        /// → via.effect.VFXStandard::requestAllEffectForFsm
        /// </summary>
        public IEnumerable<CreatedEffectContainer> requestAllEffectsFromFsm()
        {
            var emitters = new List<CreatedEffectContainer>();
            // Needs Data, which awake sets only when the GameObject has EPVStandardData; requests
            // that return null are left out, so the result can be shorter than the ID list.
            foreach (var id in Data.getElementIDList())
            {
                var emitter = requestEffectFromFsm(id);
                if (emitter != null)
                {
                    emitters.Add(emitter);
                }
            }
            return emitters;
        }

        /// <summary>
        /// 演出指定しているエフェクトを終了。プログラムからの呼び出し、
        /// isAutoPlayが外されていない、VFXEmitZoneの対象でないということを確認しておいて下さい。
        /// → via.effect.VFXStandard::finishEffect
        /// </summary>
        public void finishEffectFromFsm(uint elementID)
        {
            lock (CreatedEffects)
            {
                List<CreatedEffectContainer> emitters = null;
                // An unknown ID does nothing; the entry stays in CreatedEffects until lateUpdate
                // sees all its containers finished.
                if (CreatedEffects.TryGetValue(elementID, out emitters))
                {
                    finishEffectInternal(emitters);
                }
            }
        }

        /// <summary>
        /// 作成したエフェクトをすべて終了。プログラムからの呼び出し、
        /// isAutoPlayが外されていない、VFXEmitZoneの対象でないということを確認しておいて下さい。
        /// → via.effect.VFXStandard::finishAllEffectForFsm
        /// </summary>
        public void finishAllEffectsFromFsm()
        {
            finishAllEffectsInternal();
        }

        /// <summary>
        /// カリングしていたものの、画面に再び映されたら再動作
        /// </summary>
        public void setCulling(bool isCullingOn)
        {
            // isCulling is set first because requestEffectInternal and setCullingToCreatedEffects
            // read it while applying the new state.
            isCulling = isCullingOn;
            bool setCullingDirectly = true;
            // Unculling an auto-play manager that has not created its effects yet creates them
            // now, since there would be nothing to toggle.
            if (!isCullingOn && isAutoPlay && !IsAutoCreated)
            {
                createAllEffectsAuto();
                //createAllEffectsAuto()でカリングの設定含めて済んでいる
                setCullingDirectly = false;
            }
            if (setCullingDirectly)
            {
                //カリングの対象として登録したproviderを前提に紐づけた、すべてのエフェクトをOnOff
                foreach (var pair in CullingTargets)
                {
                    foreach (var emitter in pair.Value)
                    {
                        // Finished containers are skipped; lateUpdate removes them from
                        // CullingTargets.
                        if (!emitter.isFinishedEmitting)
                        {
                            emitter.doSomethingRelevantToDataForEffectSystem(pair.Key, setCullingToCreatedEffects);
                        }
                    }
                }
            }
            // With IsCullingNotAffectUpdate on, only drawing stops while culled.
            if (!IsCullingNotAffectUpdate)
            {
                GameObject.UpdateSelf = !isCullingOn;
            }
            GameObject.DrawSelf = !isCullingOn;
        }

        /// <summary>
        /// VFXEmitZoneから呼んで下さい。
        /// EnvironmentEffectManagerを購読し申請したエフェクトの発生準備をする
        /// EPVManager::setEmitEnableを置き換えます。
        /// </summary>
        public void setEmitEnable(bool isEnable)
        {
            // Enabling only flags a request for the next lateUpdate; disabling finishes effects at
            // once and clears both dictionaries.
            if (isEnable)
            {
                requestAllEffectsFromEmitZone();
            }
            else
            {
                finishAllEffectsInternal();
            }
            isEmitDisabled = !isEnable;
        }

        //VFXStandardManagerから呼ばれます
        public void calcEmitPosForConstruct(List<vec3> list)
        {
            calcEmitPos(list);
        }

        public override void awake()
        {
            base.awake();
            // Without EPVStandardData the manager stays inert: no provider, no emit positions, and
            // IsEnableOnAwake stays false, so isEnableAutoCulling is false.
            Data = GameObject.getComponent<EPVStandardData>();

            if (Data == null)
            {
                return;
            }

            StandardProvider = GameObject.createComponent<EPVStandard>();
            // Data and StandardProvider are already set here, so calcEmitPos only fills
            // EmitPositions.
            calcEmitPos(EmitPositions);

            // Captured once here and read by isEnableAutoCulling.
            IsEnableOnAwake = GameObject.Update && GameObject.Draw;

            // Registers each element's play and stop sound trigger names with WwiseManager.
            foreach (var element in Data)
            {
                WwiseManager.addTriggerIdName(element.soundPlayTrigger);
                WwiseManager.addTriggerIdName(element.soundStopTrigger);
            }
        }

        public override void lateUpdate()
        {
            // When Update is off this returns before the reset at the end, so a pending emit zone
            // request waits until Update is on again.
            if (!GameObject.Update)
            {
                return;
            }
            if (isAutoPlay && !IsAutoCreated)
            {
                // Both are null when awake found no EPVStandardData, and auto-creation is then
                // skipped each frame.
                if (Data != null && StandardProvider != null)
                {
                    createAllEffectsAuto();
                }
            }
            // Emit zone creation runs here, not in setEmitEnable, per the RequestStatus comment;
            // the finished-entry cleanup is skipped in that frame.
            if(ReqStatus == RequestStatus.Create)
            {
                createAllEffectsFromEmitZone();
            }
            else
            {
                //完了時にremoveを行う。
                bool lockTaken = false;
                try
                {
                    //registered from effect systems
                    Monitor.Enter(CreatedEffects, ref lockTaken);
                    //camera culling targets
                    if (CullingTargets.Count > 0)
                    {
                        RemoveList.Clear();
                        foreach (var pair in CullingTargets)
                        {
                            //効果範囲を抜けて狙われなくなったかどうか
                            if(pair.Value.TrueForAll(removeChecker))
                            {
                                RemoveList.Add(pair.Key);
                            }
                        }
                        // Keys are removed after the loop so the dictionary is not changed during
                        // enumeration.
                        foreach (ProviderData key in RemoveList)
                        {
                            CullingTargets.Remove(key);
                        }
                    }
                    //registered from create emitter
                    if (CreatedEffects.Count > 0)
                    {
                        RemoveList.Clear();
                        foreach (var pair in CreatedEffects)
                        {
                            //一つではなく複数作られているかもしれないので、すべて終了したかどうか
                            if (pair.Value.TrueForAll(removeChecker))
                            {
                                RemoveList.Add(pair.Key);
                            }
                        }
                        // The cast unboxes each key; RemoveList was cleared above, so it holds
                        // only uint keys here.
                        foreach (uint key in RemoveList)
                        {
                            CreatedEffects.Remove(key);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(CreatedEffects);
                    }
                }
            }
            // The request is consumed after one lateUpdate, whichever branch ran.
            ReqStatus = RequestStatus.None;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            bool lockTaken = false;
            try
            {
                //registered from effect systems
                Monitor.Enter(CreatedEffects, ref lockTaken);
                // Notifies every container tracked in CreatedEffects, finished or not.
                foreach (var list in CreatedEffects.Values)
                {
                    foreach (var emitter in list)
                    {
                        emitter.onDestroyForEffectSystem();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(CreatedEffects);
                }
            }
        }

        //完了を登録していたらtrue
        private static bool removeChecker(CreatedEffectContainer container)
        {
            // Used as the predicate for the TrueForAll checks in lateUpdate.
            return container.isFinishedEmitting;
        }


        /// <summary>
        /// プログラムからの呼び出しが、適切であるかを確認する
        /// </summary>
        private bool isValidRequestFromProgram()
        {
            if (isAutoPlay)
            {
                debug.errorLine(GameObject, GameObject.Name + "の持つ EnvironmentEffectManager は IsAutoPlay が有効なためプログラムからの request はできません。IsAutoPlay を外して下さい");
                return false;
            }
            if (isEmitZoneTarget)
            {
                debug.errorLine(GameObject, GameObject.Name + "の持つ EnvironmentEffectManager は VFXEmitZone の対象なのでプログラムからの request ができません。VFXEmitZone から外して下さい");
                return false;
            }
            return true;
        }

        private void requestAllEffectsFromEmitZone()
        {
            // Creation is deferred to lateUpdate; see RequestStatus.
            ReqStatus = RequestStatus.Create;
        }


        /// <summary>
        /// FSMから呼ばれ、新しくエフェクトを生成し、EnvironmentEffectManagerに登録を行う
        /// </summary>
        private CreatedEffectContainer requestEffectFromSystem(uint elementID)
        {
            // A failed request is not registered.
            var emitter = requestEffectInternal((int)elementID);
            if (emitter == null)
            {
                return null;
            }
            // Monitor locks are reentrant, so callers already holding CreatedEffects, such as
            // createAllEffectsAuto, do not block here.
            lock (CreatedEffects)
            {
                List<CreatedEffectContainer> list = null;
                // Repeated requests for one ID collect in the same list.
                if (!CreatedEffects.TryGetValue(elementID, out list))
                {
                    list = new List<CreatedEffectContainer>();
                    CreatedEffects.Add(elementID, list);
                }
                list.Add(emitter);
            }
            return emitter;
        }
        
        private CreatedEffectContainer requestEffectInternal(int elementID)
        {
            if (Data == null)
            {
                return null;
            }
            if (StandardProvider == null)
            {
                return null;
            }
            IEnumerable<EPVStandardData.Element> list;
            // A negative ID selects every element; otherwise only the elements with that ID.
            if (elementID >= 0)
            {
                list = Data.getElements((uint)elementID);
            }
            else
            {
                list = Data.getAllElements();
            }


            // If the provider returns null, nothing is tracked.
            var emitter = StandardProvider.requestEffect(list);
            if (emitter == null)
            {
                return null;
            }

            // Unlike the other paths, which hold CreatedEffects, this locks CullingTargets itself.
            lock (CullingTargets)
            {
                foreach (var element in list)
                {
                    // Only elements not tied to the camera become culling keys; each maps to every
                    // container made from it, so two requests for one element give a list of two.
                    if (!element.hasRelationToCamera)
                    {
                        List<CreatedEffectContainer> effects = null;
                        if (!CullingTargets.TryGetValue(element, out effects))
                        {
                            effects = new List<CreatedEffectContainer>();
                            CullingTargets.Add(element, effects);
                        }
                        effects.Add(emitter);
                        // A container created while culled is switched off at once.
                        if (isCulling)
                        {
                            emitter.doSomethingRelevantToDataForEffectSystem(element, setCullingToCreatedEffects);
                        }
                    }
                }  
            }
            return emitter;
        }

        private void finishEffectInternal(List<CreatedEffectContainer> list)
        {
            foreach (var emitter in list)
            {
                // finishAll is called only on containers still emitting.
                if (!emitter.isFinishedEmitting)
                {
                    emitter.finishAll();
                }
            }
        }

        private void finishAllEffectsInternal()
        {
            lock(CreatedEffects)
            {
                foreach (var each in CreatedEffects.Values)
                {
                    finishEffectInternal(each);
                }
                // Both dictionaries are emptied right after finishAll, so lateUpdate never cleans
                // these containers up and setCulling no longer reaches them.
                CreatedEffects.Clear();
                CullingTargets.Clear();
            }
        }

        private void setCullingToCreatedEffects(EffectPlayer player)
        {
            // A null player is ignored; the culling state comes from isCulling, not a parameter.
            if (player != null)
            {
                if (!IsCullingNotAffectUpdate)
                {
                    player.GameObject.UpdateSelf = !isCulling;
                }
                player.GameObject.DrawSelf = !isCulling;
            }
        }

        private void calcEmitPos(List<vec3> list)
        {
            // calcEmitPosForConstruct may run before awake, so Data and StandardProvider are
            // fetched or created here when missing.
            if (Data == null)
            {
                Data = GameObject.getComponent<EPVStandardData>();
            }
            if (StandardProvider == null)
            {
                StandardProvider = GameObject.createComponent<EPVStandard>();
            }
            uint count = Data.getElementCount();
            // Capacity is sized for one position per element, though elements without a static
            // position add nothing.
            list.Capacity = (int)count;
            // pos is reused for every element and filled by calcStaticEmitPos through ref.
            vec3 pos = vec3.Zero;
            for (int i = 0; i < count; ++i)
            {
                var element = Data.getElement((uint)i);
                if (StandardProvider.calcStaticEmitPos(element, ref pos))
                {
                    list.Add(pos);
                }
            }
        }



        private void createAllEffectsAuto()
        {
            lock (CreatedEffects)
            {
                // Old entries are dropped without finishing their containers before every element
                // ID is requested afresh.
                CullingTargets.Clear();
                CreatedEffects.Clear();
                foreach (var id in Data.getElementIDList())
                {
                    requestEffectFromSystem(id);
                }
            }
            // Set even if some requests failed, so failed ones are not retried.
            IsAutoCreated = true;
        }

        private void createAllEffectsFromEmitZone()
        {
            lock (CreatedEffects)
            {
                foreach (var id in Data.getElementIDList())
                {
                    // IDs already in CreatedEffects are skipped, so repeated setEmitEnable(true)
                    // calls do not duplicate effects until lateUpdate has removed the finished
                    // entry.
                    if (!CreatedEffects.ContainsKey(id))
                    {
                        requestEffectFromSystem(id);
                    }
                }
            }
        }

        
        //emit zone からのアクセス, request の実行タイミングが LateUpdate() じゃないと、カリング用の情報によって正しくカリングされないので、そのための対処
        private enum RequestStatus
        {
            /// <summary>
            /// No emit zone request is pending.
            /// </summary>
            None,
            /// <summary>
            /// setEmitEnable(true) asked for creation; lateUpdate performs it and resets the
            /// status.
            /// </summary>
            Create,
        };
    }

}
