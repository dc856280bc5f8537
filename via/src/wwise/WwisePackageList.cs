/*
 * Makes the WwisePackageParam objects stored natively by a Wwise-derived component usable as an
 * IList<WwisePackageParam>. The component supplies only extern count and indexed get and set
 * calls. The nested wrapper holds the component and composes each list operation from those calls,
 * reading the count at the start of each one. Resizes are checked by reading the count back: an
 * unchanged count throws OutOfMemoryException, and removals first put back any shifted elements.
 * Matching uses reference identity.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class WwisePackageList : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePackageList::getPackageParam() is deprecated. use wrapped property via::wwise.WwisePackageList.PackageParam instead.")]
        public extern via.wwise.WwisePackageParam getPackageParam(
            ulong index
        );

        /// <summary>
        /// Native element count, read at the start of every wrapper operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getPackageParamCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwisePackageList::setPackageParam() is deprecated. use wrapped property via::wwise.WwisePackageList.PackageParam instead.")]
        public extern void setPackageParam(
            ulong index,
            via.wwise.WwisePackageParam package_param_ptr
        );

        /// <summary>
        /// Changes the list length; the wrapper treats a follow-up read that shows the old count as
        /// a failed resize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setPackageParamCount(
            ulong count
        );

        /// <summary>
        /// Callback overrides implemented by the runtime; the wrapper code never calls them.
        /// </summary>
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
        /// Constructs a new, copy-free wrapper on each read, so all wrappers operate on the same
        /// native list.
        /// </summary>
        public WrappedArrayContainer_PackageParam PackageParam
        {
            get { return new WrappedArrayContainer_PackageParam(this); }
        }

        public class WrappedArrayContainer_PackageParam : IList<via.wwise.WwisePackageParam>
        {
            /// <summary>
            /// Only field; ties the wrapper to one component for its whole lifetime.
            /// </summary>
            private WwisePackageList _object;

            public WrappedArrayContainer_PackageParam(WwisePackageList v)
            {
                this._object = v;
            }

            /// <summary>
            /// The count is captured once when iteration begins, and each element is requested from
            /// the component lazily.
            /// </summary>
            public IEnumerator<via.wwise.WwisePackageParam> GetEnumerator()
            {
                var count = (int)_object.getPackageParamCount();
                for (var i = 0; i < count; i++)
                {
                    yield return _object.getPackageParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return (this.GetEnumerator());
            }

            public void Add(via.wwise.WwisePackageParam item)
            {
                var _size = (int)_object.getPackageParamCount();
                _object.setPackageParamCount((ulong)(_size + 1));
                // Write only after the count is confirmed to have grown; from 1 element the count
                // becomes 2 and the item goes to index 1.
                if ((int)_object.getPackageParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setPackageParam((ulong)_size, item);
            }

            public void Clear()
            {
                var _size = (int)_object.getPackageParamCount();
                _object.setPackageParamCount(0);
                // No failure check for an empty list, because its count is already zero.
                if (_size != 0 && (int)_object.getPackageParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(via.wwise.WwisePackageParam item)
            {
                return !(this.IndexOf(item) == -1);
            }

            /// <summary>
            /// dst must have room for Count elements starting at arrayIndex; element k is written
            /// to dst[arrayIndex + k].
            /// </summary>
            public void CopyTo(via.wwise.WwisePackageParam[] dst, int arrayIndex)
            {
                var i = 0;
                var count = (int)_object.getPackageParamCount();
                for (var n = 0; n < count; n++, i++)
                {
                    dst[arrayIndex + i] = _object.getPackageParam((ulong)n);
                }
            }

            public bool Remove(via.wwise.WwisePackageParam item)
            {
                var _size = (int)_object.getPackageParamCount();
                for (var i = 0; i < _size; i++)
                {
                    // Reference comparison through object: only the identical instance counts as
                    // found.
                    if ((object)item == (object)_object.getPackageParam((ulong)i))
                    {
                        var keep_item = item;
                        for (var n = i; n < _size; n++)
                        {
                            // Shifts later elements down one place, nulls the last slot, then the
                            // count is lowered by one.
                            _object.setPackageParam((ulong)n, (n == _size - 1) ? null : _object.getPackageParam((ulong)(n + 1)));
                        }
                        _object.setPackageParamCount((ulong)(_size - 1));
                        if ((int)_object.getPackageParamCount() == _size)
                        {
                            // If the count did not drop, the shift is run in reverse and the
                            // removed instance is written back at i, restoring the original order
                            // before the exception.
                            for (var n = _size - 2; n >= i; n--)
                            {
                                _object.setPackageParam((ulong)(n + 1), _object.getPackageParam((ulong)n));
                            }
                            _object.setPackageParam((ulong)i, keep_item);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count
            {
                get { return (int)_object.getPackageParamCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Returns the position of the first slot holding this same instance, else -1.
            /// </summary>
            public int IndexOf(via.wwise.WwisePackageParam item)
            {
                var count = (int)_object.getPackageParamCount();
                for (var i = 0; i < count; i++)
                {
                    if ((object)item == (object)_object.getPackageParam((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, via.wwise.WwisePackageParam item)
            {
                var _size = (int)_object.getPackageParamCount();
                _object.setPackageParamCount((ulong)(_size + 1));
                if ((int)_object.getPackageParamCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                // Elements from the old end down to index move up one after the count has grown;
                // [a,b] with Insert(1,x) becomes [a,x,b].
                for (var i = _size - 1; i >= index; i--)
                {
                    _object.setPackageParam((ulong)(i + 1), _object.getPackageParam((ulong)i));
                }
                _object.setPackageParam((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                var _size = (int)_object.getPackageParamCount();
                if (index < 0 || index >= _size)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes the slot at index itself, even if an identical instance sits earlier.
                var keep_item = _object.getPackageParam((ulong)index);
                for (var n = index; n < _size; n++)
                {
                    _object.setPackageParam((ulong)n, (n == _size - 1) ? null : _object.getPackageParam((ulong)(n + 1)));
                }
                _object.setPackageParamCount((ulong)(_size - 1));
                // A failed shrink undoes the shift and puts the saved element back at index before
                // OutOfMemoryException.
                if ((int)_object.getPackageParamCount() == _size)
                {
                    for (var n = _size - 2; n >= index; n--)
                    {
                        _object.setPackageParam((ulong)(n + 1), _object.getPackageParam((ulong)n));
                    }
                    _object.setPackageParam((ulong)index, keep_item);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// Accessors validate index against the live count and throw
            /// ArgumentOutOfRangeException outside 0 to Count - 1; the setter only replaces that
            /// one slot.
            /// </summary>
            public via.wwise.WwisePackageParam this[int index]
            {
                get
                {
                    var _size = (int)_object.getPackageParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getPackageParam((ulong)index);
                }
                set
                {
                    var _size = (int)_object.getPackageParamCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setPackageParam((ulong)index, value);
                }
            }
        }
    }
}
