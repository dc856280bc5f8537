/*
 * Controls an enemy surrounded by a swarm of follower bugs. doAwake reads the current directive
 * and builds SplitUpdateNum updater objects. It then creates the bug batches with
 * createFollowList, hands each batch to an updater, and stops everything until resetFollowBug
 * re-randomizes the bugs and resumes them. The goals from setupGoals and other callers drive the
 * swarm through the public methods. Each method forwards one command to every batch in
 * FollowGroupList and, for most, to AttackGroup as well. FollowInfo and GroupParam read shared
 * values back from here, such as damagePosition, Target and getRandomDist.
 */
using System;
using System.Collections.Generic;
using static app.AI.CommonGoal.MoveToTarget;
using app.Em5570.Goal;
using via;
using via.attribute;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em5570/")]
    public partial class Em5570Think : EnemyThinkBase
    {
        /// <summary>
        /// Backing store for moveTargetInfo.
        /// </summary>
        private MoveInfo MoveInfo;

        /// <summary>
        /// Upper bound used by getRandomDist; set from the directive in doAwake and resetFollowBug.
        /// </summary>
        private float CurrentFollowBugDistMax;

        /// <summary>
        /// Ordinary bug batches in creation order. The pose-source batch and AttackGroup are not in
        /// this list.
        /// </summary>
        private List<GroupParam> FollowGroupList = new List<GroupParam>();

        /// <summary>
        /// One updater per SplitUpdateNum, each running the batches added to it.
        /// </summary>
        private List<Em5570FollowGroupUpdater> FollowGroupUpdaterList = new List<Em5570FollowGroupUpdater>();

        [DataMember]
        private Prefab FollowBugPrefab;

        [DataMember]
        private Prefab FollowBugMotionPrefab;

        [DataMember]
        private Prefab FollowAttackBugPrefab;

        [DataMember]
        private int CurrentBugNum;

        /// <summary>
        /// Separate batch built from FollowAttackBugPrefab that attackFollowBug draws on; it is
        /// registered with updater 0.
        /// </summary>
        private GroupParam AttackGroup = new GroupParam();

        private IEm5570Status MyStatus;

        private Em5570Order.Appear.Type AppearType;

        /// <summary>
        /// Hit point used by allDamage for the 0.5-unit Guard check and as the Guard move target.
        /// </summary>
        private vec3 DamagePosition;

        public Em5570Directive CurrentDirective
        {
            get
            {
                // Never returns null. When the base directive is not an Em5570Directive, a fresh
                // default one is built on each call.
                Em5570Directive result = battleDirectiveBase as Em5570Directive;
                if (result == null)
                {
                    result = new Em5570Directive();
                }
                return result;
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

        public float TargetUpOffset => 1.7f;

        public IEm5570Status myStatus => MyStatus;

        public Em5570Order.Appear.Type currentAppearType
        {
            get
            {
                return AppearType;
            }
            set
            {
                AppearType = value;
            }
        }

        public vec3 damagePosition
        {
            get
            {
                return DamagePosition;
            }
            set
            {
                DamagePosition = value;
            }
        }

        /// <summary>
        /// Deactivates the bugs of the FollowGroupList batches and the updater objects. Bugs of
        /// AttackGroup and of the pose-source batch are not deactivated here.
        /// </summary>
        public void stopUpdater()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.stop();
            }

            foreach (Em5570FollowGroupUpdater followGroupUpdater in FollowGroupUpdaterList)
            {
                Util.setActive(followGroupUpdater.GameObject, false);
            }
        }

        public void resumeUpdater()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.resume();
            }

            foreach (Em5570FollowGroupUpdater followGroupUpdater in FollowGroupUpdaterList)
            {
                Util.setActive(followGroupUpdater.GameObject, true);
            }
        }

        public void attackFollowBug()
        {
            // Sends one Normal bug from AttackGroup, and only when Target converts to true.
            if ((bool)Target)
            {
                AttackGroup.attack(Target);
            }
        }

        public void allDamageFollowBug()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.allDamage();
            }

            AttackGroup.allDamage();
        }

        public void deadFollowBug(int deadNum)
        {
            // Kills up to deadNum bugs, emptying batches in list order. Example: deadNum 5 with 3
            // living bugs in the first batch kills those 3, then 2 from the second. AttackGroup is
            // not touched.
            int deadCount = 0;
            for (int i = 0; i < FollowGroupList.Count; i++)
            {
                bool groupDone = false;
                // dead() returning false means the batch has no living drawn bug left, so the loop
                // moves on to the next batch.
                while (!groupDone)
                {
                    if (deadCount >= deadNum)
                    {
                        groupDone = true;
                        break;
                    }

                    if (FollowGroupList[i].dead())
                    {
                        deadCount++;
                    }
                    else
                    {
                        groupDone = true;
                    }
                }
            }
        }

        public void allDeadFollowBug()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.allDead();
            }

            AttackGroup.allDead();
        }

        public void allBornFollowBug()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.allBorn();
            }

            AttackGroup.allBorn();
        }

        public void allGatherFollowBug()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.allGather();
            }

            AttackGroup.allGather();
        }

        public void allNormalFollowBug()
        {
            foreach (GroupParam followGroup in FollowGroupList)
            {
                followGroup.allNormal();
            }

            AttackGroup.allNormal();
        }

        public float getRandomDist()
        {
            Em5570Directive currentDirective = CurrentDirective;
            // Range runs from FollowBugDistMin to the current maximum, which callers can change
            // through currentFollowBugDistMax.
            return Util.getRandF((currentDirective != null) ? currentDirective.MyCommonParam.FollowBugDistMin : 0.5f, currentFollowBugDistMax);
        }

        public void resetFollowBug()
        {
            // Nothing to reset before setupFollowInfo has built the batches.
            if (FollowGroupList.Count <= 0)
            {
                return;
            }

            Em5570Directive currentDirective = CurrentDirective;
            // Restores the bug count and maximum radius from the directive, replacing any values
            // set through the setters.
            int bugNum = ((currentDirective == null) ? 20 : currentDirective.MyCommonParam.FollowBugNum);
            float followBugDistMax = ((currentDirective == null) ? 1f : currentDirective.MyCommonParam.FollowBugDistMax);
            CurrentBugNum = bugNum;
            CurrentFollowBugDistMax = followBugDistMax;
            foreach (GroupParam followGroup in FollowGroupList)
            {
                resetFollowList(followGroup.FollowList);
            }

            // The pose-source batch is held only by updater 0, not by FollowGroupList, so it is
            // not re-randomized here.
            resetFollowList(AttackGroup.FollowList);
            // Re-shows the bugs and restarts the updaters that stopUpdater switched off.
            resumeUpdater();
        }

        private void resetFollowList(List<FollowInfo> list)
        {
            Em5570Directive currentDirective = CurrentDirective;
            for (int i = 0; i < list.Count; i++)
            {
                FollowInfo followInfo = list[i];
                // Both radii get the same value, so the first recompute finds them within 0.05 and
                // draws a fresh TargetDist from getRandomDist.
                followInfo.CurrentDist = (followInfo.TargetDist = Util.getRandF(currentDirective.MyCommonParam.FollowBugDistMin, currentDirective.MyCommonParam.FollowBugDistMax));
                // Angles here span 0 to 2π radians.
                followInfo.XAngleRad = Util.getRandF(0f, (float)Math.PI * 2f);
                followInfo.YAngleRad = Util.getRandF(0f, (float)Math.PI * 2f);
                vec3 centerOffsetPos = default(vec3);
                centerOffsetPos.x = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.x, currentDirective.MyCommonParam.FollowOffsetMax.x);
                centerOffsetPos.y = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.y, currentDirective.MyCommonParam.FollowOffsetMax.y);
                centerOffsetPos.z = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.z, currentDirective.MyCommonParam.FollowOffsetMax.z);
                followInfo.CenterOffsetPos = centerOffsetPos;
                followInfo.Speed = Util.getRandF(currentDirective.MyCommonParam.MoveSpeedMin, currentDirective.MyCommonParam.MoveSpeedMax);
                // FollowPos is the orbit point, while the bug and its MyFollowPos start on the
                // parent, so each bug spreads outward from the centre.
                followInfo.FollowPos = MathEx.makeOrthogonalCoord(followInfo.TargetDist, followInfo.YAngleRad, followInfo.XAngleRad) + base.GameObject.Transform.Position + followInfo.CenterOffsetPos;
                followInfo.BugComp.resetAll();
                followInfo.BugComp.MyFollowPos = base.GameObject.Transform.Position;
                followInfo.BugComp.GameObject.Transform.Position = base.GameObject.Transform.Position;
                followInfo.BugComp.GameObject.Transform.Rotation = base.GameObject.Transform.Rotation;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            // Read once here; processAttack checks it through myStatus.
            MyStatus = Util.getCharacterStatus<IEm5570Status>(base.GameObject);
            Em5570Directive currentDirective = CurrentDirective;
            // These must be set before setupFollowInfo, because createFollowList draws radii up to
            // currentFollowBugDistMax.
            CurrentBugNum = currentDirective.MyCommonParam.FollowBugNum;
            CurrentFollowBugDistMax = currentDirective.MyCommonParam.FollowBugDistMax;
            setupFollowInfo();
            // The swarm starts hidden and idle until resetFollowBug turns it on.
            stopUpdater();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void setupGoals()
        {
            base.setupGoals();
            GoalUpdater.setup(this, null);
            // Basic and interrupt goals both use FirstScore arbitration. Interrupts are registered
            // in the order Dead, Appear, Attack.
            GoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addBasicGoal(new Normal());
            GoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            GoalUpdater.addInterruptGoal(new Dead());
            GoalUpdater.addInterruptGoal(new app.Em5570.Goal.Appear());
            GoalUpdater.addInterruptGoal(new app.Em5570.Goal.Attack());
        }

        /// <summary>
        /// Empty override, so this think does not refresh Target here.
        /// </summary>
        protected override void updateTarget()
        {
        }

        private List<FollowInfo> createFollowList(int currentIndex, int createNum, Prefab prefab)
        {
            List<FollowInfo> followList = new List<FollowInfo>();
            _ = base.GameObject.Folder;
            Em5570Directive currentDirective = CurrentDirective;
            // Inclusive loop from currentIndex to currentIndex + createNum, giving createNum + 1
            // bugs unless FollowBugNum stops it first. Example: currentIndex 18, createNum 2 and
            // FollowBugNum 20 give bugs 18 and 19.
            for (int i = currentIndex; i <= currentIndex + createNum; i++)
            {
                if (i >= currentDirective.MyCommonParam.FollowBugNum)
                {
                    break;
                }

                FollowInfo followInfo = new FollowInfo();
                followInfo = new FollowInfo();
                followInfo.TargetDist = Util.getRandF(currentDirective.MyCommonParam.FollowBugDistMin, currentFollowBugDistMax);
                followInfo.CurrentDist = followInfo.TargetDist;
                followInfo.XAngleRad = Util.getRandF(0f, 360f);
                followInfo.YAngleRad = Util.getRandF(0f, 360f);
                vec3 centerOffsetPos = default(vec3);
                centerOffsetPos.x = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.x, currentDirective.MyCommonParam.FollowOffsetMax.x);
                centerOffsetPos.y = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.y, currentDirective.MyCommonParam.FollowOffsetMax.y);
                centerOffsetPos.z = Util.getRandF(currentDirective.MyCommonParam.FollowOffsetMin.z, currentDirective.MyCommonParam.FollowOffsetMax.z);
                followInfo.CenterOffsetPos = centerOffsetPos;
                followInfo.Speed = Util.getRandF(currentDirective.MyCommonParam.MoveSpeedMin, currentDirective.MyCommonParam.MoveSpeedMax);
                followInfo.FollowPos = MathEx.makeOrthogonalCoord(followInfo.TargetDist, followInfo.YAngleRad, followInfo.XAngleRad) + base.GameObject.Transform.Position + followInfo.CenterOffsetPos;
                // Each bug is spawned at the parent's position and rotation, then parented to it.
                GameObject gameObject = prefab.instantiate(base.GameObject.Transform.Position, base.GameObject.Transform.Rotation);
                Util.connectParent(base.GameObject, gameObject, false);
                // Uniform random scale from 1 to 1.5.
                float randF = Util.getRandF(1f, 1.5f);
                gameObject.Transform.LocalScale = new vec3(randF, randF, randF);
                Em5570FollowBug component = gameObject.getComponent<Em5570FollowBug>();
                // BugComp stays null when the prefab lacks an Em5570FollowBug.
                if (component != null)
                {
                    followInfo.BugComp = component;
                    component.MyFollowPos = base.GameObject.Transform.Position;
                }

                // Staggers recomputation. With SplitFollowPosUpdateNum 4, consecutive bugs start
                // at counters 0, 1, 2 and 3, so on each frame only about a quarter of them
                // recompute their orbit points.
                followInfo.UpdateCnt = i % currentDirective.MyCommonParam.SplitFollowPosUpdateNum;
                followList.Add(followInfo);
            }

            return followList;
        }

        private void setupFollowInfo()
        {
            Em5570Directive currentDirective = CurrentDirective;
            Folder folder = base.GameObject.Folder;
            // One updater object per SplitUpdateNum, created in this object's folder.
            for (int i = 0; i < currentDirective.MyCommonParam.SplitUpdateNum; i++)
            {
                GameObject gameObject = GameObject.create("Em5570Updater", folder);
                Em5570FollowGroupUpdater item = gameObject.createComponent<Em5570FollowGroupUpdater>();
                FollowGroupUpdaterList.Add(item);
            }

            GroupParam groupParam = new GroupParam();
            groupParam.ParentThink = this;
            // Pose-source batch: indices 0 and 1 from the motion prefab, run by updater 0. Its
            // first bug's object becomes the joint pose that every ordinary batch copies.
            groupParam.FollowList = createFollowList(0, 1, FollowBugMotionPrefab);
            GameObject copyGO = groupParam.FollowList[0].BugComp.GameObject;
            FollowGroupUpdaterList[0].addGroup(groupParam);
            int splitNum = currentDirective.MyCommonParam.SplitUpdateNum;
            // Example: FollowBugNum 20 and SplitUpdateNum 3 give createNum 6. Batches start at 0,
            // 6, 12 and 18, the last capped to bugs 18 and 19, and go to updaters 0, 1, 2 and 0.
            int createNum = currentDirective.MyCommonParam.FollowBugNum / splitNum;
            int updaterIndex = 0;
            int bugIndex = 0;
            while (bugIndex < currentDirective.MyCommonParam.FollowBugNum)
            {
                GroupParam group = new GroupParam();
                group.ParentThink = this;
                group.CopyTransformObj = copyGO;
                // Passing createNum - 1 makes the inclusive range exactly createNum bugs long.
                group.FollowList = createFollowList(bugIndex, createNum - 1, FollowBugPrefab);
                FollowGroupList.Add(group);
                FollowGroupUpdaterList[updaterIndex].addGroup(group);
                updaterIndex++;
                updaterIndex %= currentDirective.MyCommonParam.SplitUpdateNum;
                bugIndex += createNum;
            }

            int attackNum = currentDirective.MyCommonParam.AttackBugNum;
            AttackGroup.ParentThink = this;
            // Indices 0 through attackNum, capped at FollowBugNum, and registered with updater 0
            // like the pose-source batch.
            AttackGroup.FollowList = createFollowList(0, attackNum, FollowAttackBugPrefab);
            FollowGroupUpdaterList[0].addGroup(AttackGroup);
        }
    }

    public class Em5570WwiseMonitoredValue : EnemyWwiseMonitoredValue
    {
    }
}
