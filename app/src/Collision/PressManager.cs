/*
 * Keeps a list of game objects paired with their CalculatePress component and runs calculate on
 * each one after the physics update phase finishes. The handler is attached in doAwake and
 * detached in doOnDestroy. Registration and removal take a lock on the list.
 */
namespace app.Collision
{
	[via.attribute.UpdateOrder(-80)]
	[via.attribute.MenuCategory("Behavior/System/Collision/")]
	public class PressManager : SingletonBehavior<PressManager>
    {
        public class Pair
        {
            public via.GameObject GameObject;
            public CalculatePress CalculatePress;
        }
        [via.attribute.Hide]
        public System.Collections.Generic.List<Pair> ObjectList = new System.Collections.Generic.List<Pair>();

        /// <summary>
        /// The component is looked up once at registration and cached in the pair; registering the
        /// same object twice adds two entries.
        /// </summary>
        public void registerGameObject(via.GameObject go)
        {
            lock (ObjectList)
            {
                var calculatePress = go.getComponent<CalculatePress>();
                var pair = new Pair();
                pair.GameObject = go;
                pair.CalculatePress = calculatePress;
                ObjectList.Add(pair);
            }
        }

        public void unregisterGameObject(via.GameObject go)
        {
            lock (ObjectList)
            {
                // Removes only the first entry for go, so after a double registration one entry
                // remains.
                int index = ObjectList.FindIndex(x => (x.GameObject == go) );
                if (index >= 0)
                {
                    ObjectList.RemoveAt(index);
                }
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
			via.physics.System.AfterUpdatePhaseFinished += batchProcess;
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
			via.physics.System.AfterUpdatePhaseFinished -= batchProcess;
        }

        private void batchProcess()
        {
            foreach (var pair in ObjectList)
            {
                // Objects whose Update flag is off are skipped for this pass but stay registered.
                if (!pair.GameObject.Update)
                {
                    continue;
                }
                pair.CalculatePress.calculate();
            }
        }
    }
}
