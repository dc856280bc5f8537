/*
 * Path tree for the sample GUI asset: each nested class wraps a GUIPath for one control type and
 * exposes its children as properties. A child's path is the parent's path plus "/" and the child
 * name. That path is built the first time the property is read and cached in a field after that.
 * The static properties on the outer class create a new node on every read, so the caching lasts
 * only as long as a caller keeps the node. The list and the grid share the item node, and each
 * scroll bar node has a BG rect and a Bar nine-grid.
 */
using via.gui;

namespace via.gui.asset
{
    public class Sample_ScrollBar
    {
        /// <summary>
        /// Root starts from an empty path, so its children get a leading slash, such as
        /// "/ScrollList0", while the static ScrollList0 below starts without one.
        /// </summary>
        public static _Root_ Root => new _Root_("");
        public static _List_ ScrollList0 => new _List_("ScrollList0");
        public static _Grid_ ScrollGrid0 => new _Grid_("ScrollGrid0");

        public class _Root_ : GUIPath<View>
        {
            private _List_ _0;
            private _Grid_ _1;

            public _Root_(string path) :base(path){}

            public _List_ ScrollList0
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new _List_(_path + "/ScrollList0");
                    }
                    return _0;
                }
            }

            public _Grid_ ScrollGrid0
            {
                get
                {
                    if (_1 == null)
                    {
                        _1 = new _Grid_(_path + "/ScrollGrid0");
                    }
                    return _1;
                }
            }
        }

        /// <summary>
        /// Vertical bar node typed as ScrollBar, with the same shape as _BarH_: a BG rect and a Bar
        /// nine-grid.
        /// </summary>
        public class _BarV_ : GUIPath<ScrollBar>
        {
            private GUIPath<Rect> _0;
            private GUIPath<Scale9Grid> _1;

            public _BarV_(string path) :base(path){}

            public GUIPath<Rect> BG
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new GUIPath<Rect>(_path + "/BG");
                    }
                    return _0;
                }
            }

            public GUIPath<Scale9Grid> Bar
            {
                get
                {
                    if (_1 == null)
                    {
                        _1 = new GUIPath<Scale9Grid>(_path + "/Bar");
                    }
                    return _1;
                }
            }
        }

        /// <summary>
        /// List node typed as ScrollList, holding the SelectItem0 item path and a vertical bar.
        /// </summary>
        public class _List_ : GUIPath<ScrollList>
        {
            private _Item_ _0;
            private _BarV_ _1;

            public _List_(string path) :base(path){}

            public _Item_ SelectItem0
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new _Item_(_path + "/SelectItem0");
                    }
                    return _0;
                }
            }

            public _BarV_ ScrollBarV
            {
                get
                {
                    if (_1 == null)
                    {
                        // Example: Sample_ScrollBar.ScrollList0.ScrollBarV has the path
                        // "ScrollList0/ScrollBarV", and its Bar has "ScrollList0/ScrollBarV/Bar".
                        _1 = new _BarV_(_path + "/ScrollBarV");
                    }
                    return _1;
                }
            }
        }

        /// <summary>
        /// Item node typed as SelectItem, with a Rect0 rect and a Text0 label;
        /// Sample_ScrollBarBehavior reads Text0 by name from each item.
        /// </summary>
        public class _Item_ : GUIPath<SelectItem>
        {
            private GUIPath<Rect> _0;
            private GUIPath<Text> _1;

            public _Item_(string path) :base(path){}

            public GUIPath<Rect> Rect0
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new GUIPath<Rect>(_path + "/Rect0");
                    }
                    return _0;
                }
            }

            public GUIPath<Text> Text0
            {
                get
                {
                    if (_1 == null)
                    {
                        _1 = new GUIPath<Text>(_path + "/Text0");
                    }
                    return _1;
                }
            }
        }

        /// <summary>
        /// Grid node typed as ScrollGrid; unlike the list, it also has a horizontal bar,
        /// ScrollBarH.
        /// </summary>
        public class _Grid_ : GUIPath<ScrollGrid>
        {
            private _Item_ _0;
            private _BarV_ _1;
            private _BarH_ _2;

            public _Grid_(string path) :base(path){}

            public _Item_ SelectItem0
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new _Item_(_path + "/SelectItem0");
                    }
                    return _0;
                }
            }

            public _BarV_ ScrollBarV
            {
                get
                {
                    if (_1 == null)
                    {
                        _1 = new _BarV_(_path + "/ScrollBarV");
                    }
                    return _1;
                }
            }

            public _BarH_ ScrollBarH
            {
                get
                {
                    if (_2 == null)
                    {
                        _2 = new _BarH_(_path + "/ScrollBarH");
                    }
                    return _2;
                }
            }
        }

        /// <summary>
        /// Horizontal bar node whose BG and Bar children match those of _BarV_.
        /// </summary>
        public class _BarH_ : GUIPath<ScrollBar>
        {
            private GUIPath<Rect> _0;
            private GUIPath<Scale9Grid> _1;

            public _BarH_(string path) :base(path){}

            public GUIPath<Rect> BG
            {
                get
                {
                    if (_0 == null)
                    {
                        _0 = new GUIPath<Rect>(_path + "/BG");
                    }
                    return _0;
                }
            }

            public GUIPath<Scale9Grid> Bar
            {
                get
                {
                    if (_1 == null)
                    {
                        _1 = new GUIPath<Scale9Grid>(_path + "/Bar");
                    }
                    return _1;
                }
            }
        }
    }
}
