/*
 * Groups an eye-camera root object with left and right eye wrappers. The indexer selects a side,
 * Valid requires all three parts to exist and report valid, and Enabled reads or sets both eyes
 * only while the set is valid.
 */
namespace app.vr
{
	public class VrBinocularEyes
    {
        private VrEyeObject _Left = null;
        private VrEyeObject _Right = null;
        private via.GameObject _Root = null;

        public VrEyeObject this[Eye eye]
        {
            get
            {
                // Any value other than Left selects the right eye.
                return (eye == Eye.Left) ? _Left : _Right;
            }
            private set
            {
                if (eye == Eye.Left)
                {
                    _Left = value;
                }
                else
                {
                    _Right = value;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // Reads false and ignores writes while not valid, so neither accessor touches a
                // half-built set.
                return (!Valid) ? false : _Left.Enabled && _Right.Enabled;
            }
            set
            {
                if (Valid)
                {
                    _Left.Enabled = _Right.Enabled = value;
                }
            }
        }

        public bool Valid
        {
            get
            {
                return (_Root != null) && (_Left != null) && (_Right != null) && _Left.Valid && _Right.Valid && _Root.Valid;
            }
        }

        public via.GameObject Root
        {
            get
            {
                return _Root;
            }
        }

        public VrBinocularEyes(via.GameObject root, via.GameObject left, via.GameObject right)
        {
            initialize(root, left, right);
        }

        public void initialize(via.GameObject root, via.GameObject left, via.GameObject right)
        {
            _Root = root;
            _Left = new VrEyeObject(left, Eye.Left);
            _Right = new VrEyeObject(right, Eye.Right);
        }

        /// <summary>
        /// Resets both eye wrappers and drops the root, so Valid stays false until initialize
        /// supplies a new root.
        /// </summary>
        public void reset()
        {
            _Left.reset();
            _Right.reset();
            _Root = null;
        }
    }
}
