using System;
using System.Collections.Generic;

namespace app.AI {
    /// <summary>
    /// FollowPointを生成し、管理する
    /// </summary>
    [via.attribute.UpdateOrder(10)]
    [via.attribute.MenuCategory("Behavior/System/")]
    [via.attribute.Description("AI FollowPoint")] // リストに表示する追加Component説明
    public class AIFollowPointManager : SingletonBehavior<AIFollowPointManager>
    {
        /// <summary>
        /// FollowPointのPrefab
        /// </summary>
        [via.attribute.Description("FollowPointのPrefab")]
        [via.attribute.DataMember()]
        private via.Prefab AIFollowPointPrefab;

        /// <summary>
        /// FollowPointの生成情報
        /// </summary>
        [via.attribute.Description("FollowPointの生成情報")]
        [via.attribute.DataMember()]
        private List<OrderUnit> OrderUnits = new List<OrderUnit>();
        
        /// <summary>
        /// FollowPointの種類
        /// </summary>
        public enum PriorityType : int
        {
            MostHigh = 0,
            High = 1,
            Middle = 2,
            Low = 3,
            MostLow = 4,
        }
        
        /// <summary>
        /// FollowPointの生成情報
        /// </summary>
        public class OrderUnit
        {
            // FollowPointのZ方向のオフセット
            public float OffsetZ;
            // FollowPointのY方向の回転
            public float AngleY;
            // 優先度
            public PriorityType Priority;
        }

        /// <summary>
        /// 生成したFollowPointのリスト
        /// </summary>
        private List<AIFollowPoint> Units = new List<AIFollowPoint>();

        /// <summary>
        /// 生成したFollowPointのスタック
        /// </summary>
        private List<AIFollowPoint> UnitStack = new List<AIFollowPoint>();
        
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            // Without a valid prefab both lists stay empty, and every request returns null.
            if (AIFollowPointPrefab == null || AIFollowPointPrefab.Valid == false)
            {
                return;
            }

            Units.Clear();
            UnitStack.Clear();
            
            // Each OrderUnit creates exactly one follow point, parented to this object. Units and
            // UnitStack start with the same entries, so at first every point is available.
            OrderUnits.ForEach
            (o =>
                {
                    via.GameObject gameObject = AIFollowPointPrefab.instantiate();
                    AIFollowPoint unit = gameObject.getComponent<AIFollowPoint>();
                    unit.offsetZ = o.OffsetZ;
                    unit.angleY = o.AngleY;
                    unit.priority = o.Priority;
                    Util.connectParent(this.GameObject, gameObject);
                    Units.Add(unit);
                    UnitStack.Add(unit);
                }
            );
        }
        
        /// <summary>
        /// 更新
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();
            if (SingletonBehavior<AIWorldBlackBoard>.Instance == null)
            {
                return;
            }
            
            // The points stay enabled only while at least one Em4100 in the world blackboard has
            // an owner that is updating. Otherwise they are all disabled.
            bool isFollow = false;
            foreach (AIWorldBlackBoard.QueryEnemy queryEnemy in SingletonBehavior<AIWorldBlackBoard>.Instance.queryEnemies)
            {
                if (queryEnemy.enemyActionController == null ||  queryEnemy.enemyActionController.enemyID != EnemyID.Em4100)
                {
                    continue;
                }

                if (queryEnemy.owner == null || queryEnemy.owner.UpdateSelf == false)
                {
                    continue;
                }
                
                isFollow = true;
                break;
            }
            
            if (isFollow == false)
            {
                // The flag is written only when it differs from the wanted value, so a point
                // already in that state is left alone.
                Units.ForEach(u =>
                    {
                        if (u.GameObject.UpdateSelf == true)
                        {
                            u.GameObject.UpdateSelf = false;
                        }
                    }
                );
                return;
            }

            Units.ForEach(u =>
                {
                    if (u.GameObject.UpdateSelf == false)
                    {
                        u.GameObject.UpdateSelf = true;
                    }
                }
            );
        }

        /// <summary>
        /// 後処理
        /// </summary>
        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            foreach (AIFollowPoint unit in Units)
            {
                // Entries may already be gone by the time this object is destroyed, so they are
                // skipped rather than destroyed twice.
                if (unit == null || unit.GameObject == null)
                {
                    continue;
                }

                via.GameObject.destroy(unit.GameObject);
            }
            
            Units.Clear();
            UnitStack.Clear();
        }
    
        /// <summary>
        /// FollowPointを要求する
        /// </summary>
        /// <param name="target">指定FollowPoint(対象)</param>
        /// <returns>FollowPointデータ</returns>
        public AIFollowPoint requestFollowPoint(via.GameObject target)
        {
            // Only follow points still in UnitStack can be handed out. Removing one from the stack
            // is what marks it as taken until returnFollowPoint puts it back.
            lock (this)
            {
                if (UnitStack.Count == 0)
                {
                    return null;
                }

                AIFollowPoint candidate = null;
                // Enum.GetValues lists members in ascending numeric order, so MostHigh (0) is
                // searched first and MostLow (4) last.
                foreach (PriorityType priority in Enum.GetValues(typeof (PriorityType)))
                {
                    // 指定priorityのリストを作る
                    List<AIFollowPoint> list = UnitStack.FindAll(unit => unit.priority == priority );

                    // 最小距離を見つける
                    float minDistance = float.MaxValue;
                    // This picks the nearest point on the XZ plane, so height is ignored. The
                    // check skips only points that are strictly farther, so on equal distance the
                    // later point in the list wins. For example, with distances 3, 2, 2 the third
                    // point is chosen.
                    list.ForEach(unit =>
                        {
                            float distance = MathEx.distanceXZ(unit.GameObject.Transform.Position, target.Transform.Position);
                            if (minDistance < distance)
                            {
                                return;
                            }

                            minDistance = distance;
                            candidate = unit;
                        }
                    );

                    if (candidate == null)
                    {
                        // 見つからなかったら下回って検索する
                        continue;
                    }

                    // スタックから削除する
                    UnitStack.Remove(candidate);

                    return candidate;
                }

                // This is reached only when no priority group gave a candidate.
                return null;
            }
        }

        /// <summary>
        /// FollowPointを返却する
        /// </summary>
        /// <param name="point">指定FollowPoint</param>
        public void returnFollowPoint(AIFollowPoint point)
        {
            lock (this)
            {
                // Returning null is a no-op, so a caller may return whatever requestFollowPoint
                // gave, even null.
                if (point == null)
                {
                    return;
                }
                
                // A point that is already in the stack is not added again. Without this check, one
                // point could be handed out twice.
                if (UnitStack.Exists(unit => unit == point))
                {
                    return;
                }

                // Only points created by this manager are accepted back.
                if (Units.Exists(unit => unit == point) == false)
                {
                    // 存在しない場合は返却しない
                    return;
                }

                UnitStack.Add(point);

                // 昇順に並びかえる
                UnitStack.Sort((a, b) => a.priority.CompareTo(b.priority));
            }
        }
    }
}
