/*
 * Auto-created singleton that holds the current binocular eye set. It counts as enabled only when
 * eyes are set and valid, and reset drops them.
 */
using via;
using via.attribute;
using via.render;

using app;
namespace app.vr
{
    /// 
    /// <summary> カメラサービス </summary>
    /// 
    public sealed class VrCameraService : VrServiceBase<VrCameraService>, IVrSingletonServiceAutoCreationAttribute
    {
        private VrBinocularEyes _BinocularEyes;

        public override bool Enabled { get { return (_BinocularEyes == null) ? false : _BinocularEyes.Valid; } }

        public VrBinocularEyes BinocularEyes { get { return _BinocularEyes; } }

        /// <summary>
        /// Replaces the held eye set; the previous set is not reset here.
        /// </summary>
        public void setBinocularEyes(VrBinocularEyes eyes)
        {
            _BinocularEyes = eyes;
        }
        public override void reset()
        {
            base.reset();
            _BinocularEyes = null;
        }
    }
}
