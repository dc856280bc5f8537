/*
 * A plain, non-component beacon that links an owner and a user GameObject and steps through a
 * small state machine. setActiveness moves InActive to Activate. The next process call runs
 * activate, then one update, and switches to Running, after which each process calls update.
 * Terminate runs terminate and returns to InActive. Make these beacons through create, so that
 * owner and user are assigned and setup runs before any processing.
 */
namespace app.AI
{
    public class AIChildBeacon
    {
        public via.GameObject owner { get; private set; }
        public via.GameObject user { get; private set; }

        /// <summary>
        /// AIBeaconHolder removes a beacon once this turns false.
        /// </summary>
        public bool isValid
        {
            get
            {
                return (owner != null && user != null);
            }
        }

        protected ThinkBase Think;

        private ProcessType Process;

        public bool isActive
        {
            get
            {
                return (Process != ProcessType.InActive);
            }
        }

        private enum ProcessType
        {
            InActive,
            Activate,
            Running,
            Terminate
        }

        public AIChildBeacon()
        {

        }

        /// <summary>
        /// owner and user are assigned before setup runs, because the base setup reads a component
        /// from user.
        /// </summary>
        public static BeaconType create<BeaconType>(via.GameObject owner, via.GameObject user) where BeaconType : AIChildBeacon, new()
        {
            var newObj = new BeaconType();
            newObj.owner = owner;
            newObj.user = user;
            newObj.setup();

            return newObj;
        }

        /// <summary>
        /// Has an effect only from InActive, so repeated calls do not restart a running beacon.
        /// </summary>
        public void setActiveness()
        {
            if (Process == ProcessType.InActive)
            {
                Process = ProcessType.Activate;
            }
        }

        public void process()
        {
            // InActive matches no case, so nothing runs until setActiveness is called.
            switch (Process)
            {
                case ProcessType.Activate:
                    {
                        // activate comes before the first update so subclasses can set up state
                        // that update reads, such as AISensorBeacon's starting position.
                        activate();

                        update();

                        Process = ProcessType.Running;
                    }
                    break;
                case ProcessType.Running:
                    {
                        update();
                    }
                    break;
                case ProcessType.Terminate:
                    {
                        terminate();

                        Process = ProcessType.InActive;
                    }
                    break;
            }
        }

        protected virtual void setup()
        {
            // Subclasses that override setup call this base version to get Think.
            Think = user.getComponent<ThinkBase>();
        }

        protected virtual void activate()
        {

        }

        protected virtual void update()
        {

        }

        protected virtual void terminate()
        {

        }

        protected virtual void onEnable()
        {

        }

        protected virtual void onDisable()
        {

        }
    }
}
