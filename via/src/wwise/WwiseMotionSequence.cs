/*
 * Exposes a natively backed list of node-name strings on a Wwise-derived component as an ordinary
 * IList<string>. The component holds the data behind extern count and per-index get and set calls.
 * The nested wrapper keeps only a reference to the component and turns every list operation into a
 * sequence of those calls. Any change of length sets the new count first and reads it back, and an
 * unchanged count is treated as a failed resize and reported as OutOfMemoryException. Searching
 * compares strings by value.
 */
namespace via.wwise
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class WwiseMotionSequence : Wwise
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseMotionSequence::getNodeNameThinnedOutTrigger() is deprecated. use wrapped property via::wwise.WwiseMotionSequence.NodeNameThinnedOutTrigger instead.")]
        public extern string getNodeNameThinnedOutTrigger(
            ulong index
        );

        /// <summary>
        /// Current element count as reported by the native side; the wrapper reads it again on
        /// every operation instead of caching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern ulong getNodeNameThinnedOutTriggerCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [Obsolete("method via::wwise::WwiseMotionSequence::setNodeNameThinnedOutTrigger() is deprecated. use wrapped property via::wwise.WwiseMotionSequence.NodeNameThinnedOutTrigger instead.")]
        public extern void setNodeNameThinnedOutTrigger(
            ulong index,
            string node_name
        );

        /// <summary>
        /// Resizes the native list. The wrapper never assumes this succeeds: it reads the count
        /// back afterwards and treats an unchanged value as failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setNodeNameThinnedOutTriggerCount(
            ulong count
        );

        /// <summary>
        /// Base-class callback overrides implemented inside the runtime (InternalCall); none of the
        /// list wrapper code calls them.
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
        public override extern void start(
        );

        public extern string MotionName
        {
            get;
        }

        /// <summary>
        /// Plain get/set pair handled by the runtime; the list wrapper code does not touch it.
        /// </summary>
        public extern uint LayerThinnedOutTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a fresh wrapper on every read. The wrapper copies nothing, so separate instances
        /// all read and write the same native list.
        /// </summary>
        public WrappedArrayContainer_NodeNameThinnedOutTrigger NodeNameThinnedOutTrigger
        {
            get { return new WrappedArrayContainer_NodeNameThinnedOutTrigger(this); }
        }

        public class WrappedArrayContainer_NodeNameThinnedOutTrigger : IList<string>
        {
            /// <summary>
            /// The wrapper's only state is the owning component. Every member forwards through it,
            /// so results reflect the native list at the moment of the call.
            /// </summary>
            private WwiseMotionSequence _object;

            public WrappedArrayContainer_NodeNameThinnedOutTrigger(WwiseMotionSequence v)
            {
                this._object = v;
            }

            /// <summary>
            /// Lazy: the count is read once when iteration starts, and each element is fetched from
            /// the component only when MoveNext reaches it.
            /// </summary>
            public IEnumerator<string> GetEnumerator()
            {
                var count = (int)_object.getNodeNameThinnedOutTriggerCount();
                for (var i = 0; i < count; i++)
                {
                    yield return _object.getNodeNameThinnedOutTrigger((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return (this.GetEnumerator());
            }

            public void Add(string item)
            {
                var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                _object.setNodeNameThinnedOutTriggerCount((ulong)(_size + 1));
                // A count that did not move means the resize failed, and the item is not written.
                // Otherwise, with 3 elements the count becomes 4 and the item goes into index 3.
                if ((int)_object.getNodeNameThinnedOutTriggerCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                _object.setNodeNameThinnedOutTrigger((ulong)_size, item);
            }

            public void Clear()
            {
                var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                _object.setNodeNameThinnedOutTriggerCount(0);
                // An empty list skips the check, because setting 0 on 0 would look like a failure;
                // only a non-empty list whose count stayed the same throws.
                if (_size != 0 && (int)_object.getNodeNameThinnedOutTriggerCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
            }

            public bool Contains(string item)
            {
                return !(this.IndexOf(item) == -1);
            }

            /// <summary>
            /// Copies Count strings into dst starting at arrayIndex, so dst needs that much room;
            /// with 3 elements and arrayIndex 2 it fills dst[2] through dst[4].
            /// </summary>
            public void CopyTo(string[] dst, int arrayIndex)
            {
                var i = 0;
                var count = (int)_object.getNodeNameThinnedOutTriggerCount();
                for (var n = 0; n < count; n++, i++)
                {
                    dst[arrayIndex + i] = _object.getNodeNameThinnedOutTrigger((ulong)n);
                }
            }

            /// <summary>
            /// Removes only the first match and returns whether one was found.
            /// </summary>
            public bool Remove(string item)
            {
                var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                for (var i = 0; i < _size; i++)
                {
                    if (item == _object.getNodeNameThinnedOutTrigger((ulong)i))
                    {
                        var keep_item = item;
                        for (var n = i; n < _size; n++)
                        {
                            // Shifts every later element down one slot and writes null into the
                            // last slot before shrinking; for [a,b,c], removing b gives
                            // [a,c,null], and then the count drops to 2.
                            _object.setNodeNameThinnedOutTrigger((ulong)n, (n == _size - 1) ? null : _object.getNodeNameThinnedOutTrigger((ulong)(n + 1)));
                        }
                        _object.setNodeNameThinnedOutTriggerCount((ulong)(_size - 1));
                        if ((int)_object.getNodeNameThinnedOutTriggerCount() == _size)
                        {
                            // The resize failed, so the elements are shifted back up and the
                            // removed value is restored at i. In the same example, slot 2 gets c
                            // again and slot 1 gets b, so the list reads [a,b,c] before the
                            // exception.
                            for (var n = _size - 2; n >= i; n--)
                            {
                                _object.setNodeNameThinnedOutTrigger((ulong)(n + 1), _object.getNodeNameThinnedOutTrigger((ulong)n));
                            }
                            _object.setNodeNameThinnedOutTrigger((ulong)i, keep_item);
                            throw new OutOfMemoryException();
                        }
                        return true;
                    }
                }
                return false;
            }

            public int Count
            {
                get { return (int)_object.getNodeNameThinnedOutTriggerCount(); }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Linear scan from index 0 using string ==, which matches equal text and also matches
            /// a null item against a null slot; returns -1 when nothing matches.
            /// </summary>
            public int IndexOf(string item)
            {
                var count = (int)_object.getNodeNameThinnedOutTriggerCount();
                for (var i = 0; i < count; i++)
                {
                    if (item == _object.getNodeNameThinnedOutTrigger((ulong)i))
                    {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Grows first so the shifted elements have room. An index equal to the old count
            /// appends, because the shift loop then does not run.
            /// </summary>
            public void Insert(int index, string item)
            {
                var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                _object.setNodeNameThinnedOutTriggerCount((ulong)(_size + 1));
                if ((int)_object.getNodeNameThinnedOutTriggerCount() == _size)
                {
                    throw new OutOfMemoryException();
                }
                // Moves elements up starting from the end so none is overwritten before it is
                // copied; [a,b,c] with Insert(1,x) becomes [a,x,b,c].
                for (var i = _size - 1; i >= index; i--)
                {
                    _object.setNodeNameThinnedOutTrigger((ulong)(i + 1), _object.getNodeNameThinnedOutTrigger((ulong)i));
                }
                _object.setNodeNameThinnedOutTrigger((ulong)index, item);
            }

            public void RemoveAt(int index)
            {
                var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                if (index < 0 || index >= _size)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // Removes by position, not by value. The element at index is removed even when an
                // equal string lies before it.
                var keep_item = _object.getNodeNameThinnedOutTrigger((ulong)index);
                for (var n = index; n < _size; n++)
                {
                    _object.setNodeNameThinnedOutTrigger((ulong)n, (n == _size - 1) ? null : _object.getNodeNameThinnedOutTrigger((ulong)(n + 1)));
                }
                _object.setNodeNameThinnedOutTriggerCount((ulong)(_size - 1));
                // Same rollback as in Remove: the earlier shift is undone and the saved element
                // returns to index before OutOfMemoryException is thrown.
                if ((int)_object.getNodeNameThinnedOutTriggerCount() == _size)
                {
                    for (var n = _size - 2; n >= index; n--)
                    {
                        _object.setNodeNameThinnedOutTrigger((ulong)(n + 1), _object.getNodeNameThinnedOutTrigger((ulong)n));
                    }
                    _object.setNodeNameThinnedOutTrigger((ulong)index, keep_item);
                    throw new OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors check index against the live count and throw
            /// ArgumentOutOfRangeException for negative or too-large values; the setter never
            /// changes the length.
            /// </summary>
            public string this[int index]
            {
                get
                {
                    var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    return _object.getNodeNameThinnedOutTrigger((ulong)index);
                }
                set
                {
                    var _size = (int)_object.getNodeNameThinnedOutTriggerCount();
                    if (index < 0 || index >= _size)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                    _object.setNodeNameThinnedOutTrigger((ulong)index, value);
                }
            }
        }
    }
}
