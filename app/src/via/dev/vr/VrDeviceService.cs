/*
 * Singleton service that owns one HMDDevice and one GamePadDevice, created with the service and
 * exposed as HMD and GamePad. VrBehavior reads them through its HMDDevice and GamePadDevice
 * properties. Enabled is always true.
 */
namespace via.dev.vr
{
    public sealed class VrDeviceService :
        VrServiceBase<VrDeviceService>,
        IVrSingletonServiceAutoCreationAttribute
    {
        #region properties

        public HMDDevice HMD
        {
            get
            {
                return _HMD;
            }
        }

        public GamePadDevice GamePad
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

        #region instance fields

        HMDDevice _HMD = new HMDDevice();

        GamePadDevice _GamePad = new GamePadDevice();

        #endregion
    }
}
