/*
 * Runs the thinking side of a swarm enemy built from many small follower bugs. doAwake creates
 * updater objects and bug groups and then deactivates the updaters until resumeUpdater runs. Each
 * late update, while the enemy is alive, its position is pushed into a 60-slot history. Public
 * all… methods send one state command to every normal group and to the motion and attack groups.
 * Each update, the damage and attack colliders are placed between the motion bug and the attack
 * bugs. The goals registered in setupGoals and the player target chosen in updateTarget drive
 * behavior.
 */
using app.AI;
using static app.AI.CommonGoal.MoveToTarget;
using app.Collision;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em5520/")]
    public class Em5520Think : EnemyThinkBase
    {
        /// <summary>
        /// A level clamped to 0..100 that drops by ReduceSpeed per second each time update is
        /// called. For example, a value of 50 with ReduceSpeed 10 and 0.5 s elapsed becomes 45.
        /// </summary>
        public class Desire
        {
            public const float Max = 100f;

            public const float Min = 0f;

            private float _Value;

            private float _ReduceSpeed;

            public float ReduceSpeed
            {
                get
                {
                    return _ReduceSpeed;
                }
                set
                {
                    _ReduceSpeed = value;
                }
            }

            public float Rate
            {
                get
                {
                    // The value as a fraction of Max, for example 25 gives 0.25.
                    return _Value / Max;
                }
            }

            public void reset()
            {
                _Value = 0f;
            }

            public void update()
            {
                // Scaling by elapsed seconds makes the decay per second rather than per call, and
                // sub keeps the result from going below zero.
                sub(_ReduceSpeed * Application.ElapsedSecond);
            }

            public void add(float value)
            {
                _Value += value;
                _Value = math.min(Max, _Value);
            }

            public void sub(float value)
            {
                _Value -= value;
                _Value = math.max(0f, _Value);
            }
        }

        /// <summary>
        /// Serializable tuning for the follower bugs. setupFollowInfo uses FollowBugNum,
        /// SplitUpdateNum and AttackBugNum to size the groups, and the whole object is handed to
        /// each bug's setupFollowParamater.
        /// </summary>
        [System.Serializable]
        public class FollowBugParam
        {
            [DescriptionAttribute("群れの数")]
            public int FollowBugNum = 100;

            [DescriptionAttribute("最低限残す虫の群れ数")]
            public int FollowBugNumMin = 20;

            [DescriptionAttribute("中心からの小虫の距離の最低値")]
            public float FollowBugDistMin = 0.5f;

            [DescriptionAttribute("中心からの小虫の距離の最大値")]
            public float FollowBugDistMax = 0.8f;

            [DescriptionAttribute("中心点からのズレ最小オフセット")]
            public vec3 FollowOffsetMin = new vec3(-0.3f, -0.3f, -0.3f);

            [DescriptionAttribute("中心点からのズレ最大オフセット")]
            public vec3 FollowOffsetMax = new vec3(0.3f, 0.3f, 0.3f);

            [DescriptionAttribute("移動スピード（最低）")]
            public float FollowBugMoveSpeedMin = 3f;

            [DescriptionAttribute("移動スピード（最高）")]
            public float FollowBugMoveSpeedMax = 5f;

            [DescriptionAttribute("攻撃時に目の前に刺しに来れる虫の数")]
            public int AttackBugNum = 3;

            /// <summary>
            /// Both the number of updater objects and a divisor in setupFollowInfo, so it must be
            /// at least 1.
            /// </summary>
            [DescriptionAttribute("小虫群れ更新グループの分割数")]
            public int SplitUpdateNum = 3;

            [DescriptionAttribute("小虫群れの追従座標の更新の分割数")]
            public int SplitFollowPosUpdateNum = 5;
        };
        #region params
        /// <summary>
        /// Length of PosHistory. Slot 0 is the newest position.
        /// </summary>
        private const int HistoryMax = 60;

        private Desire MoveDesire = new Desire();

        /// <summary>
        /// Shift buffer: slot i holds the enemy position from i late updates ago.
        /// </summary>
        private vec3[] PosHistory = new vec3[HistoryMax];

        private AI.CommonGoal.MoveToTarget.MoveInfo MoveInfo;

        private Em5520Think.FollowBugParam MyFollowBugParam = new Em5520Think.FollowBugParam();

        /// <summary>
        /// Used by getRandomDist and as the attack collider radius in setCollidersPosition.
        /// </summary>
        private float CurrentFollowBugDistMax;

        /// <summary>
        /// Left at zero by doAwake until resetFollowBugDist sets it.
        /// </summary>
        private float CurrentFollowBugDistMin;

        [DataMember]
        private Prefab FollowBugPrefab;

        [DataMember]
        private Prefab FollowBugMotionPrefab;

        [DataMember]
        private Prefab FollowAttackBugPrefab;

        [DataMember]
        private int CurrentBugNum;

        private ObjectEffectManager MyEffectManager;

        private IEm5520Status MyStatus;

        /// <summary>
        /// Normal bug groups, spread round-robin over FollowGroupUpdaterList by setupFollowInfo.
        /// </summary>
        private List<Em5520FollowGroupUpdater.GroupParam> FollowGroupList = new List<Em5520FollowGroupUpdater.GroupParam>();

        private List<Em5520FollowGroupUpdater> FollowGroupUpdaterList = new List<Em5520FollowGroupUpdater>();

        /// <summary>
        /// Holds the single motion bug. Its object is the copy source for the normal groups and the
        /// start point for the collider position.
        /// </summary>
        private Em5520FollowGroupUpdater.GroupParam MotionGroup = new Em5520FollowGroupUpdater.GroupParam();

        private Em5520FollowGroupUpdater.GroupParam AttackGroup = new Em5520FollowGroupUpdater.GroupParam();

        /// <summary>
        /// Held while stopUpdater and resumeUpdater iterate the updater list to toggle the updater
        /// objects.
        /// </summary>
        private object LockObject = new object();

        private Em5520Order.Appear.Type AppearType;

        private HitController MyHitController;

        private RequestSetCollider MyRequestSetCollider;

        /// <summary>
        /// Collider slot indices passed to MyRequestSetCollider and MyHitController in
        /// setCollidersPosition.
        /// </summary>
        private static readonly uint DamageColliderIndex = 0U;

        private static readonly uint AttackColliderIndex = 11U;
        #endregion

        #region properties
        /// <summary>
        /// Null when the directive is not an Em5520Directive. The reset methods then fall back to
        /// fixed values.
        /// </summary>
        public Em5520Directive CurrentDirective
        {
            get
            {
                return battleDirectiveBase as Em5520Directive;
            }
        }

        public Em5520Think.Desire moveDesire
        {
            get
            {
                return MoveDesire;
            }
        }

        public MoveInfo moveTargetInfo
        {
            get
            {
                return MoveInfo;
            }
            set
            {
                MoveInfo = value;
            }
        }

        public bool isBattle { get; set; }

        public int currentBugNum
        {
            get
            {
                return CurrentBugNum;
            }
            set
            {
                CurrentBugNum = value;
            }
        }

        public float currentFollowBugDistMax
        {
            get
            {
                return CurrentFollowBugDistMax;
            }
            set
            {
                CurrentFollowBugDistMax = value;
            }
        }

        public float currentFollowBugDistMin
        {
            get
            {
                return CurrentFollowBugDistMin;
            }
            set
            {
                CurrentFollowBugDistMin = value;
            }
        }

        public ObjectEffectManager myEffect
        {
            get
            {
                return MyEffectManager;
            }
        }

        public float TargetUpOffset
        {
            get
            {
                return 1.7f;
            }
        }

        public IEm5520Status myStatus
        {
            get
            {
                return MyStatus;
            }
        }

        public Em5520Order.Appear.Type currentAppearType
        {
            get { return AppearType; }
            set { AppearType = value; }
        }

        public vec3 stayPos { get; set; }

        public Em5520Think.FollowBugParam myFollowBugParam
        {
            get
            {
                return MyFollowBugParam;
            }
        }

        /// <summary>
        /// Index 0 is the position recorded at the last late update. Any index of HistoryMax or
        /// above returns the live position instead.
        /// </summary>
        public vec3 getHistoryPos(int indexNum)
        {
            if (indexNum >= HistoryMax)
            {
                return base.GameObject.Transform.Position;
            }
            return PosHistory[indexNum];
        }

        /// <summary>
        /// Fills every slot with the current position so that lagged reads right after a reset
        /// start here rather than along an older path.
        /// </summary>
        public void resetPosHistory()
        {
            for (int i = 0; i < HistoryMax; i++)
            {
                PosHistory[i] = base.GameObject.Transform.Position;
            }
        }

        /// <summary>
        /// Stops each group first, then deactivates every updater object.
        /// </summary>
        public void stopUpdater()
        {
            foreach (var item in FollowGroupList)
            {
                item.stop();
            }
            MotionGroup.stop();
            AttackGroup.stop();
            lock (LockObject)
            {
                foreach (var item in FollowGroupUpdaterList)
                {
                    debug.traceLine("Em5520Updater停止");
                    Util.setActive(item.GameObject, false);
                }
            }
        }

        public void resumeUpdater()
        {
            foreach (var item in FollowGroupList)
            {
                item.resume();
            }
            MotionGroup.resume();
            AttackGroup.resume();
            lock (LockObject)
            {
                foreach (var item in FollowGroupUpdaterList)
                {
                    debug.traceLine("Em5520Updater再開");
                    Util.setActive(item.GameObject, true);
                }
            }
        }

        /// <summary>
        /// Does nothing while there is no target.
        /// </summary>
        public void attackFollowBug()
        {
            if (Target)
            {
                AttackGroup.attack(Target);
            }
        }

        public void allNormalFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allNormal();
            }
            MotionGroup.allNormal();
            AttackGroup.allNormal();
        }

        public void allDamageFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allDamage();
            }
        }

        /// <summary>
        /// Passes the remaining count through the normal groups in list order. Each group's dead
        /// returns what it could not absorb. For example, 10 deaths with a first group returning 3
        /// leaves 3 for the second group. The motion and attack groups are never touched.
        /// </summary>
        public void deadFollowBug(int deadNum)
        {
            //人数計を減らす
            int tempNum = deadNum;
            for (int i = 0; i < FollowGroupList.Count; i++)
            {
                tempNum = FollowGroupList[i].dead(tempNum);
                if (tempNum <= 0)
                {
                    return;
                }
            }
        }

        public void allDeadFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allDead();
            }
            MotionGroup.allDead();
            AttackGroup.allDead();
        }

        public void allBornFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allBorn();
            }
            MotionGroup.allBorn();
            AttackGroup.allBorn();
        }

        public void allGatherFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allGather();
            }
            MotionGroup.allGather();
            AttackGroup.allGather();
        }

        public void allGatherFollowBug(vec3 targetPos, Float2 moveTime, float CurveVecDist)
        {
            foreach (var item in FollowGroupList)
            {
                item.allGather(targetPos, moveTime, CurveVecDist);
            }
            MotionGroup.allGather(targetPos, moveTime, CurveVecDist);
            AttackGroup.allGather(targetPos, moveTime, CurveVecDist);
        }

        public void allLeaveFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allLeave();
            }
            MotionGroup.allLeave();
            AttackGroup.allLeave();
        }

        public void allSuspendFollowBug()
        {
            foreach (var item in FollowGroupList)
            {
                item.allSuspend();
            }
            MotionGroup.allSuspend();
            AttackGroup.allSuspend();
        }

        /// <summary>
        /// The result is drawn by Util.getRandF between the current minimum and maximum distances,
        /// for example 0.5 and 0.8 with the default parameters.
        /// </summary>
        public float getRandomDist()
        {
            float min = 0.5f;
            min = currentFollowBugDistMin;
            float max = currentFollowBugDistMax;
            min = math.clamp(min, 0f, currentFollowBugDistMin);
            max = math.clamp(max, min, currentFollowBugDistMax);
            return (float)Util.getRandF(min, max);
        }

        /// <summary>
        /// Moves every bug in all groups, including motion and attack, onto one point.
        /// </summary>
        public void setFollowBugPosition(vec3 pos)
        {
            foreach (var item in FollowGroupList)
            {
                foreach (var bug in item.FollowList)
                {
                    bug.GameObject.Transform.Position = pos;
                }
            }
            foreach (var bug in MotionGroup.FollowList)
            {
                bug.GameObject.Transform.Position = pos;
            }
            foreach (var bug in AttackGroup.FollowList)
            {
                bug.GameObject.Transform.Position = pos;
            }
        }

        /// <summary>
        /// Uses the tuning parameters when a directive is present, otherwise 1 and 0.5.
        /// </summary>
        public void resetFollowBugDist()
        {
            if (CurrentDirective != null)
            {
                CurrentFollowBugDistMax = MyFollowBugParam.FollowBugDistMax;
                CurrentFollowBugDistMin = MyFollowBugParam.FollowBugDistMin;
            }
            else
            {
                CurrentFollowBugDistMax = 1f;
                CurrentFollowBugDistMin = 0.5f;
            }
        }

        /// <summary>
        /// Returns early while no groups exist, that is, before setupFollowInfo has run. Without a
        /// directive the bug count becomes 20. The history is refilled from the enemy's own
        /// position, not from basePos.
        /// </summary>
        public void resetFollowBug(vec3 basePos)
        {
            if (FollowGroupList.Count <= 0)
                return;
            if (CurrentDirective != null)
            {
                CurrentBugNum = MyFollowBugParam.FollowBugNum;
            }
            else
            {
                CurrentBugNum = 20;
            }
            resetFollowBugDist();
            foreach (var item in FollowGroupList)
            {
                resetFollowList(item.FollowList, basePos);
            }
            resetFollowList(MotionGroup.FollowList, basePos);
            resetFollowList(AttackGroup.FollowList, basePos);
            resetPosHistory();
        }

        /// <summary>
        /// Re-runs each bug's parameter setup around basePos.
        /// </summary>
        private void resetFollowList(List<Em5520FollowBug> list, vec3 basePos)
        {
            foreach (var item in list)
            {
                item.setupFollowParamater(myFollowBugParam, basePos);
            }
        }
        #endregion
        #region event
        /// <summary>
        /// Components are fetched before setupFollowInfo, which needs the prefab fields and
        /// parameters. stopUpdater runs last so the new updater objects start inactive.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            MyEffectManager = base.GameObject.getComponent<ObjectEffectManager>();
            MyStatus = Util.getCharacterStatus<IEm5520Status>(base.GameObject);
            MyHitController = base.GameObject.getComponent<HitController>();
            MyRequestSetCollider = base.GameObject.getComponent<RequestSetCollider>();

            Em5520Directive directive = CurrentDirective;
            CurrentBugNum = MyFollowBugParam.FollowBugNum;
            CurrentFollowBugDistMax = MyFollowBugParam.FollowBugDistMax;
            stayPos = base.GameObject.Transform.Position;
            //前もって
            setupFollowInfo();
            //Updaterは止めておく
            stopUpdater();
        }

        protected override void doStart()
        {
            base.doStart();

            // Seeds the history with the start position so early lagged reads do not return zero
            // vectors.
            resetPosHistory();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Relies on MotionGroup holding its bug, which doAwake creates.
            setCollidersPosition();
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            //過去位置の管理
            if (!MyStatus.IsDead)
            {
                //ラグ処理
                for (int i = HistoryMax - 1; i > 0; i--)
                {
                    PosHistory[i] = PosHistory[i - 1];
                }
                PosHistory[0] = base.GameObject.Transform.Position;
            }
        }
        #endregion
        #region override
        /// <summary>
        /// Both arbitrators use FirstScore. Goals are added in the order listed: basic Discovery
        /// then UnDiscovery, and interrupt Dead, Appear then Suspend.
        /// </summary>
        protected override void setupGoals()
        {
            base.setupGoals();

            GoalUpdater.setup(this, null);

            GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addBasicGoal(new app.Em5520.Goal.Discovery());
            GoalUpdater.addBasicGoal(new app.Em5520.Goal.UnDiscovery());

            GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addInterruptGoal(new app.Em5520.Goal.Dead());
            GoalUpdater.addInterruptGoal(new app.Em5520.Goal.Appear());
            GoalUpdater.addInterruptGoal(new app.Em5520.Goal.Suspend());
        }

        /// <summary>
        /// In battle the player from ObjectManager is re-fetched and set as the target on each
        /// call. Outside battle an existing target is cleared.
        /// </summary>
        protected override void updateTarget()
        {
            if (isBattle)
            {
                if (SingletonBehavior<ObjectManager>.Instance != null)
                {
                    GameObject gameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                    setTarget(gameObject, ReasonType.Outer);
                }
            }
            else
            {
                if (Target)
                {
                    setTarget(null, ReasonType.Outer);
                }
            }
        }
        #endregion
        /// <summary>
        /// Creates bugs for indices currentIndex to currentIndex+createNum-1 and stops at
        /// FollowBugNum. For example, index 99 with count 32 and FollowBugNum 100 creates one bug.
        /// Each bug is spawned at the enemy's pose and parented to the given updater object. A
        /// missing Em5520FollowBug component still adds a null entry.
        /// </summary>
        private List<Em5520FollowBug> createFollowList(int currentIndex, int createNum, Prefab prefab, GameObject parent)
        {
            List<Em5520FollowBug> ret = new List<Em5520FollowBug>();
            Folder folder = base.GameObject.Folder;
            Em5520Directive directive = CurrentDirective;

            for (int i = currentIndex; i < currentIndex + createNum; i++)
            {
                //生成総数より超えたら抜ける
                if (i >= MyFollowBugParam.FollowBugNum)
                    break;
                GameObject go = prefab.instantiate(base.GameObject.Transform.Position, base.GameObject.Transform.Rotation);
                Util.connectParent(parent, go, false);
                Em5520FollowBug follow = go.getComponent<Em5520FollowBug>();
                if (follow)
                {
                    follow.setupFollowParamater(MyFollowBugParam, base.GameObject.Transform.Position);
                }
                ret.Add(follow);
            }
            return ret;
        }

        /// <summary>
        /// Worked through with the defaults (100 bugs, 3 updaters): createNum is 33, so i takes the
        /// values 0, 33, 66 and 99. This builds four groups of 32, 32, 32 and 1 bugs, because each
        /// takes createNum-1 and the last one is capped at 100. The groups go to updaters 0, 1, 2
        /// and 0 with UseHistoryNum 0, 20, 40 and 0. The motion bug and the three attack bugs also
        /// sit on updater 0.
        /// </summary>
        private void setupFollowInfo()
        {
            Folder folder = base.GameObject.Folder;
            Em5520Directive directive = CurrentDirective;

            //まずはUpdaterを用意しておく
            for (int i = 0; i < MyFollowBugParam.SplitUpdateNum; i++)
            {
                GameObject updateGO = GameObject.create("Em5520Updater", folder);
                Em5520FollowGroupUpdater updater = updateGO.createComponent<Em5520FollowGroupUpdater>();
                FollowGroupUpdaterList.Add(updater);
            }
            MotionGroup.ParentThink = this;
            MotionGroup.FollowList = createFollowList(0, 1, FollowBugMotionPrefab, FollowGroupUpdaterList[0].GameObject);
            // Every normal group shares the motion bug's object as CopyTransformObj.
            GameObject copyGO = MotionGroup.FollowList[0].GameObject;
            FollowGroupUpdaterList[0].addGroup(MotionGroup);

            int typeNum = MyFollowBugParam.SplitUpdateNum;
            int createNum = MyFollowBugParam.FollowBugNum / typeNum;
            int updaterIndex = 0;
            int historyIndex = 0;
            for (int i = 0; i < MyFollowBugParam.FollowBugNum; i += createNum)
            {
                Em5520FollowGroupUpdater.GroupParam group = new Em5520FollowGroupUpdater.GroupParam();
                group.ParentThink = this;
                group.UseHistoryNum = historyIndex;
                group.CopyTransformObj = copyGO;
                group.FollowList = createFollowList(i, createNum - 1, FollowBugPrefab, FollowGroupUpdaterList[updaterIndex].GameObject);
                FollowGroupList.Add(group);
                FollowGroupUpdaterList[updaterIndex].addGroup(group);
                updaterIndex++;
                updaterIndex = updaterIndex % MyFollowBugParam.SplitUpdateNum;
                historyIndex += HistoryMax / MyFollowBugParam.SplitUpdateNum;
                historyIndex = historyIndex % HistoryMax;
            }

            int attackNum = MyFollowBugParam.AttackBugNum;
            //Attack用の分
            AttackGroup.ParentThink = this;
            AttackGroup.FollowList = createFollowList(0, attackNum, FollowAttackBugPrefab, FollowGroupUpdaterList[0].GameObject);
            FollowGroupUpdaterList[0].addGroup(AttackGroup);

        }

        /// <summary>
        /// Starts at the motion bug and moves halfway toward each attack bug in turn. With three
        /// attack bugs this weights them 1/8, 1/4 and 1/2 and the motion bug 1/8. The point is then
        /// made relative to the enemy.
        /// </summary>
        private void setCollidersPosition()
        {
            vec3 root = MotionGroup.FollowList[0].GameObject.Transform.Position;
            foreach (var item in AttackGroup.FollowList)
            {
                vec3 ePos = item.GameObject.Transform.Position;
                vec3 tempRoot = root;
                tempRoot = (tempRoot + ePos) * 0.5f;
                root = tempRoot;
            }
            vec3 setPos = root - base.GameObject.Transform.Position;
            //Damage
            Collidable damageColRaw = MyRequestSetCollider.getCollidable(DamageColliderIndex, 0u);
            Collidable attackColRaw = MyRequestSetCollider.getCollidable(AttackColliderIndex, 0u);
            Collision.Shape.setPositionRaw(damageColRaw, setPos, default(vec3));
            Collision.Shape.setPositionRaw(attackColRaw, setPos, default(vec3));
            // The radius is the current maximum distance clamped to 0..1, for example 0.8 stays
            // 0.8 and 1.5 becomes 1.
            MyHitController.changeColliderRadius(AttackColliderIndex, 0u, MathEx.clamp01(currentFollowBugDistMax));
        }
    }
}
