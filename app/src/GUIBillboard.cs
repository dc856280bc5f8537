/*
 * Keeps a GameObject facing the main camera every frame by setting its rotation from the inverse
 * of the camera's view matrix, and at start can make the X scale negative.
 */
using via;
using via.attribute;

namespace app
{
    public class GUIBillboard : Behavior
    {
        /// <summary>
        /// スケールのXをマイナスに固定する。3DのGUIアセットはX軸が反転してるので基本ON。
        /// </summary>
        [DescriptionAttribute("スケールのXをマイナスに固定する。3DのGUIアセットはX軸が反転してるので基本ON。")]
        [DataMember]
        private bool isScaleFixedNegative = true;

        public override void start()
        {
            if (isScaleFixedNegative)
            {
                // Flips only when X is positive, so an already negative scale is left as it is and
                // X is never flipped back.
                if (GameObject.Transform.LocalScale.x > 0)
                {
                    vec3 v = GameObject.Transform.LocalScale;
                    v.x = v.x * -1;
                    GameObject.Transform.LocalScale = v;
                }
            }

            updateBillboard();
        }

        public override void update()
        {
            updateBillboard();
        }

        private void updateBillboard()
        {
            //毎フレームカメラ込みの全体回転で取ると重いし不要なので、ビュー行列だけで取る。
            Camera Camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
            // Without a main camera the rotation is left unchanged for this frame.
            if(Camera == null)
            {
                return;
            }

            mat4 m1 = Camera.ViewMatrix;
            mat4 inv = MathEx.inverse(m1);
            Quaternion r = MathEx.getRotation(inv);
            GameObject.Transform.Rotation = r;
        }
    }
}
