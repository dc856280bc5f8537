/*
 * A navigation component whose list of map handles lives on the native side, reached here through
 * a managed IList view. The nested wrapper keeps no elements of its own. Every list operation
 * becomes calls to getMapsCount, getMaps, setMaps and setMapsCount on the owning AIMap. Growing or
 * shrinking asks the native side to resize and then reads the count back. A count that did not
 * change is reported as OutOfMemoryException, after any moved entries are put back. The other
 * members are runtime-implemented calls for updating, resource handling and finding a map handle
 * by name, type or flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class AIMap : Component
    {
        /// <summary>
        /// Live view over the owner's map slots. Contains, IndexOf and Remove match by reference,
        /// so only the same MapHandle object counts as a match, not an equal one.
        /// </summary>
        public class WrappedArrayContainer_Maps : IList<MapHandle>
        {
            /// <summary>
            /// The component whose native slots every member reads and writes. Nothing is cached,
            /// so two wrappers over one AIMap always agree.
            /// </summary>
            private AIMap _object;

            public WrappedArrayContainer_Maps(AIMap v)
            {
                _object = v;
            }

            public IEnumerator<MapHandle> GetEnumerator()
            {
                // The length is read once, so the loop runs to the count seen when enumeration
                // began.
                int len = (int)_object.getMapsCount();
                for (int i = 0; i < len; i++)
                {
                    yield return _object.getMaps((uint)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

#pragma warning disable 0618

            /// <summary>
            /// Warning 0618 is suppressed around these members because they call the Obsolete
            /// getMaps and setMaps. Add grows the count by one and writes into the new last slot.
            /// With 3 entries the count becomes 4 and the item lands at index 3.
            /// </summary>
            public void Add(MapHandle item)
            {
                int index = (int)_object.getMapsCount();
                _object.setMapsCount((uint)(index + 1));

                // If the resize was refused the count still equals the old length, so the item is
                // not written and the list is unchanged.
                if ((int)_object.getMapsCount() == index)
                    throw new OutOfMemoryException();

                _object.setMaps((uint)index, item);
            }

            public void Clear()
            {
                int old_size = (int)_object.getMapsCount();
                _object.setMapsCount(0);

                // Clear counts as failed only if the count does not read back as zero.
                if ((int)_object.getMapsCount() != 0)
                    throw new OutOfMemoryException();
            }

            public bool Contains(MapHandle item)
            {

                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies in index order starting at dst[arrayIndex]. There is no bounds check here, so
            /// a destination that is too short fails on array indexing partway through.
            /// </summary>
            public void CopyTo(MapHandle[] dst, int arrayIndex)
            {
                int dstIndex = 0;
                int len = (int)_object.getMapsCount();
                for (int i = 0; i < len; ++i)
                {
                    dst[arrayIndex + dstIndex] = _object.getMaps((uint)i);
                    dstIndex++;
                }
            }

            /// <summary>
            /// Only the first slot holding the same reference is removed. Later entries shift down
            /// one slot and the old last slot is set to null before the count shrinks. For example,
            /// removing B from [A,B,C] gives [A,C,null], then the count becomes 2.
            /// </summary>
            public bool Remove(MapHandle item)
            {
                int len = (int)_object.getMapsCount();
                for (int i = 0; i < len; ++i)
                {
                    if (object.ReferenceEquals(item, _object.getMaps((uint)i)))
                    {
                        var oldItem = item;
                        for (int j = i; j < len; j++)
                            _object.setMaps((uint)j, j == (len - 1) ? null : _object.getMaps((uint)(j + 1)));
                        _object.setMapsCount((uint)(len - 1));

                        // A shrink that did not take effect is undone before throwing. Entries
                        // shift back up and the removed item returns to slot i. In the example,
                        // slot 2 gets C back and slot 1 gets B, restoring [A,B,C].
                        if ((int)_object.getMapsCount() == len)
                        {
                            for (int j = len - 2; j >= i; j--)
                                _object.setMaps((uint)(j + 1), _object.getMaps((uint)j));
                            _object.setMaps((uint)i, oldItem);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                // Returns false when the item is not found.
                return false;
            }

            public int Count
            {
                get { return (int)_object.getMapsCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Linear scan from index 0. A null item matches the first slot that holds null,
            /// because ReferenceEquals(null, null) is true.
            /// </summary>
            public int IndexOf(MapHandle item)
            {
                int len = (int)_object.getMapsCount();
                for (int i = 0; i < len; ++i)
                    if (object.ReferenceEquals(item, _object.getMaps((uint)i)))
                        return i;
                return -1;
            }

            /// <summary>
            /// The list grows first, so a refused resize throws before anything moves. Entries from
            /// the old last index down to index then move up one slot. Inserting X at 1 into
            /// [A,B,C] sets slot 3 to C and slot 2 to B, then writes X, giving [A,X,B,C]. An index
            /// equal to the count appends.
            /// </summary>
            public void Insert(int index, MapHandle item)
            {
                int org_len = (int)_object.getMapsCount();
                _object.setMapsCount((uint)(org_len + 1));

                if ((int)_object.getMapsCount() == org_len)
                    throw new OutOfMemoryException();

                for (int i = org_len - 1; i >= index; --i)
                    _object.setMaps((uint)(i + 1), _object.getMaps((uint)i));
                _object.setMaps((uint)index, item);
            }

            /// <summary>
            /// Removes the handle at index itself; later entries shift down, as in Remove.
            /// </summary>
            public void RemoveAt(int index)
            {
                int len = (int)_object.getMapsCount();
                if (index < 0 || index >= len)
                    throw new ArgumentOutOfRangeException();
                var oldItem = _object.getMaps((uint)index);
                for (int j = index; j < len; j++)
                    _object.setMaps((uint)j, j == (len - 1) ? null : _object.getMaps((uint)(j + 1)));
                _object.setMapsCount((uint)(len - 1));
                // Same rollback as in Remove: slots shift back up and oldItem returns to index
                // before the exception.
                if ((int)_object.getMapsCount() == len)
                {
                    for (int j = len - 2; j >= index; j--)
                        _object.setMaps((uint)(j + 1), _object.getMaps((uint)j));
                    _object.setMaps((uint)index, oldItem);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check the index against the current count, so the setter can replace
            /// an entry but never grow the list.
            /// </summary>
            public MapHandle this[int index]
            {
                get
                {
                    int len = (int)_object.getMapsCount();
                    if (index < 0 || index >= len)
                        throw new ArgumentOutOfRangeException();
                    return _object.getMaps((uint)index);
                }
                set
                {
                    int len = (int)_object.getMapsCount();
                    if (index < 0 || index >= len)
                        throw new ArgumentOutOfRangeException();
                    _object.setMaps((uint)index, value);
                }
            }

#pragma warning restore 0618

        }

        /// <summary>
        /// A new wrapper is built on each read. This is cheap because the wrapper holds only this
        /// reference.
        /// </summary>
        public WrappedArrayContainer_Maps Maps
        {
            get
            {
                return new WrappedArrayContainer_Maps(this);
            }
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void begin();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern MapHandle findMapHandle(string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern MapHandle findMapHandle(MapType type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern MapHandle findMapHandle();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern MapHandle findMapHandleByFlag(uint map_flag);

        public const uint MapListSize = 1;

        [Obsolete("method via::navigation::AIMap::getMaps() is deprecated. use wrapped property via::navigation.AIMap.Maps instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern MapHandle getMaps(uint index);


        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern uint getMapsCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern bool hasLoadingMap(uint map_flag);

        [Obsolete("method via::navigation::AIMap::setMaps() is deprecated. use wrapped property via::navigation.AIMap.Maps instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMaps(uint index, MapHandle map_ptr);


        /// <summary>
        /// The wrapper detects a failed resize by reading getMapsCount back after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMapsCount(uint sz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void unloaded();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateResource(Scene scenePtr);
    }
}
