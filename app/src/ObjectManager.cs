/*
 * Keeps one registry of game objects for the scene and looks them up. Objects are filed per Group
 * in ManagedObjects and their ObjectLabel components per Group in ManagedLabels. ObjectContainer
 * components sit in a flat list, and behaviors are filed separately per ListType. The constructor
 * sizes the per-group lists, doAwake fills ManagedObjects from the scene's tags, and labels join
 * and leave through addManagedObject and removeManagedObject. Lookups try registered objects or
 * labels first; several overloads then fall back to containers, the player, or a recursive walk of
 * the current scene's transforms.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Singleton behavior that holds the registry; getPlayers and getPlayerList reach it through
    /// the inherited Instance rather than through this.
    /// </summary>
    [UpdateOrder(-120)]
    [MenuCategory("Behavior/System/")]
    public class ObjectManager : SingletonBehavior<ObjectManager>
    {
        // Behavior list begin ==========================

        public enum ListType
        {
            EnemySave,
            Item,
            OtherObjectSave,
            DoorPush,
            InteractObjectBase,
            TriggerInAction,
            TriggerActionAreaHit,
            MotionDestruct,
            RigidBodyDestruct,
            GimmickActiveControl,
            ItemDropDestruct,
            EnemyExistZone,
            PlayerExistZone,
            Em2000GrappleZone,
            LookAtMarkerZone,
            TimeLineKicker,
            /// <summary>
            /// _Max is 16, which is the number of lists in BehaviorListArray, so it counts the
            /// types and is not a valid index.
            /// </summary>
            _Max
        }
        /// <summary>
        /// Holds one list per ListType value, in the same order, so EnemySave uses index 0 and
        /// TimeLineKicker uses index 15. A value added before _Max needs a matching new List here,
        /// or its index falls past the end of the array.
        /// </summary>
        List<Behavior>[] BehaviorListArray =
        {
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
            new List<Behavior>(),
        };
        
        // 追加
        public void addBehaviorList(ListType type, Behavior comp) {
            // Locks on the array object itself, the same monitor that delBehaviorList takes, so
            // adds and removes on any list are serialized with each other. There is no duplicate
            // check, so a behavior registered twice is stored twice.
            lock (BehaviorListArray) {
                BehaviorListArray[(int)type].Add(comp);
            }
        }
        // 削除
        public void delBehaviorList(ListType type, Behavior comp) {
            // Remove drops only the first matching entry, so a behavior added twice needs two
            // calls; removing one that is absent does nothing.
            lock (BehaviorListArray) {
                BehaviorListArray[(int)type].Remove(comp);
            }
        }
        // 取得
        public List<Behavior> getBehaviorList(ListType type)
        {
            // Returns the stored list itself and takes no lock, so callers see later adds and
            // removes, and any changes they make go straight into the registry.
            return BehaviorListArray[(int)type];
        }
        public List<T> getBehaviorList<T>(ListType type) where T : Behavior
        {
            // ConvertAll builds a new list, so the result is a snapshot. Each element is cast to
            // T, and an element of another type makes the cast throw InvalidCastException.
            return BehaviorListArray[(int)type].ConvertAll(obj => (T)obj);
        }


        // Behavior List end ==========================


        // Registration ==========================

        public void addManagedObject(ObjectLabel objectLabel)
        {
            // A null label is ignored; otherwise both the label and its GameObject are filed under
            // the group stored in the label's objectID.
            if (objectLabel != null)
            {
                addManagedLabel(objectLabel);
                addManagedObject(objectLabel.objectID.group, objectLabel.GameObject);
            }
        }

        /// <summary>
        /// Undoes addManagedObject(ObjectLabel) using the label's current objectID.group, so the
        /// group must be the same one used at registration, or the entries stay in the old group's
        /// lists.
        /// </summary>
        public void removeManagedObject(ObjectLabel objectLabel)
        {
            if (objectLabel != null)
            {
                removeManagedLabel(objectLabel);
                removeManagedObject(objectLabel.objectID.group, objectLabel.GameObject);
            }
        }

        /// <summary>
        /// The Contains check under the lock keeps each GameObject at most once per group, though
        /// the same object may still sit in several groups.
        /// </summary>
        public void addManagedObject(Group group, GameObject go)
        {
            lock (ManagedObjects)
            {
                if (ManagedObjects[(int)group].Contains(go))
                    return; // 登録済み
                ManagedObjects[(int)group].Add(go);
            }
        }

        public void removeManagedObject(Group group, GameObject go)
        {
            lock (ManagedObjects)
            {
                ManagedObjects[(int)group].Remove(go);
            }
        }

        /// <summary>
        /// Files the label in the list for its objectID.group, at most once per group. objectLabel
        /// must be non-null, because its group is read before any check.
        /// </summary>
        public void addManagedLabel(ObjectLabel objectLabel)
        {
            lock (ManagedLabels)
            {
                if (ManagedLabels[(int)objectLabel.objectID.group].Contains(objectLabel))
                    return; // 登録済み
                ManagedLabels[(int)objectLabel.objectID.group].Add(objectLabel);
            }
        }

        public void removeManagedLabel(ObjectLabel objectLabel)
        {
            lock (ManagedLabels)
            {
                ManagedLabels[(int)objectLabel.objectID.group].Remove(objectLabel);
            }
        }

        /// <summary>
        /// Containers are appended without a duplicate check, so a container added twice is
        /// searched twice and needs two removals.
        /// </summary>
        public void addManagedContainer(ObjectContainer container)
        {
            lock (ManagedContainers)
            {
                ManagedContainers.Add(container);
            }
        }

        public void removeManagedContainer(ObjectContainer container)
        {
            lock(ManagedContainers)
            {
                ManagedContainers.Remove(container);
            }
        }

        //==================================

        /// <summary>
        /// 現在のシーン全体からタグを指定して条件に合う最初のGOを探す
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        public static GameObject findObjectWithTag(string tagName, Predicate<GameObject> match)
        {
            // Tag matching is done by the scene. The first element of the returned array that
            // satisfies match is returned, and a null array or no match gives null.
            GameObject[] gameObjects = SceneManager.CurrentScene.findGameObjectsWithTag(tagName);
            if (gameObjects != null)
            {
                foreach (var obj in gameObjects)
                {
                    if (match(obj))
                    {
                        return obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 現在のシーン全体からタグを指定してGOを全て取得する
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static GameObject[] findObjectsWithTag(string tagName)
        {
            // Hands back the scene's array as it comes, with no null check and no copy into a
            // list.
            return SceneManager.CurrentScene.findGameObjectsWithTag(tagName);
        }

        public static List<GameObject> findObjectListWithTag(string tagName)
        {
            List<GameObject> list = new();
            gatherObjectListWithTag(list, tagName);
            return list;

        }

        public static List<GameObject> findObjectListWithTag(string tagName, Predicate<GameObject> match)
        {
            List<GameObject> list = new();
            gatherObjectListWithTag(list, tagName, match);
            return list;
        }

        public static void gatherObjectListWithTag(List<GameObject> list, string tagName)
        {
            // Appends every tagged object, in scene order, after whatever the list already holds.
            list.AddRange(SceneManager.CurrentScene.findGameObjectsWithTag(tagName));
        }

        /// <summary>
        /// 現在のシーン全体からタグを指定して条件に合うGOを全てリストに追加する
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tagName"></param>
        /// <param name="match"></param>
        public static void gatherObjectListWithTag(List<GameObject> list, string tagName, Predicate<GameObject> match)
        {
            GameObject[] gameObjects = SceneManager.CurrentScene.findGameObjectsWithTag(tagName);
            // A null result from the scene leaves the list unchanged; matching objects are
            // appended after the list's existing contents, in scene order.
            if(gameObjects != null)
            {
                foreach (var obj in gameObjects)
                {
                    if (match(obj))
                    {
                        list.Add(obj);
                    }
                }
            }
        }


        public GameObject findObject(Group group, QueryInfo queryInfo = null)
        {
            // A Group value outside ManagedObjects gives null, and so does every value after
            // doOnDestroy has cleared the outer list. With a query, Find returns the first
            // registered object it accepts; without one, it returns the earliest-registered object
            // of the group, or null for an empty group.
            if((int)group < ManagedObjects.Count)
            {
                if(queryInfo != null)
                {
                    return ManagedObjects[(int)group].Find(queryInfo.query);
                }
                else if (ManagedObjects[(int)group].Count > 0) {
                    return ManagedObjects[(int)group][0];
                }
            }
            return null;
        }

        public GameObject[] findObjects(Group group, QueryInfo queryInfo = null)
        {
            if ((int)group < ManagedObjects.Count)
            {
                var list = findObjectList(group, queryInfo);
                // The array is a copy, so changes to it never reach the registry; an out-of-range
                // group gives an empty array.
                return list.ToArray();
            }
            return new GameObject[0];
        }

        public List<GameObject> findObjectList(Group group, QueryInfo queryInfo = null)
        {
            if ((int)group < ManagedObjects.Count)
            {
                if (queryInfo != null)
                {
                    return ManagedObjects[(int)group].FindAll(queryInfo.query);
                }
                else
                {
                    // Without a query this returns the group's internal list itself, so adding to
                    // or removing from the result changes the registry. The FindAll branch returns
                    // a new list instead.
                    return ManagedObjects[(int)group];
                }
            }
            return new List<GameObject>();
        }

        public GameObject[] findObjects(GroupFlag groupFlag, QueryInfo queryInfo = null)
        {
            var list = new List<GameObject>();
            gatherObjectList(list, groupFlag, queryInfo);
            return list.ToArray();
        }

        public List<GameObject> findObjectList(GroupFlag groupFlag, QueryInfo queryInfo = null)
        {
            var list = new List<GameObject>();
            gatherObjectList(list, groupFlag, queryInfo);
            return list;
        }

        public void gatherObjectList(List<GameObject> list, Group group, QueryInfo queryInfo = null)
        {
            if ((int)group < ManagedObjects.Count)
            {
                if (queryInfo != null)
                {
                    // Matches are appended after the list's existing contents with no duplicate
                    // check, so an object already in the list can appear twice.
                    list.AddRange(ManagedObjects[(int)group].FindAll(queryInfo.query));
                }
                else
                {
                    list.AddRange(ManagedObjects[(int)group]);
                }
            }
        }

        public void gatherObjectList(List<GameObject> list, GroupFlag groupFlag, QueryInfo queryInfo = null)
        {
            // Each Group value v tests bit 1 << v of the flag. For example, a flag of 5 (bits 0
            // and 2) gathers the groups with values 0 and 2, in the ascending order that
            // Enum.GetValues returns.
            foreach (int value in Enum.GetValues(typeof(Group)))
            {
                if ((groupFlag & (GroupFlag)(1 << value)) != 0)
                {
                    if (queryInfo != null)
                    {
                        list.AddRange(ManagedObjects[value].FindAll(queryInfo.query));
                    }
                    else
                    {
                        list.AddRange(ManagedObjects[value]);
                    }
                }
            }
        }

        // ObjectName（重複可能性あり）でGOを検索 ※使用はお勧めしない
        public GameObject findObject(string objectName)
        {
            // Labelが無いと対象なし
            foreach (var groupLabels in ManagedLabels)
            {
                foreach (var label in groupLabels)
                {
                    // Labels are scanned group by group in index order, and in registration order
                    // within a group. The first valid label whose objectName matches returns its
                    // GameObject, so with duplicate names the earlier group wins. Objects
                    // registered without a label are never found by name.
                    if (label.objectID.isValid && label.objectID.objectName == objectName)
                    {
                        return label.GameObject;
                    }
                }
            }

            // コンテナに登録されているか
            {
                // Containers are tried only when no label matched, in the order they were added.
                var obj = findObjectInContainer(objectName);
                if (obj != null)
                    return obj;
            }

            return null;
        }

        // objectNameHash(32bit)でListからGOを検索
        public GameObject findObject(uint objectNameHash)
        {
            // Labelが無いと対象なし
            foreach (var groupLabels in ManagedLabels)
            {
                foreach (var label in groupLabels)
                {
                    // Same search, keyed by nameHash; a hash shared by two labels returns the one
                    // found first in group order.
                    if (label.objectID.isValid && label.objectID.nameHash == objectNameHash)
                    {
                        return label.GameObject;
                    }
                }
            }

            // コンテナに登録されているのを検索
            {
                var obj = findObjectInContainer(objectNameHash);
                if (obj != null)
                    return obj;
            }

            return null;
        }

        // fullhashでListからGOを検索
        public GameObject findObjectByFullHash(uint fullhash)
        {
            // Labelが無いと対象なし
            foreach (var groupLabels in ManagedLabels)
            {
                foreach (var label in groupLabels)
                {
                    // Only labels are searched, with no container fallback, so an object without a
                    // label is never found here.
                    if (label.objectID.isValid && label.objectID.fullHash == fullhash)
                    {
                        return label.GameObject;
                    }
                }
            }
            return null;
        }

        // グループを指定してfullhashでListからGOを検索
        public GameObject findObjectByFullHash(uint fullhash, Group group)
        {
            // Labelが無いと対象なし
            foreach (var label in ManagedLabels[(int)group])
            {
                if (label.objectID.isValid && label.objectID.fullHash == fullhash)
                {
                    return label.GameObject;
                }
            }
            // After a miss in the Player group this returns getPlayer() whatever fullhash is, so
            // the player returned may carry a different hash from the one asked for.
            if(group == Group.Player)
            {
                return getPlayer();
            }

            return null;
        }

        /// <summary>
        /// マネージャに登録されたコンテナの情報を基に検索。
        /// </summary>
        /// <param name="objectName"></param>
        /// <returns>見つけられなかったらnull</returns>
        public GameObject findObjectInContainer(string objectName)
        {
            foreach (var container in ManagedContainers)
            {
                // Each container is asked in registration order, and the first non-null answer
                // wins.
                GameObject obj = container.getTargetGameObject(objectName);
                if (obj != null)
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// マネージャに登録されたコンテナの情報を基に検索。
        /// </summary>
        /// <param name="objectNameHash"></param>
        /// <returns>見つけられなかったらnull</returns>
        public GameObject findObjectInContainer(uint objectNameHash)
        {
            foreach (var container in ManagedContainers)
            {
                GameObject obj = container.getTargetGameObject(objectNameHash);
                if (obj != null)
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// コンテナ名が指定されていれば検索のスピードアップが望める
        /// </summary>
        /// <param name="containerName">コンテナCompを持っているGO名</param>
        /// <param name="objectName">探したいゲームオブジェクト名</param>
        /// <returns></returns>
        public GameObject findObjectInContainer(string containerName, string objectName)
        {
            foreach (var container in ManagedContainers)
            {
                // The name comparison is exact and case-sensitive, and every container with that
                // name is tried, not just the first.
                if (container.GameObject.Name == containerName)
                {
                    GameObject obj = container.getTargetGameObject(objectName);
                    if (obj != null)
                        return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 現在のシーン内を検索する
        /// 検索方法が特殊なため使用は推奨しない
        /// </summary>
        /// <param name="objectName"></param>
        /// <returns>見つけられなかったらnull</returns>
        public static GameObject findObjectInCurrentScene(string objectName)
        {
            // Returns the first transform whose GameObject name equals objectName; when names
            // repeat, findChildren's search order decides which one that is.
            Transform objTrans = findChildren(SceneManager.CurrentScene.Children, objectName);
            if(objTrans != null)
            {
                return objTrans.GameObject;
            }
            return null;
        }

        // ObjectIDでListからGOを検索
        public GameObject findObject(ObjectID objectId, QueryInfo queryInfo = null)
        {
            // ここでサーチする条件を再定義して既存のメソッドを実行する
            GameObject obj = findObject(objectId.group, new QueryInfo(obj => hasSameObjectID(obj, objectId)));

            // この中に渡されたセカンド条件を満たしてる？
            if (obj != null && (queryInfo == null || queryInfo.query(obj)))
            {
                // Only the first object whose label matches objectId is tested against queryInfo.
                // If it fails, null is returned even when a later object with the same ID would
                // pass.
                return obj;
            }
            return null;
        }

        // ObjectIDで登録GOの検索→見つからなければコンテナから検索
        public GameObject findObjectWithContainer(ObjectID objectId, bool findScene = false)
        {
            // The fallbacks run in order: registered objects by ID, then getPlayer() for Player
            // IDs, then containers by objectName. Each step runs only if the earlier ones found
            // nothing.
            var go = findObject(objectId, null);
            if (go == null && objectId.group == Group.Player)
                go = getPlayer();
            if (go == null)
            {
                go = findObjectInContainer(objectId.objectName);
            }

            // 最終手段としてシーン内からの検索を行う
            if (go == null && findScene && objectId.group == Group.Etc && objectId.isValidObjectName)
            {
                // The scene walk runs only when the caller asks for it, and only for Etc IDs that
                // have a valid object name.
                go = findObjectInCurrentScene(objectId.objectName);
            }

            return go;
        }

        public List<GameObject> findObjectList(ObjectID objectId, QueryInfo queryInfo = null)
        {
            var list = new List<GameObject>();
            gatherObjectList(list, objectId, queryInfo);

            return list;
        }
        public List<GameObject> findObjectList(ObjectID[] objectIds, QueryInfo queryInfo = null)
        {
            var list = new List<GameObject>();
            gatherObjectList(list, objectIds, queryInfo);

            return list;
        }
        public GameObject[] findObjects(ObjectID objectId, QueryInfo queryInfo = null)
        {
            var list = findObjectList(objectId, queryInfo);
            return list.ToArray();
        }
        public GameObject[] findObjects(ObjectID[] objectIds, QueryInfo queryInfo = null)
        {
            var list = findObjectList(objectIds, queryInfo);
            return list.ToArray();
        }

        public void gatherObjectList(List<GameObject> list, ObjectID objectId, QueryInfo queryInfo = null)
        {
            // objectIdの条件を満たすのを検索
            gatherObjectList(list, objectId.group, new QueryInfo(obj => hasSameObjectID(obj, objectId)));

            // 条件に合わないものは削除
            if (queryInfo != null)
            {
                // RemoveAll filters the whole list, so entries the caller placed in it before this
                // call are also removed when they fail queryInfo.
                list.RemoveAll(obj => !queryInfo.query(obj));
            }
        }
        public void gatherObjectList(List<GameObject> list, ObjectID[] objectIds, QueryInfo queryInfo = null)
        {
            // 各IDに該当する項目を検索して追加する
            foreach (var objectId in objectIds)
            {
                // An object that matches more than one of the IDs is appended once for each ID it
                // matches.
                gatherObjectList(list, objectId.group, new QueryInfo(obj => hasSameObjectID(obj, objectId)));
            }

            // 条件に合わないものは削除
            if (queryInfo != null)
            {
                // As in the single-ID overload, the filter runs over the entire list, including
                // entries that were already in it.
                list.RemoveAll(obj => !queryInfo.query(obj));
            }
        }

        //=====================

        // これはインスタンスを作ると必ず想定される項目なので例外
        public GameObject getPlayer()
        {
            // This is the live Player list, not a copy.
            var players = findObjectList(Group.Player);
            if (players.Count > 0)
            {
                for (var i = 0; i < players.Count; i++)
                {
                    // Prefers the first non-null player whose Update flag is set. If none
                    // qualifies, it falls back to players[0], which may be null or not updating.
                    if (players[i] != null && players[i].Update)
                    {
                        return players[i];
                    }
                }
                return players[0];
            }
            return null;
        }

        public GameObject getPlayer(PlayerID playerId)
        {
            // Wraps the PlayerID in an ObjectID and goes through findObjectWithContainer with
            // findScene left false, so the scene walk is never used here.
            var objId = new ObjectID(playerId);
            return findObjectWithContainer(objId);
        }

        public GameObject[] getPlayers()
        {
            // Goes through the singleton Instance rather than this; the array is a copy of the
            // Player group.
            return Instance.findObjects(Group.Player);
        }

        public List<GameObject> getPlayerList()
        {
            // Returns the Player group's internal list itself, as findObjectList does when there
            // is no query.
            return Instance.findObjectList(Group.Player);
        }

        //=====================


        /// <summary>
        /// GameObjectのObjectLabelの情報が一致するかを判定する。
        /// </summary>
        /// <param name="go"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool hasSameObjectID(GameObject go, ObjectID id)
        {
            // An object without an ObjectLabel never matches; otherwise
            // ObjectLabel.hasSameObjectID makes the comparison.
            var comp = go.getComponent<ObjectLabel>();
            return comp != null && comp.hasSameObjectID(id);
        }

        /// <summary>
        /// Follows the same pattern as the helpers beside it: a missing label means false, and
        /// otherwise the label decides.
        /// </summary>
        public static bool hasSameGroupObjectID(GameObject go, ObjectID id)
        {
            var comp = go.getComponent<ObjectLabel>();
            return comp != null && comp.hasSameGroupObjectID(id);
        }

        public static bool hasSameGroupObjectID(GameObject go, Group group)
        {
            var comp = go.getComponent<ObjectLabel>();
            return comp != null && comp.hasSameGroupObjectID(group);
        }

        public static bool hasSameCategoryObjectID(GameObject go, string categoryName)
        {
            var comp = go.getComponent<ObjectLabel>();
            return comp != null && comp.hasSameCategoryObjectID(categoryName);
        }



        //=====================

        /// <summary>
        /// GameObjectのObjectIDからPlayerIDを返す。無ければnull
        /// </summary>
        /// <returns></returns>
        public static PlayerID? getPlayerID(GameObject go)
        {
            var id = findObjectID(go);
            if (id == null)
                return null;
            return id.getPlayerID();
        }

        public static EnemyID? getEnemyID(GameObject go)
        {
            var id = findObjectID(go);
            if (id == null)
                return null;
            return id.getEnemyID();
        }

        // GameObjectからObjectIDを探す
        public static ObjectID findObjectID(GameObject obj)
        {
            // Reads objectID from the GameObject's ObjectLabel component. A GameObject without one
            // gives null, which getPlayerID and getEnemyID pass on as null.
            var comp = obj.getComponent<ObjectLabel>();
            if (comp != null)
            {
                return comp.objectID;
            }
            return null;
        }


        // ==============================================================
        // ==============================================================

        // Managed object containers
        private List<List<GameObject>> ManagedObjects = new();

        // Object label containers
        private List<List<ObjectLabel>> ManagedLabels = new();

        //マネージャが管理する親コンテナリスト
        private List<ObjectContainer> ManagedContainers = new();
        public ObjectManager()
        {
            // Runs in the constructor so that every group slot exists before doAwake or any
            // registration indexes into ManagedObjects or ManagedLabels.
            setupList();
        }


        /// <summary>
        /// コンテナ存在確認
        /// </summary>
        /// <param name="containerName"></param>
        /// <returns></returns>
        public bool isExistContainer(string containerName)
        {
            foreach (var container in ManagedContainers)
            {
                // This is an exact, case-sensitive match on the container GameObject's name.
                if (container.GameObject.Name == containerName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// コンテナの中に特定の登録項目が含まれているか
        /// </summary>
        /// <param name="containerName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public bool isRegistObjectInContainer(string containerName, string objectName)
        {
            foreach (var container in ManagedContainers)
            {
                if (container.GameObject.Name == containerName)
                {
                    foreach (var target in container.ObjectTargetList)
                    {
                        if (target.GameObjName == objectName)
                        {
                            // A target counts only when its name matches and its GameObj reference
                            // is not empty. Other containers sharing the name are still checked if
                            // this one has no such target.
                            if(!target.GameObj.IsEmpty)
                                return true;
                        }
                    }
                }
            }
            return false;
        }


        protected override void doAwake()
        {
            // Fills ManagedObjects directly from scene tags; for example, every object tagged
            // Enemy goes into Group.Enemy. These entries get no labels, so name and hash lookups
            // do not see them, and a later addManagedObject for the same object in the same group
            // is skipped by its Contains check.
            base.doAwake();

            {
                GameObject[] pcs = SceneManager.CurrentScene.findGameObjectsWithTag("Player");
                this.addManagedObjects(Group.Player, pcs);
            }
            {
                GameObject[] enemies = SceneManager.CurrentScene.findGameObjectsWithTag("Enemy");
                this.addManagedObjects(Group.Enemy, enemies);
            }

            {
                GameObject[] enemies = SceneManager.CurrentScene.findGameObjectsWithTag("Weapon");
                this.addManagedObjects(Group.Weapon, enemies);
            }
            {
                GameObject[] enemies = SceneManager.CurrentScene.findGameObjectsWithTag("Item");
                this.addManagedObjects(Group.Item, enemies);
            }
            {
                GameObject[] enemies = SceneManager.CurrentScene.findGameObjectsWithTag("Prop");
                this.addManagedObjects(Group.Prop, enemies);
            }
        }
        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // Clearing the outer list removes every group slot, so findObject(Group) and
            // findObjectList(Group) return null or an empty list afterwards.
            this.ManagedObjects.Clear();
            this.ManagedContainers.Clear();

        }

        /// <summary>
        /// for internal use only.
        /// </summary>
        private void setupList()
        {

            // グループ数分の空リストを用意する
            Array groups = Enum.GetValues(typeof(Group));
            // Grows the outer list to one slot per Group value. The loop below then puts a fresh
            // list at the index equal to each value, which needs Group values to run from zero
            // without gaps; five values, for example, must be 0 to 4.
            while (this.ManagedObjects.Count < groups.Length)
            {
                this.ManagedObjects.Add(new List<GameObject>());
            }


            foreach (int group in groups)
            {
                this.ManagedObjects[group] = new List<GameObject>();
            }

            // Labels get the same layout, so ManagedObjects[i] and ManagedLabels[i] both belong to
            // the Group whose value is i.
            while (this.ManagedLabels.Count < groups.Length)
            {
                this.ManagedLabels.Add(new List<ObjectLabel>());
            }


            foreach (int group in groups)
            {
                this.ManagedLabels[group] = new List<ObjectLabel>();
            }
        }

        private void addManagedObjects(Group group, GameObject[] objects)
        {
            // Appends the whole array as it is, with no Contains check, so duplicates are kept.
            this.ManagedObjects[(int)group].AddRange(objects);
        }



        private static Transform findChild(IEnumerable<Transform> children, string name)
        {
            // Looks at direct children only; the first one with an exact name match wins.
            foreach (var child in children)
            {
                if (child.GameObject.Name == name)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// シーン内のゲームオブジェクトを出来る限り潜って探し出す
        /// </summary>
        /// <param name="children"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Transform findChildren(IEnumerable<Transform> children, string name)
        {
            // Each level checks all of its own children before going deeper, then recurses into
            // each child in turn. With roots A and B, a grandchild of A is found before a child of
            // B, but a child of A beats any grandchild of A.
            var child = findChild(children, name);
            if (child != null)
                return child;

            foreach (var trans in children)
            {
                child = findChildren(trans.Children, name);
                if (child != null)
                    return child;
            }
            return null;
        }


        private void setupUpdater(int no, Action updateMethod)
        {
            // The child is named "Updater" followed by the number, so no 3 gives "Updater3", and
            // it is parented under this manager's GameObject.
            GameObject go = GameObject.create("Updater" + no);
            Util.connectParent(this.GameObject, go, false);

            ObjectManagerUpdater updater = go.createComponent<ObjectManagerUpdater>();
            // Each call creates a new GameObject and a new updater component, so a handler passed
            // to two calls is held by two separate updaters.
            updater.UpdateHandler += updateMethod;
        }


        public class SelectableContainerObjectName
        {
            public bool isValid
            {
                get
                {
                    // Both names must contain text that is not whitespace, so the default empty
                    // strings make a fresh instance invalid.
                    return !String.IsNullOrWhiteSpace(this.ContainerName) && !String.IsNullOrWhiteSpace(this.ObjectName);
                }
            }

            [via.attribute.TextEnumSelector("containerNames")]
            public string ContainerName = "";

            [via.attribute.TextEnumSelector("objectNames")]
            public string ObjectName = "";
        }


    }


}
