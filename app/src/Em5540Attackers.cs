/*
 * Keeps a pool of bug objects that can be flung from an enemy's joints toward a target. At start
 * the pool is built as children of this object, all hidden. The first two entries carry their own
 * Motion, and every later entry copies joint poses from one of them. A separate object with an
 * Em5540FollowGroupUpdater moves every visible bug each frame and copies the poses in late update.
 * That updater switches itself off once no bug is visible, and setAttackBug switches it back on
 * before launching hidden bugs. Each launched bug flies with an initial push and growing downward
 * pull, turns toward the target, and hides itself when its timer runs out.
 */
using app.AI;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    public class Em5540Attackers : DoomsBehavior
    {
        [DataMember]
        private Prefab FollowBugMotionPrefab;
        [DataMember]
        private Prefab FollowBugPrefab;

        /// <summary>
        /// This sets the pool size. The follower setup reads entries 0 and 1 as motion owners, so
        /// every entry past the second depends on the first two.
        /// </summary>
        [DataMember]
        private int AttackUseBugNum = 80;
        /// <summary>
        /// The four Snap and Vanish values are copied into each bug's GravityParam when the pool is
        /// built in doStart. They replace GravityParam's own defaults, and later edits do not reach
        /// bugs that already exist.
        /// </summary>
        [DataMember]
        private float SnapRandomRate = 0.15f;
        [DataMember]
        private float SnapForcePower = 2.5f;
        [DataMember]
        private float SnapAddGravityPower = 0.3f;
        [DataMember]
        private float VanishTimeSec = 0.7f;

        private List<AttackerInfo> AttackBugList = new List<AttackerInfo>();

        /// <summary>
        /// Holds the flight state for one bug: aim point, velocity, accumulated gravity and the
        /// lifetime timer.
        /// </summary>
        public class GravityParam
        {
            public float RandomRate = 0.5f;
            public float ForcePower = 3.0f;
            public float AddGravityPower = 0.6f;

            public float VanishTimeSec = 1.0f;

            public TinyTimer Timer = new TinyTimer();
            public vec3 TargetPos;

            public vec3 MoveForce;
            public vec3 Gravity;

            /// <summary>
            /// The aim point is the target's head joint if present, else its root. It is raised by
            /// RandomRate along the target's up axis and shifted sideways by a random amount in
            /// ±RandomRate. For example, with RandomRate 0.15 and ForcePower 2.5, the bug aims up
            /// to 0.15 left or right of a point 0.15 above the head and starts at 2.5 units per
            /// second toward it.
            /// </summary>
            public void setupParam(GameObject target, GameObject mine)
            {
                Joint head = target.Transform.getJointByHash(HumanJoint.Hash.Head);
                if (!!head)
                {
                    TargetPos = head.Position;
                }
                else
                {
                    TargetPos = target.Transform.Position;
                }
                vec3 rndPos = TargetPos + target.Transform.AxisY * RandomRate + (target.Transform.AxisX * Util.getRandF(-RandomRate, RandomRate));
                vec3 force = rndPos - (mine.Transform.Position);
                // Gravity is reset so that pull built up on an earlier throw does not carry into
                // this one.
                Gravity = vec3.Zero;
                MoveForce = MathEx.normalize(force) * ForcePower;

                Timer.set(VanishTimeSec);
            }

            /// <summary>
            /// Gravity is added to MoveForce once per call with no time scaling, while Gravity
            /// itself grows by AddGravityPower per second. The first call after setup adds zero. At
            /// 60 fps with 0.3 the pull grows by 0.005 each frame.
            /// </summary>
            public void updateGravityVec()
            {
                MoveForce += Gravity;
                Gravity += new vec3(0.0f, -AddGravityPower * Application.ElapsedSecond, 0.0f);
            }
        }

        public class AttackerInfo
        {
            /// <summary>
            /// The object references are not serialized. They are set when the pool is built.
            /// </summary>
            [IgnoreDataMember]
            public GameObject Obj;
            [IgnoreDataMember]
            public GameObject MotionOwner;

            public Motion Motion;

            public GravityParam AttackParam = new GravityParam();

            /// <summary>
            /// The rotation is reset and the object shown before the flight is computed from the
            /// new position, since setupParam aims from the object's current transform.
            /// </summary>
            public void setup(vec3 setPos, GameObject target)
            {
                Obj.Transform.Position = setPos;
                Obj.Transform.Rotation = Quaternion.Identity;
                Util.setActive(Obj, true);

                AttackParam.setupParam(target, Obj);
            }

            public void updateAttack()
            {
                const float SnapRotSpeed = 10.0f;

                // The position moves by velocity times frame time before gravity updates, so the
                // velocity change shows up from the next frame.
                vec3 pos = Obj.Transform.Position;
                Quaternion rot = Obj.Transform.Rotation;
                pos += (AttackParam.MoveForce * Application.ElapsedSecond);
                Obj.Transform.Position = pos;

                AttackParam.updateGravityVec();

                vec3 dir = AttackParam.TargetPos - Obj.Transform.Position;
                dir.y = 0.0f;   // Ignore the vertical component

                // The facing matrix is built from world up, the reversed flat direction to the aim
                // point, and the current position.
                mat4 mtxRotEm = MathEx.makeMatrixZY(vec3.AxisY, -dir, pos);

                // SnapRotSpeed 10 at 1/60 s gives a blend factor of about 0.17 per frame toward
                // the target facing. Above 0.1 s per frame the factor would pass 1.
                float t = SnapRotSpeed * Application.ElapsedSecond;
                Obj.Transform.Rotation = quaternion.lerp(rot, MathEx.getRotation(mtxRotEm), t); 

                // When the lifetime timer expires the bug is hidden, which returns it to the pool
                // because setAttackBug and the updater treat Draw as "in flight".
                if (AttackParam.Timer.checkUpdate())
                {
                    Util.setActive(Obj, false);
                }
            }
        }

        private object LockObject = new object();

        public void setAttackBug(Em5540Think think, int setNum = 1)
        {
            // This overload launches from the think component's object at its current target.
            GameObject startObj = think.GameObject;
            GameObject target = think.Target;
            setAttackBug(startObj, target, setNum);
        }

        public void setAttackBug(GameObject startObj, GameObject target, int setNum)
        {
            lock (LockObject)
            {
                // The updater object may have switched itself off after the last bug hid, so it is
                // turned back on before any bug is launched.
                Util.setActive(GroupUpdater.GameObject, true);

                int count = 0;
                foreach (AttackerInfo info in AttackBugList)
                {
                    // Bugs still drawn are mid-flight and are skipped. Only hidden bugs are
                    // reused.
                    if (info.Obj.Draw)
                        continue;
                    var tr = startObj.Transform;
                    var joints = tr.Joints;
                    info.setup(joints[Util.getRandI(0, joints.Length - 1)].Position, target);
                    // The count is checked after the increment with >, so setNum + 1 bugs launch.
                    // With setNum 1 the first bug gives count 1 and the loop continues, the second
                    // gives count 2 and it breaks. If fewer bugs are hidden, all of them launch.
                    ++count;
                    if (count > setNum)
                        break;
                }
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
            setupFollowInfo();
        }

        void setupFollowInfo()
        {
            // Runs once from doStart. It builds the pool, then creates the updater that drives it.
            var count = AttackUseBugNum;
            for (int i = 0; i < count; ++i)
            {
                AttackerInfo inf = new AttackerInfo();
                inf.MotionOwner = null;

                // Entries 0 and 1 come from the motion prefab and play two different motions.
                // Their joints are the poses the followers copy.
                if (i <= 1)
                {
                    inf.Obj = FollowBugMotionPrefab.instantiate(GameObject.Transform.Position);
                    inf.Motion = inf.Obj.getComponent<Motion>();
                    if (i == 0)
                    {
                        inf.Motion.changeMotionApp(0, 0, 1000, 0.0f, 20.0f, 1.0f);
                    }
                    else
                    {
                        inf.Motion.changeMotionApp(0, 0, 1010, 0.0f, 20.0f, 1.0f);
                    }
                }
                else
                {
                    inf.Obj = FollowBugPrefab.instantiate(GameObject.Transform.Position);
                    // Followers alternate between the two motion owners by index parity. For
                    // example, i = 2 gives (3 % 2) = 1, so it follows entry 1, and i = 3 gives 0,
                    // so it follows entry 0.
                    inf.MotionOwner = AttackBugList[(i + 1) % 2].Obj;
                }
                // Each bug is parented to this object and hidden, so none is in flight until
                // setAttackBug launches it.
                Util.connectParent(GameObject, inf.Obj);
                Util.setActive(inf.Obj, false);
                inf.AttackParam.RandomRate = SnapRandomRate;
                inf.AttackParam.ForcePower = SnapForcePower;
                inf.AttackParam.AddGravityPower = SnapAddGravityPower;
                inf.AttackParam.VanishTimeSec = VanishTimeSec;
                AttackBugList.Add(inf);
            }

            GroupParam group = new GroupParam();
            // The group holds the same list object as AttackBugList, so both share the same
            // entries.
            group.Attacker = AttackBugList;
            Folder folder = GameObject.Folder;
            // The updater lives on its own object in this object's folder, so it can switch itself
            // off without hiding the pool's parent.
            var gameObj = via.GameObject.create("Em5540AttackerUpdater", folder);
            GroupUpdater = gameObj.createComponent<Em5540FollowGroupUpdater>();
            GroupUpdater.addGroup(group);
        }

        private Em5540FollowGroupUpdater GroupUpdater;

        public class GroupParam
        {
            public List<AttackerInfo> Attacker = new List<AttackerInfo>();

            /// <summary>
            /// Only drawn bugs are moved. The return value tells the updater whether any bug is
            /// still in flight.
            /// </summary>
            public bool update()
            {
                bool isEnable = false;
                foreach (AttackerInfo info in Attacker)
                {
                    if (info.Obj.Draw)
                    {
                        isEnable = true;
                        info.updateAttack();
                    }
                }

                return isEnable;
            }

            public void copyJointLocalMatrixChildlen()
            {
                // The loop starts at 1, but entries 0 and 1 have no MotionOwner and fail the null
                // check, so in practice only followers from index 2 copy poses.
                for (int i = 1; i < Attacker.Count; ++i)
                {
                    if (Attacker[i].Obj.Draw && Attacker[i].MotionOwner != null)
                    {
                        Attacker[i].Obj.Transform.copyJointsLocalMatrix(Attacker[i].MotionOwner.Transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs updates for bug groups registered by Em5540Attackers. It moves flying bugs in update
    /// and copies follower poses in late update.
    /// </summary>
    [UpdateOrder(0)]
    public class Em5540FollowGroupUpdater : DoomsUpdater
    {
        private List<Em5540Attackers.GroupParam> UpdateGroupList = new List<Em5540Attackers.GroupParam>();

        public void addGroup(Em5540Attackers.GroupParam group)
        {
            UpdateGroupList.Add(group);
        }

        private bool updateGroupList()
        {
            bool isEnable = false;
            foreach (Em5540Attackers.GroupParam group in UpdateGroupList)
            {
                // isEnable is overwritten for each group, so the result is that of the last group
                // in the list.
                isEnable = group.update();
            }

            return isEnable;
        }

        private void updateGroupChildrenJointLocalMatrix()
        {
            foreach (Em5540Attackers.GroupParam group in UpdateGroupList)
            {
                group.copyJointLocalMatrixChildlen();
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // With no bug in flight the updater turns its own object off.
            // Em5540Attackers.setAttackBug turns it back on.
            if (!updateGroupList())
                Util.setActive(GameObject, false);
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            // Poses are copied in late update so the followers take the motion owners' pose from
            // the current frame.
            updateGroupChildrenJointLocalMatrix();
        }
    }
}
