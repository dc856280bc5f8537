/*
 * Holds Em8500's goal memory timers and the arena wall logic. The controller gathers every wall
 * group under its object once at start, then routes each think order to the groups whose
 * activateOrder matches it. A group hides its child walls and their colliders at start and
 * remembers each child's scale. On activation it shows them and grows them back to that scale over
 * one second in update. On disable it hides them again.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

namespace app
{
    /// <summary>
    /// Scratch timers handed to GoalUpdater.setup in Em8500Think.setupGoals; both start at zero.
    /// </summary>
    public class Em8500Memory
    {
        public float forbidAttackTimer = 0;
        public float moveTimer = 0;
    }

    public class Em8500WallCrontroller : DoomsBehavior
    {
        List<Em8500WallGroup> WallGroups = new List<Em8500WallGroup>();

        protected override void doStart()
        {
            base.doStart();

            // Runs once at start, so orderActivate or orderDisable called before this loops over
            // an empty list, and groups added later are never seen.
            WallGroups.AddRange(Util.getComponentsInChildren<Em8500WallGroup>(GameObject));
        }

        /// <summary>
        /// Every group whose activateOrder equals the order reacts, so several groups can share one
        /// order and appear together.
        /// </summary>
        public void orderActivate(Em8500.ThinkOrder ActivateOrder)
        {
            foreach (Em8500WallGroup wallGroup in WallGroups)
            {
                if (wallGroup.activateOrder == ActivateOrder)
                {
                    wallGroup.activateAll();
                }
            }
        }
        
        /// <summary>
        /// This also compares against activateOrder, so a group is disabled by the same order value
        /// that activates it.
        /// </summary>
        public void orderDisable(Em8500.ThinkOrder DisableOrder)
        {
            foreach(Em8500WallGroup wallGroup in WallGroups)
            {
                if(wallGroup.activateOrder == DisableOrder)
                {
                    wallGroup.disableAll();
                }
            }
        }
    }

    public class Em8500WallGroup : DoomsBehavior
    {
        [DataMember]
        [DescriptionAttribute("このグループの出現命令")]
        Em8500.ThinkOrder ActivateOrder;

        /// <summary>
        /// Pairs a child wall with the local scale it had at doStart, which is the size the grow
        /// animation ends at.
        /// </summary>
        public class WallObject
        {
            public GameObject go;
            public vec3 originalScale;

            public WallObject(GameObject gameObject, vec3 OriginalScale)
            {
                go = gameObject;
                originalScale = OriginalScale;
            }
        }

        List<WallObject> WallList = new List<WallObject>();
        TinyTimer ActivateTimer = new TinyTimer();

        public Em8500.ThinkOrder activateOrder { get { return ActivateOrder; } }

        bool isActivated;

        protected override void doStart()
        {
            base.doStart();

            isActivated = false;
            
            // Each direct child starts hidden with its Colliders disabled; the getComponent result
            // is used directly, so each child is expected to carry a Colliders component.
            foreach (Transform child in GameObject.Transform.Children)
            {
                Util.setActive(child.GameObject, false);
                child.GameObject.getComponent<Colliders>().Enabled = false;
                WallList.Add(new WallObject(child.GameObject, child.LocalScale));
            }
        }

        public override void update()
        {
            base.update();

            if(isActivated)
            {
                // When the 1 s timer completes, walls snap to their recorded scale. Because
                // isActivated stays true, that scale is rewritten every later frame until
                // disableAll.
                if(ActivateTimer.checkUpdate())
                {
                    foreach (WallObject wallObject in WallList)
                    {
                        wallObject.go.Transform.LocalScale = wallObject.originalScale;
                    }
                }
                else
                {
                    foreach(WallObject wallObject in WallList)
                    {
                        // Growth is the recorded scale times the timer ratio, floored at 0.1. For
                        // example, at ratio 0.5 a child recorded at scale 2 is drawn at 1.
                        wallObject.go.Transform.LocalScale = wallObject.originalScale * math.max(ActivateTimer.timerRatio, 0.1f);
                    }
                }
            }
        }

        /// <summary>
        /// Shows each wall at a uniform 0.1 scale rather than 0.1 of its own scale. The first
        /// update frame after this switches to recorded scale × max(ratio, 0.1).
        /// </summary>
        public void activateAll()
        {
            isActivated = true;
            ActivateTimer.set(1.0f, false, TinyTimer.Mode.Up);
            foreach(WallObject wallObject in WallList)
            {
                Util.setActive(wallObject.go, true);
                wallObject.go.getComponent<Colliders>().Enabled = true;
                wallObject.go.Transform.LocalScale = vec3.One * 0.1f;
            }
        }

        /// <summary>
        /// Scale is left as it was; the next activateAll resets it to 0.1 anyway.
        /// </summary>
        public void disableAll()
        {
            isActivated = false;
            if (WallList == null)
            {
                return;
            }

            foreach (WallObject wallObject in WallList)
            {
                Util.setActive(wallObject.go, false);
                wallObject.go.getComponent<Colliders>().Enabled = false;
            }
        }
    }
}
