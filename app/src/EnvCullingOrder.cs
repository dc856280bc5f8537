/*
 * Defines a culling zone. When the Player-tagged object touches its collider, the zone becomes a
 * current order in EnvCullingController, and it is removed on separation or destruction.
 * DrawIDList names compartments to draw and HideStaticIDList names compartments whose static props
 * to hide. AdjacentList, resolved on awake, supplies neighbours whose IDs are activated without
 * being drawn.
 */
using System.Collections.Generic;
using via;
using via.physics;
using via.attribute;

namespace app
{
    public class EnvCullingOrder : Behavior, IColliders
    {

        [Description("このZoneと隣接するZoneObject")]
        public List<GameObjectRef> AdjacentObjectList = new List<GameObjectRef>();

        [Description("Zone内にいるときに表示したい背景ID")]
        public List<uint> DrawIDList = new List<uint>();

        [Description("Zone内にいるときに非表示にしたいStaticPropsを内包する背景ID")]
        public List<uint> HideStaticIDList = new List<uint>();

        /// <summary>
        /// Built at runtime from AdjacentObjectList and kept out of serialized data; referenced
        /// objects without an EnvCullingOrder are skipped.
        /// </summary>
        [IgnoreDataMember]
        [Hide]
        public List<EnvCullingOrder> AdjacentList = new List<EnvCullingOrder>();


        /// <summary>
        /// このエリアのメインの背景ID
        /// </summary>
        public uint EnvId
        {
            get
            {
                // The main ID is the first draw ID, or 0 when the list is empty.
                if(DrawIDList.Count > 0)
                {
                    return DrawIDList[0];
                }
                return 0;
            }
        }


        public override void awake()
        {
            foreach (var elm in AdjacentObjectList)
            {
                if (elm.Target != null)
                {
                    var target = elm.Target.getComponent<EnvCullingOrder>();
                    if (target != null)
                    {
                        AdjacentList.Add(target);
                    }
                }
            }
        }

        public override void onDestroy()
        {
            EnvCullingController.removeCurrentOrder(this);
        }

        public void onContact(CollisionInfo collisionInfo)
        {

            if (collisionInfo.CollidableB.GameObject.Tag != "Player")
            {
                return;
            }

            EnvCullingController.addCurrentOrder(this);
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            // The separating object may already be gone, so it is null-checked before its tag is
            // read.
            if (collisionInfo.CollidableB.GameObject == null)
            {
                return;
            }

            if (collisionInfo.CollidableB.GameObject.Tag != "Player")
            {
                return;
            }

            EnvCullingController.removeCurrentOrder(this);
        }
    }
}
