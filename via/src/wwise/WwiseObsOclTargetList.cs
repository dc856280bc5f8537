/*
 * Lets the ObsOclTargetParam objects held natively by a Wwise-derived component be read and edited
 * through IList<ObsOclTargetParam>. Storage stays on the component behind extern count and indexed
 * accessors. The nested wrapper keeps only the component and maps each list call onto those
 * accessors. Every resize is verified by reading the count back, and a count that did not change
 * is reported as OutOfMemoryException after any partial shift has been reversed. Searches match by
 * object identity.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class WwiseObsOclTargetList : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseObsOclTargetList::getObsOclTargetParam() is deprecated. use wrapped property via::wwise.WwiseObsOclTargetList.ObsOclTargetParam instead.")]
        public extern via.wwise.ObsOclTargetParam getObsOclTargetParam(
            ulong index
        );

        /// <summary>
        /// Number of stored parameters; each list operation reads this fresh rather than
        /// remembering it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getObsOclTargetParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseObsOclTargetList::setObsOclTargetParam() is deprecated. use wrapped property via::wwise.WwiseObsOclTargetList.ObsOclTargetParam instead.")]
        public extern void setObsOclTargetParam(
            ulong index,
            via.wwise.ObsOclTargetParam obs_ocl_target_param_ptr
        );

        /// <summary>
        /// Sets the stored length. Add, Insert, Remove, RemoveAt and Clear call this and then check
        /// whether the count really moved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setObsOclTargetParamCount(
            ulong count
        );

        /// <summary>
        /// Runtime-implemented overrides of base-class callbacks; the list code in this type does
        /// not call them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onDisable(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onEnable(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start(
        );

        /// <summary>
        /// A new wrapper object is created per access. It holds no snapshot, so every instance
        /// reflects later edits made through any other.
        /// </summary>
        public WrappedArrayContainer_ObsOclTargetParam ObsOclTargetParam
        {
            get { return new WrappedArrayContainer_ObsOclTargetParam(this); }
        }

        public class WrappedArrayContainer_ObsOclTargetParam : IList<via.wwise.ObsOclTargetParam>
        {
            /// <summary>
            /// Reference to the owning component, set once by the constructor and used by every
            /// member.
            /// </summary>
            private WwiseObsOclTargetList _object;

            public WrappedArrayContainer_ObsOclTargetParam(WwiseObsOclTargetList v)
            {
                this._object = v;
            }

            /// <summary>
            /// Reads the count once, then yields each element from a fresh native get as the caller
            /// advances.
            /// </summary>
            public IEnumerator<via.wwise.ObsOclTargetParam> GetEnumerator()
            {
                var count = (int)_object.getObsOclTargetParamCount();
                for (var i = 0; i < count; i++)
                {
                    yield return _object.getObsOclTargetParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return (this.GetEnumerator());
            }

            public void Add(via.wwise.ObsOclTargetParam item)
            {
                var _size = (int)_object.getObsOclTargetParamCount();
                _object.setObsOclTargetParamCount((ulong)(_size + 1));
                // Checks that the count grew before writing. For a list of 4, success leaves 5
                // entries with the item at index 4; failure throws and stores nothing.
                if ((int)_object.getObsOclTargetParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setObsOclTargetParam((ulong)_size, item);
            }

            public void Clear()
            {
                var _size = (int)_object.getObsOclTargetParamCount();
                _object.setObsOclTargetParamCount(0);
                // The size-zero test keeps clearing an empty list from being mistaken for a failed
                // resize.
                if (_size != 0 && (int)_object.getObsOclTargetParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(via.wwise.ObsOclTargetParam item)
            {
                return !(this.IndexOf(item) == -1);
            }

            /// <summary>
            /// Copies the elements one by one, so dst[arrayIndex + k] receives element k for k from
            /// 0 to Count - 1.
            /// </summary>
            public void CopyTo(via.wwise.ObsOclTargetParam[] dst, int arrayIndex)
            {
                var i = 0;
                var count = (int)_object.getObsOclTargetParamCount();
                for (var n = 0; n < count; n++, i++)
                {
                    dst[arrayIndex + i] = _object.getObsOclTargetParam((ulong)n);
                }
            }

            public bool Remove(via.wwise.ObsOclTargetParam item)
            {
                var _size = (int)_object.getObsOclTargetParamCount();
                for (var i = 0; i < _size; i++)
                {
                    // The object casts make this an identity test; a separate instance with the
                    // same field values is not treated as a match.
                    if ((object)item == (object)_object.getObsOclTargetParam((ulong)i))
                    {
                        var keep_item = item;
                        for (var n = i; n < _size; n++)
                        {
                            // Moves each later element down one place and clears the final slot to
                            // null so nothing is left duplicated before the count is reduced.
                            _object.setObsOclTargetParam((ulong)n, (n == _size - 1) ? null : _object.getObsOclTargetParam((ulong)(n + 1)));
                        }
                        _object.setObsOclTargetParamCount((ulong)(_size - 1));
                        if ((int)_object.getObsOclTargetParamCount() == _size)
                        {
                            // The count failed to drop, so elements from _size - 2 down to i move
                            // back up and the original instance returns to slot i; the list is
                            // unchanged when OutOfMemoryException propagates.
                            for (var n = _size - 2; n >= i; n--)
                            {
                                _object.setObsOclTargetParam((ulong)(n + 1), _object.getObsOclTargetParam((ulong)n));
                            }
                            _object.setObsOclTargetParam((ulong)i, keep_item);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count
            {
                get { return (int)_object.getObsOclTargetParamCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// First index of this exact instance, scanning from 0, or -1 if absent; a null item
            /// finds the first null slot.
            /// </summary>
            public int IndexOf(via.wwise.ObsOclTargetParam item)
            {
                var count = (int)_object.getObsOclTargetParamCount();
                for (var i = 0; i < count; i++)
                {
                    if ((object)item == (object)_object.getObsOclTargetParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, via.wwise.ObsOclTargetParam item)
            {
                var _size = (int)_object.getObsOclTargetParamCount();
                _object.setObsOclTargetParamCount((ulong)(_size + 1));
                if ((int)_object.getObsOclTargetParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                // Walking downward lets each element move up one slot without being overwritten;
                // with [a,b,c], Insert(2,x) moves only c and yields [a,b,x,c].
                for (var i = _size - 1; i >= index; i--)
                {
                    _object.setObsOclTargetParam((ulong)(i + 1), _object.getObsOclTargetParam((ulong)i));
                }
                _object.setObsOclTargetParam((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                var _size = (int)_object.getObsOclTargetParamCount();
                if (index < 0 || index >= _size)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the instance at index itself, even if it also occurs earlier.
                var keep_item = _object.getObsOclTargetParam((ulong)index);
                for (var n = index; n < _size; n++)
                {
                    _object.setObsOclTargetParam((ulong)n, (n == _size - 1) ? null : _object.getObsOclTargetParam((ulong)(n + 1)));
                }
                _object.setObsOclTargetParamCount((ulong)(_size - 1));
                // Mirrors the rollback in Remove, restoring the saved element at index before
                // throwing.
                if ((int)_object.getObsOclTargetParamCount() == _size)
                {
                    for (var n = _size - 2; n >= index; n--)
                    {
                        _object.setObsOclTargetParam((ulong)(n + 1), _object.getObsOclTargetParam((ulong)n));
                    }
                    _object.setObsOclTargetParam((ulong)index, keep_item);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors reject an index below 0 or at or above the current count with
            /// ArgumentOutOfRangeException; setting a slot does not alter the length.
            /// </summary>
            public via.wwise.ObsOclTargetParam this[int index]
            {
                get
                {
                    var _size = (int)_object.getObsOclTargetParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getObsOclTargetParam((ulong)index);
                }
                set
                {
                    var _size = (int)_object.getObsOclTargetParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setObsOclTargetParam((ulong)index, value);
                }
            }
        }
    }
}
