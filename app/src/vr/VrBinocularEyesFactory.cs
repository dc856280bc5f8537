/*
 * Builds a VrBinocularEyes from a root by finding its children named LeftCamera and RightCamera
 * and preparing each one as an eye. Each eye is parented to the root at zero local position and
 * rotation, drawn and updated, given a VrCameraUnnecessaryComponentRemover, and given a
 * VrCameraOptimization when it has none.
 */
namespace app.vr
{
	public class VrBinocularEyesFactory
	{
        public VrBinocularEyes createBinocularEyes(via.GameObject root)
        {
            var leftCamera = Util.findChild(root, "LeftCamera");
            var rightCamera = Util.findChild(root, "RightCamera");

            var leftEyeObject = createEyeObject(Eye.Left, root, leftCamera);
            var rightEyeObject = createEyeObject(Eye.Right, root, rightCamera);

            var binocularEyes = new VrBinocularEyes(root, leftEyeObject, rightEyeObject);

            return binocularEyes;
        }

        private via.GameObject createEyeObject(Eye eye, via.GameObject root, via.GameObject eyeObject)
        {
            eyeObject.Tag = "";

            eyeObject.Transform.Parent = root.Transform;
            eyeObject.Transform.LocalPosition = via.vec3.Zero;
            eyeObject.Transform.LocalRotation = via.Quaternion.Identity;
            eyeObject.DrawSelf = true;
            eyeObject.UpdateSelf = true;

            // 特定コンポーネントのみ不要なコンポーネントを(不要リストの方で特定しているので、必要になった場合はリストの方を変更)
            eyeObject.createComponent<VrCameraUnnecessaryComponentRemover>();

            // VR中のみ、最適化を行う。
            var cameraOptimizaion = eyeObject.getComponent<VrCameraOptimization>();
            // Checked first so a second optimization component is not added; the remover above is
            // created without such a check.
            if (cameraOptimizaion == null)
            {
                eyeObject.createComponent<VrCameraOptimization>();
            }

            return eyeObject;
        }
    }
}
