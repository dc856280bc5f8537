using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// The tram the player pushes in the PushTram event action. The player's event action reads
    /// isCancelAccepted each frame and copies its cancel flag into this tram's motion FSM, so the
    /// two motions leave the push together.
    /// </summary>
    [UpdateOrder(UpdateOrderGroup.Tram)]
    [MenuCategory("Behavior/Props/")]
    public class Tram : DoomsBehavior
    {
        private MotionManager MotionManager;

        [Description("Whether the player may cancel out of pushing this tram")]
        [DataMember]
        private bool IsCancelAccepted = true;

        public bool isCancelAccepted
        {
            get
            {
                return IsCancelAccepted;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            MotionManager = GameObject.getComponent<MotionManager>();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            MotionManager = null;
        }

        public void setBoolToMotionFsmVariable(uint hash, bool value)
        {
            if (MotionManager != null)
            {
                MotionManager.setBoolToMotionFsmVariable(hash, value);
            }
        }
    }
}
