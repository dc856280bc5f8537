/*
 * Presents the switch parameter objects stored natively on a Wwise-derived component as an
 * IList<WwiseMotionSwitchParam>. The component offers only extern count and indexed get and set
 * calls. The nested wrapper holds the component and builds every list operation from those calls,
 * reading the count again each time. Length changes set the count, read it back and throw
 * OutOfMemoryException when it stayed the same; the removal paths undo their element shifts first.
 * Lookups compare by reference, so only the very same instance is found, never an equal copy.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class WwiseMotionSwitchList : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void copyMotionSwitchParam(
            ulong index,
            via.wwise.WwiseMotionSwitchParam motion_switch_param_ptr
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseMotionSwitchList::getMotionSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchList.MotionSwitchParam instead.")]
        public extern via.wwise.WwiseMotionSwitchParam getMotionSwitchParam(
            ulong index
        );

        /// <summary>
        /// Live element count from the native side; every wrapper member starts by reading it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getMotionSwitchParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseMotionSwitchList::setMotionSwitchParam() is deprecated. use wrapped property via::wwise.WwiseMotionSwitchList.MotionSwitchParam instead.")]
        public extern void setMotionSwitchParam(
            ulong index,
            via.wwise.WwiseMotionSwitchParam motion_switch_param_ptr
        );

        /// <summary>
        /// Changes the stored length; callers in the wrapper confirm the change by reading the
        /// count again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setMotionSwitchParamCount(
            ulong count
        );

        /// <summary>
        /// Base-class callbacks implemented inside the runtime; the wrapper does not invoke them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void awake(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void lateUpdate(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void onUnload(
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void reset(
        );

        /// <summary>
        /// Each access builds a new wrapper around this component. Wrappers hold no copied data, so
        /// all of them see the same list.
        /// </summary>
        public WrappedArrayContainer_MotionSwitchParam MotionSwitchParam
        {
            get { return new WrappedArrayContainer_MotionSwitchParam(this); }
        }

        public class WrappedArrayContainer_MotionSwitchParam : IList<via.wwise.WwiseMotionSwitchParam>
        {
            /// <summary>
            /// Sole field; all reads and writes go through this component's extern accessors.
            /// </summary>
            private WwiseMotionSwitchList _object;

            public WrappedArrayContainer_MotionSwitchParam(WwiseMotionSwitchList v)
            {
                this._object = v;
            }

            /// <summary>
            /// The count is taken once at the start, and elements are pulled one at a time from the
            /// component as enumeration advances.
            /// </summary>
            public IEnumerator<via.wwise.WwiseMotionSwitchParam> GetEnumerator()
            {
                var count = (int)_object.getMotionSwitchParamCount();
                for (var i = 0; i < count; i++)
                {
                    yield return _object.getMotionSwitchParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return (this.GetEnumerator());
            }

            public void Add(via.wwise.WwiseMotionSwitchParam item)
            {
                var _size = (int)_object.getMotionSwitchParamCount();
                _object.setMotionSwitchParamCount((ulong)(_size + 1));
                // A failed growth leaves the count unchanged and nothing is stored. On success, a
                // list of 2 becomes 3 and the item lands at index 2.
                if ((int)_object.getMotionSwitchParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setMotionSwitchParam((ulong)_size, item);
            }

            public void Clear()
            {
                var _size = (int)_object.getMotionSwitchParamCount();
                _object.setMotionSwitchParamCount(0);
                // Skips the check for an already empty list, where an unchanged zero is not a
                // failure.
                if (_size != 0 && (int)_object.getMotionSwitchParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(via.wwise.WwiseMotionSwitchParam item)
            {
                return !(this.IndexOf(item) == -1);
            }

            /// <summary>
            /// Writes the elements in order from dst[arrayIndex] onward, so dst must hold at least
            /// arrayIndex plus Count entries.
            /// </summary>
            public void CopyTo(via.wwise.WwiseMotionSwitchParam[] dst, int arrayIndex)
            {
                var i = 0;
                var count = (int)_object.getMotionSwitchParamCount();
                for (var n = 0; n < count; n++, i++)
                {
                    dst[arrayIndex + i] = _object.getMotionSwitchParam((ulong)n);
                }
            }

            public bool Remove(via.wwise.WwiseMotionSwitchParam item)
            {
                var _size = (int)_object.getMotionSwitchParamCount();
                for (var i = 0; i < _size; i++)
                {
                    // Casting both sides to object forces a reference comparison, so a different
                    // instance with equal contents does not match.
                    if ((object)item == (object)_object.getMotionSwitchParam((ulong)i))
                    {
                        var keep_item = item;
                        for (var n = i; n < _size; n++)
                        {
                            // Closes the gap: each later element moves down one slot, and the old
                            // last slot is set to null before the count shrinks by one.
                            _object.setMotionSwitchParam((ulong)n, (n == _size - 1) ? null : _object.getMotionSwitchParam((ulong)(n + 1)));
                        }
                        _object.setMotionSwitchParamCount((ulong)(_size - 1));
                        if ((int)_object.getMotionSwitchParamCount() == _size)
                        {
                            // The shrink failed, so the shift is reversed from the top down and
                            // the removed instance is put back at i, leaving the list as it was
                            // before the exception.
                            for (var n = _size - 2; n >= i; n--)
                            {
                                _object.setMotionSwitchParam((ulong)(n + 1), _object.getMotionSwitchParam((ulong)n));
                            }
                            _object.setMotionSwitchParam((ulong)i, keep_item);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count
            {
                get { return (int)_object.getMotionSwitchParamCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns the first index holding this exact instance, or -1; a null item matches a
            /// null slot.
            /// </summary>
            public int IndexOf(via.wwise.WwiseMotionSwitchParam item)
            {
                var count = (int)_object.getMotionSwitchParamCount();
                for (var i = 0; i < count; i++)
                {
                    if ((object)item == (object)_object.getMotionSwitchParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, via.wwise.WwiseMotionSwitchParam item)
            {
                var _size = (int)_object.getMotionSwitchParamCount();
                _object.setMotionSwitchParamCount((ulong)(_size + 1));
                if ((int)_object.getMotionSwitchParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                // After growing, elements from the old last index down to index move up one. With
                // [p,q], Insert(0,r) gives [r,p,q]; an index equal to the old count simply
                // appends.
                for (var i = _size - 1; i >= index; i--)
                {
                    _object.setMotionSwitchParam((ulong)(i + 1), _object.getMotionSwitchParam((ulong)i));
                }
                _object.setMotionSwitchParam((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                var _size = (int)_object.getMotionSwitchParamCount();
                if (index < 0 || index >= _size)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the element at index itself, even if the list contains the same instance
                // earlier.
                var keep_item = _object.getMotionSwitchParam((ulong)index);
                for (var n = index; n < _size; n++)
                {
                    _object.setMotionSwitchParam((ulong)n, (n == _size - 1) ? null : _object.getMotionSwitchParam((ulong)(n + 1)));
                }
                _object.setMotionSwitchParamCount((ulong)(_size - 1));
                // On a failed shrink, the same restore as in Remove runs before
                // OutOfMemoryException is thrown.
                if ((int)_object.getMotionSwitchParamCount() == _size)
                {
                    for (var n = _size - 2; n >= index; n--)
                    {
                        _object.setMotionSwitchParam((ulong)(n + 1), _object.getMotionSwitchParam((ulong)n));
                    }
                    _object.setMotionSwitchParam((ulong)index, keep_item);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// Bounds-checked against the current count on both get and set; set replaces one
            /// element without resizing.
            /// </summary>
            public via.wwise.WwiseMotionSwitchParam this[int index]
            {
                get
                {
                    var _size = (int)_object.getMotionSwitchParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getMotionSwitchParam((ulong)index);
                }
                set
                {
                    var _size = (int)_object.getMotionSwitchParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setMotionSwitchParam((ulong)index, value);
                }
            }
        }
    }
}
