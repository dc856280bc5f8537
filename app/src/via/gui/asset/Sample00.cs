/*
 * A typed path tree for the Sample00 GUI asset. Each class wraps a slash-joined path string, and
 * its properties hand back child paths. The static properties build a new object on every read,
 * while nested instances create each child once and cache it.
 */
namespace via.gui.asset
{
    public class Sample00
    {
        // Root
        static public _Root_ Root
        {
            get { return new _Root_(""); }
        }

        // Symbol0
        static public _Symbol0_ Panel0
        {
            get { return new _Symbol0_("Panel0"); }
        }

        // Root
        public class _Root_ : GUIPath<via.gui.View>
        {
            /// <summary>
            /// Cached child, built on the first read of Panel0.
            /// </summary>
            private _Symbol0_ _0;

            public _Root_(string path) : base(path) {}

            // Symbol0
            public _Symbol0_ Panel0
            {
                get
                {
                    // Root's path is empty, so Root.Panel0 yields "/Panel0", while the static
                    // Panel0 yields "Panel0".
                    if (_0 == null) { _0 = new _Symbol0_(this._path + "/Panel0");}
                    return _0;
                }
            }
        }

        // Symbol0
        public class _Symbol0_ : GUIPath<via.gui.Panel>
        {
            private GUIPath<via.gui.Rect> _0;

            public _Symbol0_(string path) : base(path) {}

            // Rect0
            public GUIPath<via.gui.Rect> Rect0
            {
                get
                {
                    // Built once per instance by appending "/Rect0" to this panel's path, so the
                    // static Panel0 gives "Panel0/Rect0".
                    if (_0 == null) { _0 = new GUIPath<via.gui.Rect>(this._path + "/Rect0");}
                    return _0;
                }
            }
        }
    }
}
