/*
 * Scene component that validates the camera references set in the editor and registers them with
 * VrCameraService during awake. It implements all four component-creation marker interfaces, so
 * base.awake in VrBehavior adds the service manager, eye position controller, camera selector and
 * HMD tracker action switch to its GameObject. Validation throws VrCamreraSettingsException if any
 * reference is empty, if an eye lacks a Camera component, or if the two binocular eyes have
 * different parents. After registration it assigns each binocular eye one half of the render
 * output and disables itself.
 */
using via.attribute;
using via.render;

namespace via.dev.vr
{
    public class VrCameraSettings :
        VrBehavior,
        IVrCreateServiceManagerAttribute,
        IVrCreateEyePositionControllerAttribute,
        IVrCreateCameraSelectorAttribute,
        IVrCreateHmdTrackerActionSwitchAttribute
    {
        #region instance fields

        [DataMember]
        [Description("カメラルートオブジェクト")]
        GameObjectRef EyeRoot;

        [DataMember]
        [Description("非VR時のカメラ（単眼）")]
        GameObjectRef MonocularEye;

        [DataMember]
        [Description("VR時のカメラ（複眼左目）")]
        GameObjectRef BinocularLeftEye;

        [DataMember]
        [Description("VR時のカメラ（複眼右目）")]
        GameObjectRef BinocularRightEye;

        #endregion

        #region lifecycle methods

        public override void awake()
        {
            base.awake();

            if (!checkEyeSetting())
            {
                throw new VrCamreraSettingsException("カメラオブジェクトの参照設定がされていないか、オブジェクトにカメラコンポーネントが存在しません");
            }

            // Runs only after checkEyeSetting has passed, because it dereferences both binocular
            // targets.
            if (!checkGameObjectTree())
            {
                throw new VrCamreraSettingsException("双眼用カメラの親が異なります。左目用と右目用のカメラのGameObjectは同じ親でなければいけません。");
            }

            (CameraService as IVrCameraSelector).setEyeRoot(EyeRoot.Target);
            (CameraService as IVrCameraSelector).setMonocularEye(MonocularEye.Target);
            (CameraService as IVrCameraSelector).setBinocularEye(Eye.Left, BinocularLeftEye.Target);
            (CameraService as IVrCameraSelector).setBinocularEye(Eye.Right, BinocularRightEye.Target);
            (CameraService as IVrCameraSelector).setBinocularParent(BinocularRightEye.Target.Transform.Parent.GameObject);

            // True only when the monocular eye and both binocular eyes report Valid; otherwise
            // setup ends in the exception below.
            if (CameraService.Enabled)
            {
                setRenderOutputParams();
                Enabled = false;
                infoLine("カメラ設定が完了しました");
            }
            else
            {
                throw new VrCamreraSettingsException("カメラ設定に失敗しました。");
            }
        }

        #endregion

        #region privates

        /// <summary>
        /// Each of the four checks runs as a separate statement. EyeRoot only has to be non-empty
        /// and is not tested for a Camera component.
        /// </summary>
        bool checkEyeSetting()
        {
            var ers = !EyeRoot.IsEmpty;
            var mes = checkEyeSetting(ref MonocularEye);
            var bles = checkEyeSetting(ref BinocularLeftEye);
            var bres = checkEyeSetting(ref BinocularRightEye);
            return ers && mes && bles && bres;
        }

        /// <summary>
        /// Returns false when the reference is empty or when its target has no Camera component,
        /// which the implicit bool test on the component detects.
        /// </summary>
        bool checkEyeSetting(ref GameObjectRef gor)
        {
            if (gor.IsEmpty)
            {
                return false;
            }

            var camera = gor.Target.getComponent<Camera>();
            if (!camera)
            {
                return false;
            }

            return true;
        }

        bool checkGameObjectTree()
        {
            // Compares the parent Transforms by reference.
            var side = BinocularLeftEye.Target.Transform.Parent == BinocularRightEye.Target.Transform.Parent;
            return side;
        }

        /// <summary>
        /// Splits the output horizontally: the left eye's region starts at x 0 and the right eye's
        /// at x 0.5, and each is tagged with the matching distortion side.
        /// </summary>
        void setRenderOutputParams()
        {
            var eyes = CameraService.BinocularEyes;

            var lro = eyes[Eye.Left].RenderOutput;
            lro.DistortionType = DistortionType.Left;
            lro.Region = new Rect(0, 0, 0.5f, 1);

            var rro = eyes[Eye.Right].RenderOutput;
            rro.DistortionType = DistortionType.Right;
            rro.Region = new Rect(0.5f, 0, 1, 1);
        }

        #endregion

        /// <summary>
        /// VrCameraService implements these methods explicitly, so they can be called only through
        /// a cast, as in awake.
        /// </summary>
        protected internal interface IVrCameraSelector
        {
            void setEyeRoot(GameObject go);

            void setMonocularEye(GameObject go);

            void setBinocularEye(Eye eye, GameObject go);

            void setBinocularParent(GameObject go);
        }
    }
}
