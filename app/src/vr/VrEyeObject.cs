/*
 * Wraps one eye of the stereo rig: a GameObject together with its Camera and RenderOutput, set up
 * for the left or the right eye. Valid needs all three references to be live. Enabled reads and
 * writes the object's update and draw flags together. reset drops the references, so Valid becomes
 * false.
 */
using via;
using via.render;

namespace app.vr
{
    public class VrEyeObject
    {
        private GameObject _GameObject;
        private Camera _Camera;
        private RenderOutput _RenderOutput;

        public bool Enabled { get { return Valid && GameObject.UpdateSelf && GameObject.DrawSelf; } set { if (Valid) { GameObject.UpdateSelf = GameObject.DrawSelf = value; } } }
        public bool Valid { get { return GameObject && Camera && RenderOutput; } }
        public GameObject GameObject { get { return _GameObject; } }
        public Camera Camera { get { return _Camera; } }
        public RenderOutput RenderOutput { get { return _RenderOutput; } }

        public VrEyeObject(GameObject go, Eye eye)
        {
            if (go == null) { throw new VrInvalidGameObjectException("眼オブジェクトにnullが設定されました"); }
            initialize(go, eye);
        }

        /// <summary>
        /// go must already carry a Camera and a RenderOutput, because both are written without a
        /// check; each eye gets its own distortion type and region, and both get a near clip plane
        /// of 0.005.
        /// </summary>
        public void initialize(GameObject go, Eye eye)
        {
            _GameObject = go;
            _Camera = go.getComponent<Camera>();
            _RenderOutput = go.getComponent<RenderOutput>();
            if (eye == Eye.Left)
            {
                _RenderOutput.DistortionType = DistortionType.Left;
                _RenderOutput.Region = new Rect(0.0f, 0.0f, 0.5f, 1.0f);
                _Camera.NearClipPlane = 0.005f;
            }
            else
            {
                _RenderOutput.DistortionType = DistortionType.Right;
                _RenderOutput.Region = new Rect(0.5f, 0.0f, 1.0f, 1.0f);
                _Camera.NearClipPlane = 0.005f;
            }
        }

        public void reset()
        {
            _GameObject = null;
            _RenderOutput = null;
            _Camera = null;
        }
    }
}
