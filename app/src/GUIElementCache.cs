/*
 * Holds a path to a GUI element and resolves it lazily through a GUIController on the first read
 * of Element. The search runs under RootControl when one is given and from the controller's top
 * otherwise, and the found object is cached for later reads.
 */
using via;
using via.gui;

namespace app
{
    public class GUIElementCache<T> where T : PlayObject
    {
        private via.gui.GUIController _GUIControl;
        private via.gui.Control _RootControl; // UI 探索の Root...
        
        private string _ElementPath;
        private T _Element;

        public Control RootControl
        {
            get
            {
                return _RootControl;
            }
        }

        public T Element
        {
            get
            {
                // Lookup only runs while nothing is cached and a controller is set. A failed
                // lookup is therefore retried on every read, and instances built with the
                // path-only constructors never resolve anything.
                if (_GUIControl && _Element == null)
                {
                    if (_RootControl)
                    {
                        _Element = _GUIControl.getObject<T>(_RootControl, _ElementPath);
                    }
                    else
                    {
                        _Element = _GUIControl.getObject<T>(_ElementPath);
                    }
                }
                return _Element; 
            }

            private set
            {
                _Element = value;
            }
        }

        public GUIElementCache()
        {
            _RootControl = null;
        }

        public GUIElementCache(string elementPath)
        {
            _ElementPath = elementPath;
            _RootControl = null;
        }

        public GUIElementCache(string elementPath, GUIController guiControl)
        {
            _ElementPath = elementPath;
            _GUIControl = guiControl;
            _RootControl = null;
        }

        public GUIElementCache(string elementPath, GUIController guiControl, Control rootControl)
        {
            _ElementPath = elementPath;
            _GUIControl = guiControl;
            _RootControl = rootControl;
        }
    } 
}
