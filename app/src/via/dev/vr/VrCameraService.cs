/*
 * Singleton service that stores the camera objects configured by VrCameraSettings: the eye root,
 * the monocular eye and a BinocularEyes pair. The settings behaviour pushes them in through the
 * explicit IVrCameraSelector methods, and the binocular calls are passed on to BinocularEyes
 * through its own IVrCameraService interface. VrCameraSettings checks Enabled after assignment to
 * confirm the setup.
 */
namespace via.dev.vr
{
    public sealed class VrCameraService :
        VrServiceBase<VrCameraService>,
        VrCameraSettings.IVrCameraSelector,
        IVrSingletonServiceAutoCreationAttribute
    {
        #region properties

        public GameObject EyeRoot
        {
            get
            {
                return _EyeRoot;
            }
        }

        public EyeObject MonocularEye
        {
            get
            {
                return _MonocularEye;
            }
        }

        public BinocularEyes BinocularEyes
        {
            get
            {
                return _BinocularEyes;
            }
        }

        public override bool Enabled
        {
            get
            {
                // Throws if setMonocularEye was never called, since MonocularEye is null until
                // then.
                return MonocularEye.Valid && BinocularEyes.Valid;
            }
        }
        #endregion

        #region instance fields

        /// <summary>
        /// Created together with the service, so the binocular setters can run before any eye
        /// exists, whereas _MonocularEye stays null until setMonocularEye.
        /// </summary>
        BinocularEyes _BinocularEyes = new BinocularEyes();

        GameObject _EyeRoot;

        EyeObject _MonocularEye;

        #endregion

        #region overrides methods

        /// <summary>
        /// Requires the monocular eye and both binocular eyes to have been assigned, since they are
        /// reset without null checks.
        /// </summary>
        public override void reset()
        {
            base.reset();
            _EyeRoot = null;
            _MonocularEye.reset();
            _BinocularEyes.reset();
        }
        #endregion

        #region interface implement methods

        void VrCameraSettings.IVrCameraSelector.setEyeRoot(GameObject go)
        {
            _EyeRoot = go;
        }

        void VrCameraSettings.IVrCameraSelector.setMonocularEye(GameObject go)
        {
            _MonocularEye = new EyeObject(go);
        }

        void VrCameraSettings.IVrCameraSelector.setBinocularEye(Eye eye, GameObject go)
        {
            (_BinocularEyes as IVrCameraService).setBinocularEye(eye, go);
        }

        void VrCameraSettings.IVrCameraSelector.setBinocularParent(GameObject go)
        {
            (_BinocularEyes as IVrCameraService).setBinocularParent(go);
        }
        #endregion

        #region sub types

        /// <summary>
        /// Nested here so that the binocular setters are reached only through an explicit interface
        /// cast, as in the forwarding methods above.
        /// </summary>
        public interface IVrCameraService
        {
            void setBinocularEye(Eye eye, GameObject go);

            void setBinocularParent(GameObject go);
        }
        #endregion
    }
}
