/*
 * Dresses this object's joints with bugs at start: one animated bug on joint 1 and a plain,
 * enlarged bug on every joint from 2 onward. Each late update copies the animated bug's joint
 * poses onto every plain bug, so they all mirror one animation. Nothing is built unless both
 * prefabs are assigned, and the late-update check on AnimBugObj then skips the pose copy.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    [UpdateOrder(0)]
    public class Em5540EventObjController : DoomsUpdater
    {
        [DataMember]
        private Prefab AnimBug;
        [DataMember]
        private Prefab Bug;

        private GameObject AnimBugObj;
        private List<GameObject> BugObjs = new List<GameObject>();

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
            if (AnimBug != null && Bug != null)
            {
                var folder = GameObject.Folder;
                var joints = GameObject.Transform.Joints;
                AnimBugObj = AnimBug.instantiate(GameObject.Transform.Position, folder);
                AnimBugObj.Transform.Parent = GameObject.Transform;
                // Joint 1 holds the animated bug. Joint 0 gets no bug, and the plain bugs start at
                // index 2, so the transform needs at least two joints.
                AnimBugObj.Transform.ParentJoint = joints[1].Name;
                var animMotion = AnimBugObj.getComponent<Motion>();
                animMotion.changeMotionApp(0, 0, 1500, 0.0f, 20.0f, 1.0f);

                for (int i = 2; i < joints.Length; ++i)
                {
                    GameObject go = Bug.instantiate(GameObject.Transform.Position, folder);
                    // Plain bugs are scaled 1.3 times relative to the prefab.
                    go.Transform.LocalScale *= 1.3f;
                    go.Transform.Parent = GameObject.Transform;
                    go.Transform.ParentJoint = joints[i].Name;
                    BugObjs.Add(go);
                }
            }
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();
            if (AnimBugObj != null && BugObjs != null)
            {
                foreach (var value in BugObjs)
                {
                    // Copying in late update uses the animated bug's pose after its motion has
                    // advanced this frame.
                    value.Transform.copyJointsLocalMatrix(AnimBugObj.Transform);
                }
            }
        }


    }
}
