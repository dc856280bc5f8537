/*
 * Spawns blood, scar and water volume decals from three configured prefab containers, and keeps a
 * record of them so they can be saved and rebuilt later. Every public instantiate overload checks
 * for the singleton, resolves a container index and an OBB, then funnels into instantiate(type,
 * obb, dir, index), which calls createPrefab. createPrefab queues each new decal as a PreSaveInfo
 * under LockObject, and doUpdate later drains that queue into per-scene DecalInfoList ring
 * buffers, or into the root list when the decal has no scene folder. DecalSaveData copies those
 * lists in and out of save data. DecalInfo.createDecal rebuilds decals without queueing them
 * again, and the Drier component fades blood and water decals over time, writing its progress back
 * into the matching DecalInfo.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using app.RecordSystem;
using via.timeline;

namespace app
{
    /// <summary>
    /// ダメージエフェクトのデカールをコンテナ管理
    /// </summary>
    [via.attribute.MenuCategory("Behavior/System/")]
    public class VolumeDecalContainer : SingletonBehavior<VolumeDecalContainer>
    {
        /// <summary>
        /// Selects which of the three containers (BloodContainer, ScarContainer, WaterContainer)
        /// supplies the prefab and the unique-id lookup.
        /// </summary>
        public enum Type
        {
            Blood,
            Scar,
            Water
        }
        /// <summary>
        /// Capacity of each DecalInfoList, counted separately for every scene hash and for the root
        /// list; past it, the oldest entry is overwritten.
        /// </summary>
        private static readonly int MaxDecalNumPerScene = 100;

        /// <summary>
        /// 血
        /// </summary>
        [DataMember]
        private DecalContainerData BloodContainer;

        /// <summary>
        /// 傷
        /// </summary>
        [DataMember]
        private DecalContainerData ScarContainer;

        /// <summary>
        /// 水
        /// </summary>
        [DataMember]
        private DecalContainerData WaterContainer;

        /// <summary>
        /// Drier.setup divides this by 60 to get seconds, so 54000 becomes 900 seconds of drying.
        /// </summary>
        [DataMember, Description("乾ききるのフレーム数(血・水専用)")]
        private int DryFrame = 54000; // 15分*60秒*60フレーム

        [DataMember, Description("乾ききった時の透明度(血・水専用)")]
        private float MinOpacity = 0.7f;

        /// <summary>
        /// Given in percent; Drier.setup divides it by 100, so 3 becomes an HSV value of 0.03.
        /// </summary>
        [DataMember, Description("乾ききった時の明度(血・水専用)")]
        private int MinValue = 3; // 3%

        /// <summary>
        /// Seconds passed to StampDecalObbDrawer.draw when the debug box display is on.
        /// </summary>
        private float DevelopDrawObbTime = 3.0f; // デバッグ用AABB表示時間

        // シーン単位のデカール情報(開発配置用)
        private Dictionary<uint, DecalInfoList> SavedDecalsInScene = new Dictionary<uint, DecalInfoList>();

        // Root直下のデカール情報(開発配置用)
        private DecalInfoList SavedDecalsOnRoot = new DecalInfoList();

        // Object.destroy()は25フレーム後に消滅するので、それまでセーブしておくためのキュー
        private List<PreSaveInfo> PreSaveInfoList = new List<PreSaveInfo>();

        // 複数スレッドから呼ばれる可能性がある関数内でロックするためのオブジェクト
        private object LockObject = new object();

        //******************************************************************************
        // ボリュームデカール生成
        //******************************************************************************
        public static GameObject instantiate(
            Type type,
            int index,
            vec3 start,
            vec3 dir,
            vec3 contact,
            vec3 extent,
            float angle_rad)
        {
            // Every public entry point returns null when no container instance exists, so callers
            // must handle a null GameObject.
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            // The box is centred between the contact point and a point half the start-to-contact
            // distance back along dir. For example, start (0,0,0), contact (0,0,2) and dir (0,0,1)
            // give dist 2 and pos (0,0,1).
            var dist = vector.length( contact - start );
            var pos = contact + (dir * (dist * -0.5f));

            // Any y passed in is replaced: with dist 2 the y extent becomes 1.1, slightly more
            // than half the distance.
            extent.y = dist * 0.55f;
            var obb = MathEx.createObbFromDirection(extent, dir, pos, angle_rad);

            return instantiate(type, obb, dir, index);
        }

        //******************************************************************************
        // ボリュームデカール生成
        //******************************************************************************
        public static GameObject instantiate(
            Type type,
            int index,
            vec3 dir,
            vec3 pos,
            DecalOrder order,
            float angle_rad = 0.0f
            )
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;
            // The order size is used as the extent unchanged, unlike the VolumeDecalOrder
            // overloads, which build the extent from a 2D size.
            var extent = order.size;

            var obb = MathEx.createObbFromDirection(extent, dir, pos, angle_rad);

            return instantiate(type, obb, dir, index);
        }

        //******************************************************************************
        // ボリュームデカール生成
        //******************************************************************************
        public static GameObject instantiate(
            Type type,
            vec3 dir,
            vec3 pos,
            DecalOrder order,
            float angle_rad = 0.0f
            )
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            // getIndex has already logged an error when the unique id is missing, so this just
            // returns null.
            var index = getIndex(order.uniqueId, type);
            if (index == null)
                return null;

            var extent = order.size;

            var obb = MathEx.createObbFromDirection(extent, dir, pos, angle_rad);

            return instantiate(type, obb, dir, (int)index);
        }

        /// <summary>
        /// ボリュームデカール生成
        /// </summary>
        /// <param name="type"></param>
        /// <param name="obb"></param>
        /// <param name="dir"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static GameObject instantiate(
            Type type, OBB obb, vec3 dir, int index)
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            // isSave is true, so the new decal is queued and enters the save lists on the next
            // doUpdate.
            var decal = SingletonBehavior<VolumeDecalContainer>._Instance.createPrefab(type, index, true);
            if (decal != null)
            {
                decal.PreferObbFlag = true;
                decal.Obb = obb;

                // AABB形状のデバッグ表示
                bool isShowDebugAABB = EffectSingleton<EffectManager>.Instance.IsDevelopDrawBloodDecal && type == Type.Blood;
                isShowDebugAABB = isShowDebugAABB || (EffectSingleton<EffectManager>.Instance.IsDevelopDrawScarDecal && type == Type.Scar);
                isShowDebugAABB = isShowDebugAABB || (EffectSingleton<EffectManager>.Instance.IsDevelopDrawWaterDecal && type == Type.Water);
                if (isShowDebugAABB)
                {
                    // The direction is normalized and scaled by the box's y extent, so the drawn
                    // direction is as long as that extent whatever the length of dir.
                    var ductionDir = MathEx.normalize(dir);

                    ductionDir *= obb.extent.y;

                    StampDecalObbDrawer.draw(obb, ductionDir, SingletonBehavior<VolumeDecalContainer>._Instance.DevelopDrawObbTime);
                }
            }
            else
            {
                // Reached when the prefab is missing or invalid, or when the instantiated object
                // has no VolumeDecal component.
                return null;
            }

            return decal.GameObject;
        }

        // VolumeDecalがデカールを焼き付け可能かどうかを返す
        // 焼き付け対象として登録されているMeshがDynamicMeshの場合、焼き付け不可とする
        public static bool isDecalPaintable(GameObject go)
        {
            // An object without a Mesh component counts as paintable.
            var meshComp = go.getComponent<Mesh>();
            if (meshComp == null)
            {
                return true;
            }

            // 焼き付け対象として登録されているMeshがDynamicMeshであればデカールは焼き付け不可。
            return !meshComp.DynamicMesh;
        }

        /// <summary>
        /// 保存したデータに基づきボリュームデカール復元
        /// </summary>
        private static VolumeDecal restoreDecalPrefab(Type type, OBB obb, int index)
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            // isSave is false, so a restored decal is not queued again; DecalInfo.createDecal
            // keeps the reference itself instead.
            var decal = SingletonBehavior<VolumeDecalContainer>._Instance.createPrefab(type, index, false);
            if (decal != null)
            {
                decal.PreferObbFlag = true;
                decal.Obb = obb;
            }

            return decal;
        }

        /// <summary>
        /// ボリュームデカール生成
        /// </summary>
        /// <param name="type">種別</param>
        /// <param name="index">何番目のデカールか</param>
        /// <param name="isSave">生成したデカールをセーブ関連のキューに持たせるか</param>
        /// <returns>ボリュームデカール</returns>
        private VolumeDecal createPrefab(
            Type type,
            int index,
            bool isSave = true)
        {
            VolumeDecal decal = null;

            Prefab prefab = null;
            // index must be within the chosen container's DataList; an out-of-range index makes
            // the List indexer throw.
            switch (type)
            {
                case Type.Blood:
                    prefab = SingletonBehavior<VolumeDecalContainer>._Instance.BloodContainer.DataList[index].Resource;
                    break;
                case Type.Scar:
                    prefab = SingletonBehavior<VolumeDecalContainer>._Instance.ScarContainer.DataList[index].Resource;
                    break;
                case Type.Water:
                    prefab = SingletonBehavior<VolumeDecalContainer>._Instance.WaterContainer.DataList[index].Resource;
                    break;
            }

            if( prefab != null && prefab.Valid)
            {
                // The prefab is instantiated at the origin; callers then position it by assigning
                // the OBB.
                decal = prefab.instantiate(vec3.Zero).getComponent<VolumeDecal>();
            }

            if( decal != null)
            {
                // Object.destroy()は25フレーム後に消滅するので、それまでセーブしておくためのキューに入れる
                if (isSave)
                {
                    // Taken under the same LockObject that doUpdate holds while draining the
                    // queue.
                    lock (LockObject)
                    {
                        var preSaveInfo = new PreSaveInfo();
                        preSaveInfo.set(type, index, decal);
                        PreSaveInfoList.Add(preSaveInfo);
                    }
                }
            }

            if (decal != null)
            {
                // Only blood and water decals get a Drier, so scar decals never fade.
                switch (type)
                {
                    case Type.Blood:
                    case Type.Water:
                        {
                            // 血デカールと水デカールに対して、乾くコンポーネントを付ける
                            var drier = decal.GameObject.createComponent<Drier>();
                            drier.setup(DryFrame, MinOpacity, MinValue);
                        }
                        break;
                }
            }

            return decal;
        }

        /// <summary>
        /// ユニークId、デカール種別からコンテナ内のデータのインデックスを返す
        /// </summary>
        public static int? getIndex(
            uint unique,
            Type type)
        {
            // i tracks the position in the list, so the first entry with a matching UniqueId wins
            // when ids repeat.
            int i = 0;
            List<DecalContainerData.DecalData> targetList = null;

            switch (type)
            {
                case Type.Blood:
                    targetList = SingletonBehavior<VolumeDecalContainer>._Instance.BloodContainer.DataList;
                    break;
                case Type.Scar:
                    targetList = SingletonBehavior<VolumeDecalContainer>._Instance.ScarContainer.DataList;
                    break;
                case Type.Water:
                    targetList = SingletonBehavior<VolumeDecalContainer>._Instance.WaterContainer.DataList;
                    break;
            }

            foreach (var data in targetList)
            {
                if (data.UniqueId == unique)
                {
                    return i;
                }
                ++i;
            }

            // A missing id is logged and reported as null rather than as an invalid index.
            debug.errorLine(type + " の Decal の UniqueId " + unique + " に対応するデータがありません");

            return null;
        }

        /// <summary>
        /// 登録されたデカールの情報からセーブデータ取得
        /// </summary>
        public DecalSaveData getSaveData()
        {
            // The current lists are copied into a new DecalSaveData under the lock, so the
            // snapshot does not change when later decals are queued.
            var data = new DecalSaveData();
            lock (LockObject)
            {
                data.save(SavedDecalsInScene, SavedDecalsOnRoot);
            }
            return data;
        }

        /// <summary>
        /// セーブデータ(またはゲーム内で保存したデカール情報)を展開
        /// </summary>
        /// <param name="data"></param>
        public void setSaveData(DecalSaveData data)
        {
            lock (LockObject)
            {
                // restore swaps in a freshly built dictionary through ref and copies the root
                // list's entries into the existing root object.
                data.restore(ref SavedDecalsInScene, ref SavedDecalsOnRoot);
            }
        }

        /// <summary>
        /// デカールのセーブデータ、復元関連をクリア
        /// </summary>
        public void clearDecalInfo()
        {
            lock (LockObject)
            {
                SavedDecalsInScene.Clear();
                SavedDecalsOnRoot.clear();
            }
        }

        /// <summary>
        /// 指定されたフォルダのデカール情報を復元用に取得する
        /// </summary>
        public List<DecalInfo> getDecalInfoList(Folder folder)
        {
            var result = new List<DecalInfo>();

            if (folder == null)
                return result;

            // A folder with no scene folder above it yields no hash, and the result stays empty.
            var hash = calcSceneHash(folder);
            if (hash == null)
                return result;

            DecalInfoList decalInfoList = null;
            lock (LockObject)
            {
                if (SavedDecalsInScene.TryGetValue((uint)hash, out decalInfoList))
                {
                    // The returned list is new, but the DecalInfo objects in it are the same ones
                    // held in SavedDecalsInScene.
                    result.AddRange(decalInfoList.getEnumerator());
                }
            }

            return result;
        }

        /// <summary>
        /// ボリュームデカール生成
        /// </summary>
        public static GameObject instantiate(
            Type type,
            vec3 start,
            vec3 dir,
            vec3 contact,
            VolumeDecalOrder order,
            float angle_rad = 0.0f)
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            var index = getIndex(order.UniqueId, type);
            if (index == null)
                return null;

            // y is 0 here because the overload it calls overwrites y with 0.55 times the
            // start-to-contact distance.
            var extent = new vec3(order.Size.x, 0.0f, order.Size.y);

            return instantiate(type, (int)index, start, dir, contact, extent, angle_rad);
        }

        /// <summary>
        /// ボリュームデカール生成
        /// </summary>
        public static GameObject instantiate(
            Type type,
            int index,
            vec3 dir,
            vec3 pos,
            VolumeDecalOrder order,
            float angle_rad = 0.0f
            )
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            // The VolumeDecalOrder size is 2D; it becomes x and z, and y is fixed at 1.0.
            vec3 extent = new vec3(order.Size.x, 1.0f, order.Size.y);

            var obb = MathEx.createObbFromDirection(extent, dir, pos, angle_rad);

            return instantiate(type, obb, dir, index);
        }

        /// <summary>
        /// ボリュームデカール生成
        /// </summary>
        public static GameObject instantiate(
            Type type,
            vec3 dir,
            vec3 pos,
            VolumeDecalOrder order,
            float angle_rad = 0.0f
            )
        {
            if (SingletonBehavior<VolumeDecalContainer>._Instance == null)
                return null;

            var index = getIndex(order.UniqueId, type);
            if (index == null)
                return null;

            // Same extent rule as the indexed overload above: a fixed y of 1.0.
            vec3 extent = new vec3(order.Size.x, 1.0f, order.Size.y);

            var obb = MathEx.createObbFromDirection(extent, dir, pos, angle_rad);

            return instantiate(type, obb, dir, (int)index);
        }

        /// <summary>
        /// 更新
        /// </summary>
        protected override void doUpdate()
        {
            // Moves each decal queued by createPrefab into the list for its scene, so a decal
            // spawned this frame is recorded by the next update.
            base.doUpdate();

            // キューのデカール情報を保管
            lock (LockObject)
            {
                if (PreSaveInfoList.Count > 0)
                {
                    foreach (var preInfo in PreSaveInfoList)
                    {
                        // The hash is computed now from the decal's current folder, through the
                        // folderHash property, rather than when it was queued.
                        var folderHash = preInfo.folderHash;
                        DecalInfoList infoList = null;
                        if (folderHash != null)
                        {
                            if (!SavedDecalsInScene.TryGetValue((uint)folderHash, out infoList))
                            {
                                infoList = new DecalInfoList(); // 初回だけnewが発生する
                                SavedDecalsInScene.Add((uint)folderHash, infoList);
                            }
                        }
                        else
                        {
                            // Decals whose folder chain has no scene folder share the single root
                            // list.
                            infoList = SavedDecalsOnRoot;
                        }

                        infoList.add(preInfo);
                    }
                }
                // The queue is emptied inside the lock, so no entry added between draining and
                // clearing is lost.
                PreSaveInfoList.Clear();
            }
            
        }

        /// <summary>
        /// Walks up the parent chain to the nearest scene folder and hashes its path, so a decal in
        /// any subfolder of a scene is grouped with the rest of that scene. Returns null when no
        /// ancestor is a scene folder.
        /// </summary>
        private static uint? calcSceneHash(Folder folder)
        {
            while (folder != null)
            {
                if (folder.SceneFolder)
                {
                    return str.makeHash(folder.Path);
                }

                folder = folder.Parent;
            }

            return null;
        }

        /// <summary>
        /// Serializable form of the two record stores, with the per-scene dictionary flattened into
        /// a DicList.
        /// </summary>
        [System.Serializable]
        public class DecalSaveData
        {
            [DataMember]
            private SaveData.DicList<uint, DecalInfoList> DecalInfoListInScene = new SaveData.DicList<uint, DecalInfoList>();

            [DataMember]
            private DecalInfoList DecalInfoListOnRoot = new DecalInfoList();

            public void save(Dictionary<uint, DecalInfoList> decalInfoInScene, DecalInfoList decalInfoOnRoot)
            {
                // The dictionary is converted to list form for serialization, and the root list is
                // copied entry by entry.
                DecalInfoListInScene.convertDictionaryToList(decalInfoInScene);
                DecalInfoListOnRoot.copyFrom(decalInfoOnRoot);
            }
            public void restore(ref Dictionary<uint, DecalInfoList> decalInfoInScene, ref DecalInfoList decalInfoOnRoot)
            {
                decalInfoInScene = DecalInfoListInScene.convertListToDictionary();
                decalInfoOnRoot.copyFrom(DecalInfoListOnRoot);
            }
        }

        /// <summary>
        /// Fixed-capacity ring of DecalInfo slots; OldestIndex marks the slot that the next add
        /// overwrites once the list is full.
        /// </summary>
        [System.Serializable]
        public class DecalInfoList
        {
            [DataMember]
            private List<DecalInfo> InfoList = new List<DecalInfo>(MaxDecalNumPerScene);

            [DataMember]
            private int OldestIndex;

            /// <summary>
            /// Below capacity the list grows; once full it reuses slots in order. For example, with
            /// 100 entries and OldestIndex 99, slot 99 is overwritten and OldestIndex wraps to 0.
            /// </summary>
            public void add(PreSaveInfo preInfo)
            {
                if (InfoList.Count < MaxDecalNumPerScene)
                {
                    var info = new DecalInfo();
                    info.set(preInfo);
                    InfoList.Add(info);
                    return;
                }

                // 容量がいっぱいの場合、最も古いデカールの情報を今入ってきたデカールの情報で上書きする
                var oldestInfo = InfoList[OldestIndex];
                OldestIndex = (OldestIndex + 1) % InfoList.Count;
                // DecalInfo.set destroys the decal the slot was tracking, so overwriting a slot
                // also removes that decal from the scene.
                oldestInfo.set(preInfo);
            }

            public void copyFrom(DecalInfoList infoList)
            {
                OldestIndex = infoList.OldestIndex;
                InfoList.Clear();
                // Only references are copied, so both lists share the same DecalInfo objects.
                InfoList.AddRange(infoList.InfoList);
            }
            public void clear()
            {
                OldestIndex = 0;
                InfoList.Clear();
            }
            public IEnumerable<DecalInfo> getEnumerator()
            {
                // Returns the internal list itself, not a copy.
                return InfoList;
            }
        }

        /// <summary>
        /// One saved decal: type, container index, box, UV offset, timeline state and dry ratio.
        /// Decal is not a DataMember, so the live object reference is not serialized.
        /// </summary>
        [System.Serializable]
        public class DecalInfo
        {
            [DataMember]
            private Type DecalType;

            [DataMember]
            private int Index;

            [DataMember]
            private vec3 Extent = vec3.Zero;

            [DataMember]
            private vec3 Position = vec3.Zero;

            [DataMember]
            private vec3 Angle = vec3.Zero;

            [DataMember]
            private Float2 UVOffset = Float2.Zero;

            [DataMember]
            private bool IsPlayTimeline;

            [DataMember]
            private float DryRatio;

            private VolumeDecal Decal;

            public void set(PreSaveInfo info)
            {
                // The slot is being reused, so the decal it held is destroyed before the new one
                // is recorded.
                if (Decal != null)
                {
                    GameObject.destroy(Decal.GameObject);
                    Decal = null;
                }

                DecalType = info.decalType;
                Index = info.index;

                var decal = info.decal;
                var obb = decal.Obb;
                Extent = obb.Extent;
                Position = obb.Position;
                Angle = obb.RotateAngle;
                // The box and UV offset are read when the entry is drained in doUpdate, not when
                // the decal was spawned.
                UVOffset = decal.UVOffset;

                // 復元用に保持
                Decal = decal;

                // 途中から再生か
                var timeline = decal.GameObject.getComponent<Timeline>();
                // A timeline that exists and is not Discarded is recorded as still playing.
                if (timeline != null && timeline.PlayState != PlayState.Discarded)
                {
                    IsPlayTimeline = true;
                }

                // 自動乾燥コンポーネントから乾燥状態を取得
                var drier = decal.GameObject.getComponent<Drier>();
                if (drier != null)
                {
                    // The Drier then writes this entry's DryRatio on every update, so the saved
                    // ratio follows the fade.
                    drier.setDecalInfo(this);
                }
            }
            public void setDryRatio(float ratio)
            {
                DryRatio = ratio;
            }

            public VolumeDecal createDecal()
            {
                // The box is rebuilt from the saved extent, rotation angle and position.
                OBB obb = new OBB(Extent, Angle, Position);
                // restoreDecalPrefab returns null when there is no container instance or the
                // prefab is invalid, and then no decal is restored.
                var decal = restoreDecalPrefab(DecalType, obb, Index);
                if (decal == null)
                    return null;
                decal.UVOffset = UVOffset;
                // Both the base and normal UV offsets come from the single saved UVOffset.
                decal.NormalUVOffset = UVOffset;

                Decal = decal;

                // 途中から再生か
                var timeline = decal.GameObject.getComponent<Timeline>();
                if (timeline != null)
                {
                    // A timeline that was playing when saved jumps to its end frame and plays in
                    // reverse; otherwise it is discarded.
                    if (IsPlayTimeline)
                    {
                        timeline.Frame = timeline.EndFrame;
                        timeline.PlayState = PlayState.PlayReverse;
                    }
                    else
                    {
                        timeline.PlayState = PlayState.Discarded;
                    }
                }

                // 自動乾燥コンポーネントに乾燥度合の割合を設定
                var drier = decal.GameObject.getComponent<Drier>();
                if (drier != null)
                {
                    // Resumes drying from the saved progress instead of from fully wet.
                    drier.setDryRatio(DryRatio);
                }

                return decal;
            }
        }

        /// <summary>
        /// キュー格納用データ
        /// </summary>
        public class PreSaveInfo
        {
            /// <summary>
            /// Set only through set; the properties below expose these values read-only.
            /// </summary>
            private Type DecalType;
            private int Index;
            private VolumeDecal Decal;

            /// <summary>
            /// Evaluated on every read from the decal's current folder, through calcSceneHash.
            /// </summary>
            public uint? folderHash { get { return VolumeDecalContainer.calcSceneHash(Decal.GameObject.Folder); } }
            public Type decalType { get { return DecalType; } }
            public int index { get { return Index; } }
            public VolumeDecal decal { get { return Decal; } }

            public void set(Type type,int index, VolumeDecal decal)
            {
                DecalType = type;
                Index = index;
                Decal = decal;
            }
        }

        /// <summary>
        /// Fades a decal's opacity and HSV value linearly from their values at awake down to the
        /// configured minimums, over Sec seconds of elapsed time.
        /// </summary>
        private class Drier : Behavior
        {
            private VolumeDecal Decal;  // 乾かす対象のデカール
            private float OriginalOpacity;  // 元の透明度
            private Float3 OriginalHSV; // 元の色(HSV)
            private float MinOpacity;   // 最小透明度
            private float MinValue; // 最小明度
            private float Timer;    // 乾燥処理時間(秒)
            private float Sec;  // 乾くまでの秒数
            private DecalInfo Info;

            /// <summary>
            /// Lies between 0 and 1 as long as Sec is positive, because update clamps Timer to Sec.
            /// </summary>
            public float currentDryRatio { get { return Timer / Sec; } }

            /// <summary>
            /// 設定
            /// </summary>
            /// <param name="frame">乾ききるのフレーム数(血・水専用)</param>
            /// <param name="minOpacity">乾ききった時の透明度(血・水専用)</param>
            /// <param name="minValue">乾ききった時の明度(血・水専用)</param>
            public void setup(float frame, float minOpacity, int minValue)
            {
                MinOpacity = minOpacity;
                MinValue = minValue / 100.0f;
                Timer = 0.0f;
                Sec = frame / 60.0f;
            }

            public void setDecalInfo(DecalInfo info)
            {
                Info = info;
            }

            public void setDryRatio(float ratio)
            {
                // Converts a saved ratio back to elapsed time: ratio 0.5 with Sec 900 gives Timer
                // 450.
                Timer = ratio * Sec;
            }

            public override void awake()
            {
                base.awake();

                // Captures the starting opacity and base colour; the byte channels are scaled to
                // 0..1 before conversion to HSV.
                Decal = GameObject.getComponent<VolumeDecal>();
                OriginalOpacity = Decal.Opacity;
                Color col = Decal.BaseColorMod;
                Float3 rgb = new Float3(col.r / 255.0f, col.g / 255.0f, col.b / 255.0f);
                OriginalHSV = Util.RGB2HSV(rgb);
            }

            public override void update()
            {
                base.update();

                // Timer accumulates real elapsed seconds and is clamped, so it never passes Sec.
                Timer += Application.ElapsedSecond;
                Timer = math.min(Timer, Sec);

                // When drying completes, the final values are applied and the component disables
                // itself, so updates stop.
                if (Timer >= Sec)
                {
                    Enabled = false;
                    Decal.Opacity = MinOpacity;
                    setColorV(MinValue);
                }
                else
                {
                    float rate = currentDryRatio;
                    // Linear blend: with original opacity 1.0, MinOpacity 0.7 and rate 0.5, the
                    // opacity becomes 0.85.
                    Decal.Opacity = ((OriginalOpacity - MinOpacity) * (1.0f - rate)) + MinOpacity;
                    // Same blend on HSV value: with an original value of 0.8, MinValue 0.03 and
                    // rate 0.5, v becomes 0.415.
                    float v = ((OriginalHSV.z - MinValue) * (1.0f - rate)) + MinValue;
                    setColorV(v);
                }
                
                // Runs on the final update too, so the saved ratio reaches 1.
                if (Info != null)
                {
                    Info.setDryRatio(currentDryRatio);
                }
            }

            private void setColorV(float value)
            {
                // Hue and saturation stay as they were at awake; only the value changes. The byte
                // casts truncate, and alpha is left unchanged.
                var hsv = new Float3(OriginalHSV.x, OriginalHSV.y, value);
                var rgb = Util.HSV2RGB(hsv);
                Color col = Decal.BaseColorMod;
                col.r = (byte)(rgb.x * 255.0f);
                col.g = (byte)(rgb.y * 255.0f);
                col.b = (byte)(rgb.z * 255.0f);
                Decal.BaseColorMod = col;
            }
        }
    }
}
