/*
 * Keeps a native list of velocity parameter entries on a node whose lifecycle methods and
 * per-frame update run natively. VelocityParam returns an IList view whose members translate each
 * list operation into calls to the native count and per-index get and set methods. The view holds
 * no entries itself; it rereads the count per call. It verifies each resize by reading the count
 * back, and it throws OutOfMemoryException when the count stays the same, with removals first
 * undoing their shifts.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.behaviortree;


namespace via.wwise
{
    //! Manages a list of velocity triggers.
    [NativeType]
    public class WwiseVelocityTriggerList : Wwise
    {
//===============================================================================================
//
//  Functions
//
//===============================================================================================
        //! Retrieves a wwise velocity parameter.
        [Obsolete("method via::wwise::WwiseVelocityTriggerList::getVelocityParam() is deprecated. use wrapped property via::wwise.WwiseVelocityTriggerList.VelocityParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public WwiseVelocityParam getVelocityParam(ulong index);

        //! Retrieves a count of wwise velocity values.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public ulong getVelocityParamCount();
        
        //! Call when this node is about to be released.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void onUnload();

        //! Reset this node.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void reset();

        //! Set a wwise velocity parameter.
        [Obsolete("method via::wwise::WwiseVelocityTriggerList::setVelocityParam() is deprecated. use wrapped property via::wwise.WwiseVelocityTriggerList.VelocityParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setVelocityParam(ulong index, WwiseVelocityParam velocity_param_ptr);

        //! Set a count of wwise velocity values.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setVelocityParamCount(ulong count);

        //! Call when the node is about to start.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void start();

        //! Updates the triggers and plays sounds.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();

        /// <summary>
        /// Returns a fresh view on each read; creating one does no native work.
        /// </summary>
        public WrappedArrayContainer_VelocityParam VelocityParam { get { return new WrappedArrayContainer_VelocityParam(this); } }

        public class WrappedArrayContainer_VelocityParam : System.Collections.Generic.IList<WwiseVelocityParam>
        {
            /// <summary>
            /// The node whose velocity entries this view reads and writes; it is the view's only
            /// state.
            /// </summary>
            WwiseVelocityTriggerList _object;
            public WrappedArrayContainer_VelocityParam(WwiseVelocityTriggerList v) : base() { _object = v; }

            /// <summary>
            /// Iterator method: nothing runs until the first MoveNext, which reads the count that
            /// bounds the loop.
            /// </summary>
            public System.Collections.Generic.IEnumerator<WwiseVelocityParam> GetEnumerator() {
                int length = (int)_object.getVelocityParamCount();
                for (int i = 0; i < length; ++i) {
                    yield return _object.getVelocityParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// The item is written only after the count is confirmed larger. For example, count 5
            /// becomes 6 and the item goes to slot 5.
            /// </summary>
            public void Add(WwiseVelocityParam item) {
                var length = (int)_object.getVelocityParamCount();
                _object.setVelocityParamCount((ulong)(length + 1));
                if ((int)_object.getVelocityParamCount() == length)throw new System.OutOfMemoryException();
                _object.setVelocityParam((ulong)length, item);
            }

            /// <summary>
            /// The length != 0 guard stops an already-empty list from being reported as a failed
            /// clear.
            /// </summary>
            public void Clear() {
                var length = (int)_object.getVelocityParamCount();
                _object.setVelocityParamCount(0);
                if (length != 0 && (int)_object.getVelocityParamCount() == length) throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// True only when the same object instance is stored, found through IndexOf.
            /// </summary>
            public bool Contains(WwiseVelocityParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// The source count is read once, and entries are written to consecutive dst slots from
            /// arrayIndex.
            /// </summary>
            public void CopyTo(WwiseVelocityParam[] dst, int arrayIndex) {
                int k = 0;
                int length = (int)_object.getVelocityParamCount();
                for (int i = 0; i < length; ++i, ++k) {
                    dst[arrayIndex + k] = _object.getVelocityParam((ulong)i);
                }
            }

            /// <summary>
            /// Removing X from [X,Y] moves Y to slot 0, sets slot 1 to null and lowers the count to
            /// 1.
            /// </summary>
            public bool Remove(WwiseVelocityParam item) {
                var length = (int)_object.getVelocityParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getVelocityParam((ulong)i))) {
                        var o = item;
                        for (int j = i; j < length; ++j)
                            _object.setVelocityParam((ulong)j, j != length - 1 ? _object.getVelocityParam((ulong)(j + 1)) : null);
                        _object.setVelocityParamCount((ulong)length - 1);
                        // On a failed shrink, the entries above i move back up one and the removed
                        // item returns to slot i.
                        if ((int)_object.getVelocityParamCount() == length) {
                            for (int j = length - 2; j >= i; --j)
                                _object.setVelocityParam((ulong)(j + 1), _object.getVelocityParam((ulong)j));
                            _object.setVelocityParam((ulong)i, o);
                            throw new System.OutOfMemoryException();
                        } else return true;
                    }
                }
                // Reports false when the item was not present.
                return false;
            }

            /// <summary>
            /// The native count is reread here on every access, so the value is never cached.
            /// </summary>
            public int Count { get { return (int)_object.getVelocityParamCount(); } }

            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Uses a linear search by reference; a null item finds the first null slot.
            /// </summary>
            public int IndexOf(WwiseVelocityParam item) {
                var length = (int)_object.getVelocityParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getVelocityParam((ulong)i))) {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Inserting at 0 into an empty list raises the count to 1, skips the shift loop and
            /// writes slot 0.
            /// </summary>
            public void Insert(int index, WwiseVelocityParam item) {
                var length = (int)_object.getVelocityParamCount();
                _object.setVelocityParamCount((ulong)(length + 1));
                if ((int)_object.getVelocityParamCount() == length)
                    throw new System.OutOfMemoryException();
                // Shifting runs from the end toward index after the grow, so the new item is
                // written into index last.
                for (int i = length - 1; i >= index; --i)
                    _object.setVelocityParam((ulong)(i + 1), _object.getVelocityParam((ulong)i));
                _object.setVelocityParam((ulong)index, item);
            }

            /// <summary>
            /// Removing slot 0 of [X,Y] leaves Y,null and count 1; if the count stays at 2, Y moves
            /// back to slot 1 and X to slot 0.
            /// </summary>
            public void RemoveAt(int index) {
                var length = (int)_object.getVelocityParamCount();
                if (index < 0 || index >= length)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the slot at index itself, even if it holds a duplicate; later entries
                // shift down, as in Remove.
                var o = _object.getVelocityParam((ulong)index);
                for (int j = index; j < length; ++j)
                    _object.setVelocityParam((ulong)j, j != length - 1 ? _object.getVelocityParam((ulong)(j + 1)) : null);
                _object.setVelocityParamCount((ulong)length - 1);
                // An unchanged count means the shrink failed, and the undo runs before the
                // exception.
                if ((int)_object.getVelocityParamCount() == length) {
                    for (int j = length - 2; j >= index; --j)
                        _object.setVelocityParam((ulong)(j + 1), _object.getVelocityParam((ulong)j));
                    _object.setVelocityParam((ulong)index, o);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Both accessors require 0 &lt;= index &lt; Count at call time; the setter replaces
            /// the entry in place without changing the count.
            /// </summary>
            public WwiseVelocityParam this[int index] {
                get {
                    var length = (int)_object.getVelocityParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getVelocityParam((ulong)index);
                }
                set {
                    var length = (int)_object.getVelocityParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setVelocityParam((ulong)index, value);
                }
            }
        }
    }
}
