using System.Runtime.CompilerServices;

namespace via.navigation
{
    /// <summary>
    /// Component that applies its object's shape and attributes to the AI maps named in MapNames,
    /// and joins its map edges to other effectors with extra links.
    /// </summary>
    [via.attribute.NativeType]
    public class AIMapEffector : Component
    {
        public extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// A fixed effector keeps its last result and is not updated.
        /// </summary>
        public extern bool Fixed { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setAttribute(string attrName, bool enabled);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool createExtraLinkTo(AIMapEffector target);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool createExtraLinkTo(AIMapEffector target, bool oneWay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool createExtraLinkToWithAttribute(AIMapEffector target, FilterSet filterSet);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool createExtraLinkToWithAttribute(AIMapEffector target, FilterSet filterSet, bool oneWay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool deleteExtraLink(AIMapEffector target);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMapNamesCount();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMapNamesCount(uint count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern string getMapNames(uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMapNames(uint index, string name);

        /// <summary>
        /// Live view over the native list of map names; nothing is cached.
        /// </summary>
        public WrappedArrayContainer_MapNames MapNames { get { return new WrappedArrayContainer_MapNames(this); } }

        public class WrappedArrayContainer_MapNames
        {
            private AIMapEffector _object;

            public WrappedArrayContainer_MapNames(AIMapEffector v)
            {
                _object = v;
            }

            public int IndexOf(string item)
            {
                int count = (int)_object.getMapNamesCount();
                for (int i = 0; i < count; i++)
                {
                    if (_object.getMapNames((uint)i) == item) return i;
                }
                return -1;
            }

            public bool Contains(string item)
            {
                return IndexOf(item) != -1;
            }

            public void Add(string item)
            {
                uint count = _object.getMapNamesCount();
                _object.setMapNamesCount(count + 1);
                _object.setMapNames(count, item);
            }

            /// <summary>
            /// Later names move up one place; false when the name is not in the list.
            /// </summary>
            public bool Remove(string item)
            {
                int idx = IndexOf(item);
                if (idx == -1) return false;
                int count = (int)_object.getMapNamesCount();
                for (int i = idx; i < count - 1; i++)
                {
                    _object.setMapNames((uint)i, _object.getMapNames((uint)(i + 1)));
                }
                _object.setMapNamesCount((uint)(count - 1));
                return true;
            }
        }
    }
}
