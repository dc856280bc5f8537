/*
 * Keeps a shared list that pairs each registered game object with its MovementController. After
 * each physics update phase it calls applyGravity on the controllers of objects whose Update flag
 * is set. Registering and unregistering lock the list. The physics hook is attached in doStart and
 * detached in doOnDestroy, so gravity is applied only between those two calls.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    [MenuCategoryAttribute("Behavior/System/")]
    public class MovementManager : SingletonBehavior<MovementManager>
    {
        [HideAttribute]
        public List<Pair> ObjectList = new List<Pair>();

        public void registerGameObject(GameObject go)
        {
            // The lock guards the list against concurrent registration. The MovementController is
            // looked up once here and cached in the pair, so it is not fetched again each phase.
            lock (ObjectList){
                var movementController = go.getComponent<MovementController>();

                var p = new Pair();
                p.GameObject         = go;
                p.MovementController = movementController;
                ObjectList.Add(p);
            }
        }

        public void unregisterGameObject(GameObject go)
        {
            int index;
            lock(ObjectList)
            {
            // FindIndex returns the first pair whose object matches, so only one entry is removed
            // even if the object was registered twice.
            index = ObjectList.FindIndex(x => x.GameObject == go);
            ObjectList.RemoveAt(index);
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();
            via.physics.System.AfterUpdatePhaseFinished += applyGravity;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            via.physics.System.AfterUpdatePhaseFinished -= applyGravity;
        }

        public void applyGravity()
        {
            foreach (var p in ObjectList)
            {
                // Objects with Update turned off are skipped, so their controllers get no gravity
                // for that phase.
                if(p.GameObject.Update)
                {
                    p.MovementController.applyGravity();
                }
            }
        }

        public class Pair
        {
            public GameObject GameObject;
            public MovementController MovementController;
        }
    }
}
