/*
 * Tracks one sensed target object for an owner and keeps a sensor beacon on that target tied to
 * the owner. Assigning obj finds or adds a beacon holder component on the target, then finds the
 * owner's beacon in it or creates, activates and registers a new one. Clearing obj drops both
 * references. isMove reads the beacon's speed. The owner is set in the constructor and must be in
 * place before obj is assigned, because the beacon lookup and creation both use it.
 */
using app.Command;
using via;
using via.navigation;

namespace app.AI
{
    public class AISenseTarget
    {
        private GameObject Obj;

        private AISensorBeacon Beacon;

        private AIBeaconHolder BeaconHolder;

        public GameObject owner { get; set; }

        public GameObject obj
        {
            get
            {
                return Obj;
            }
            set
            {
                // Reassigning the same object returns here, so no holder lookup or beacon creation
                // is repeated.
                if (Obj == value)
                {
                    return;
                }

                Obj = value;
                if (Obj != null)
                {
                    BeaconHolder = Obj.getComponent<AIBeaconHolder>();
                    if (BeaconHolder == null)
                    {
                        BeaconHolder = Obj.createComponent<AIBeaconHolder>();
                    }
                }
                else
                {
                    BeaconHolder = null;
                }

                if (BeaconHolder != null)
                {
                    Beacon = BeaconHolder.findBeacon<AISensorBeacon>(owner);
                    // A new beacon is created, activated and added to the holder only when the
                    // lookup for this owner returns null.
                    if (Beacon == null)
                    {
                        Beacon = AIChildBeacon.create<AISensorBeacon>(Obj, owner);
                        Beacon.setActiveness();
                        BeaconHolder.addBeacon(Beacon);
                    }
                }
                else
                {
                    Beacon = null;
                }
            }
        }

        public AISensorBeacon beacon
        {
            get
            {
                return Beacon;
            }
        }

        public AIBeaconHolder beaconHolder
        {
            get
            {
                return BeaconHolder;
            }
        }

        public bool isMove()
        {
            if (Beacon == null)
            {
                return false;
            }

            // A beacon speed above 0.1 counts as moving; a speed of exactly 0.1 or below, or no
            // beacon at all, counts as still.
            return Beacon.moveSpeed > 0.1f;
        }

        public AISenseTarget(GameObject owner)
        {
            this.owner = owner;
        }
    }
}
