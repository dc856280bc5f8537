/*
 * Singleton service that owns one HMDTracker and one GamePadTracker. Its update polls only the HMD
 * tracker, and that polling is what raises the tracker's StatusChanged event.
 * VrApplicationBehavior subscribers therefore rely on VrServiceManager calling this every frame.
 */
namespace via.dev.vr
{
    public sealed class VrTrackerService :
        VrServiceBase<VrTrackerService>,
        IVrSingletonServiceAutoCreationAttribute
    {
        #region properties

        public HMDTracker HMD
        {
            get
            {
                return _HMD;
            }
        }

        public GamePadTracker GamePad
        {
            get
            {
                return _GamePad;
            }
        }

        public override bool Enabled
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region overrides methods

        public override void update()
        {
            base.update();
            HMD.update();
        }

        #endregion

        #region instance fields

        HMDTracker _HMD = new HMDTracker();

        GamePadTracker _GamePad = new GamePadTracker();

        #endregion
    }
}
