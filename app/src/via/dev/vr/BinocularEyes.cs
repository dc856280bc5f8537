/*
 * Holds the left and right stereo camera objects and the shared parent that serves as their root.
 * VrCameraService owns one instance and forwards setBinocularEye and setBinocularParent through
 * the explicit IVrCameraService interface, so eyes can only be assigned through a cast to that
 * interface. Enabled and Valid require both eyes to be present, and reset clears the root after
 * resetting both eyes.
 */
namespace via.dev.vr
{
    public class BinocularEyes :
        VrCameraService.IVrCameraService
    {
        #region properties

        /// <summary>
        /// Any value other than Eye.Left maps to the right eye, on both get and set.
        /// </summary>
        public EyeObject this[Eye eye]
        {
            get
            {
                switch (eye)
                {
                    case Eye.Left:
                        return _Left;

                    default:
                        return _Right;
                }
            }

            private set
            {
                switch (eye)
                {
                    case Eye.Left:
                        _Left = value;
                        break;

                    default:
                        _Right = value;
                        break;
                }

                //左右の親が異なる場合は不正なのでセットしません。
                if (Valid && _Left.GameObject.Transform.Parent == _Right.GameObject.Transform.Parent)
                {
                    // _Root is refreshed only once both eyes are valid and share a parent, so
                    // assigning the first eye on its own leaves _Root as it was.
                    _Root = _Left.GameObject.Transform.Parent.GameObject;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // Unlike the setter, this does not check Valid, and a missing eye reads as
                // disabled.
                return _Left != null && _Right != null && _Left.Enabled && _Right.Enabled;
            }

            set
            {
                if (Valid)
                {
                    //右を左で上書きして、処理が一回で済むようにしています
                    _Left.Enabled = _Right.Enabled = value;
                }
            }
        }

        public bool Valid
        {
            get
            {
                return _Left != null && _Right != null && _Left.Valid && _Right.Valid;
            }
        }

        public GameObject Root
        {
            get
            {
                return _Root;
            }
        }

        #endregion

        #region instance fields

        EyeObject _Left;

        EyeObject _Right;

        GameObject _Root;

        #endregion

        #region instance methods

        /// <summary>
        /// Requires both eyes to have been assigned, since _Left and _Right are dereferenced
        /// directly.
        /// </summary>
        public void reset()
        {
            _Left.reset();
            _Right.reset();
            _Root = null;
        }

        #endregion

        #region interface implement methods
        void VrCameraService.IVrCameraService.setBinocularEye(Eye eye, GameObject go)
        {
            this[eye] = new EyeObject(go);
        }

        void VrCameraService.IVrCameraService.setBinocularParent(GameObject go)
        {
            _Root = go;
        }
        #endregion
    }
}
