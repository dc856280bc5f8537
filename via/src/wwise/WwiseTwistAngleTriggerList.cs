/*
 * Holds a native list of twist angle parameter entries for a node whose start, update, reset and
 * unload run natively. TwistAngleParam builds an IList view over the native count and per-index
 * get and set methods, so entries can be added, inserted, removed and indexed as a list. The view
 * caches nothing. Each call reads the count again, and a resize that leaves the count unchanged is
 * reported as OutOfMemoryException; removals restore the moved entries before throwing.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;
using via.behaviortree;


namespace via.wwise
{
    //! Manages a list of twist angle triggers.
    [NativeType]
    public class WwiseTwistAngleTriggerList : Wwise
    { 
//===============================================================================================
//
//  Functions
//
//===============================================================================================
        //! Retrieves a wwise twist angle parameter.
        [Obsolete("method via::wwise::WwiseTwistAngleTriggerList::getTwistAngleParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleTriggerList.TwistAngleParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public WwiseTwistAngleParam getTwistAngleParam(ulong index);

        //! Retrieves a count of wwise twist angle values.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public ulong getTwistAngleParamCount();
        
        //! Call when this node is about to be released.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void onUnload();

        //! Reset this node.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void reset();

        //! Set a wwise twist angle parameter.
        [Obsolete("method via::wwise::WwiseTwistAngleTriggerList::setTwistAngleParam() is deprecated. use wrapped property via::wwise.WwiseTwistAngleTriggerList.TwistAngleParam instead.")]
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setTwistAngleParam(ulong index, WwiseTwistAngleParam twist_angle__param_ptr);

        //! Set a count of wwise twist angle values.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public void setTwistAngleParamCount(ulong count);

        //! Call when the node is about to start.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void start();

        //! Updates the triggers and plays sounds.
        [MethodImpl(MethodImplOptions.InternalCall)] extern public override void update();

        /// <summary>
        /// Builds a new view on every read; views hold only the owner reference, so any number of
        /// them see the same entries.
        /// </summary>
        public WrappedArrayContainer_TwistAngleParam TwistAngleParam { get { return new WrappedArrayContainer_TwistAngleParam(this); } }

        public class WrappedArrayContainer_TwistAngleParam : System.Collections.Generic.IList<WwiseTwistAngleParam>
        {
            /// <summary>
            /// The owning node; every list operation below forwards to its twist angle count and
            /// entry methods.
            /// </summary>
            WwiseTwistAngleTriggerList _object;
            public WrappedArrayContainer_TwistAngleParam(WwiseTwistAngleTriggerList v) : base() { _object = v; }

            /// <summary>
            /// The count is fetched when enumeration begins, not when this method is called, and
            /// each entry is fetched as it is yielded.
            /// </summary>
            public System.Collections.Generic.IEnumerator<WwiseTwistAngleParam> GetEnumerator() {
                int length = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < length; ++i) {
                    yield return _object.getTwistAngleParam((ulong)i);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            /// <summary>
            /// With 0 entries, the count goes to 1 and the item is stored at slot 0; a count still
            /// reading 0 stops before the write.
            /// </summary>
            public void Add(WwiseTwistAngleParam item) {
                var length = (int)_object.getTwistAngleParamCount();
                _object.setTwistAngleParamCount((ulong)(length + 1));
                if ((int)_object.getTwistAngleParamCount() == length)throw new System.OutOfMemoryException();
                _object.setTwistAngleParam((ulong)length, item);
            }

            /// <summary>
            /// Only a non-empty list can fail here, since zero is the expected result for an empty
            /// one too.
            /// </summary>
            public void Clear() {
                var length = (int)_object.getTwistAngleParamCount();
                _object.setTwistAngleParamCount(0);
                if (length != 0 && (int)_object.getTwistAngleParamCount() == length) throw new System.OutOfMemoryException();
            }

            /// <summary>
            /// Relies on reference identity, not value equality, as IndexOf does.
            /// </summary>
            public bool Contains(WwiseTwistAngleParam item) {
                return IndexOf(item) != -1;
            }

            /// <summary>
            /// Copies entries in order starting at dst[arrayIndex]; the destination size is not
            /// checked first.
            /// </summary>
            public void CopyTo(WwiseTwistAngleParam[] dst, int arrayIndex) {
                int k = 0;
                int length = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < length; ++i, ++k) {
                    dst[arrayIndex + k] = _object.getTwistAngleParam((ulong)i);
                }
            }

            /// <summary>
            /// Removing the last entry, R from [P,Q,R], runs the shift loop once: slot 2 becomes
            /// null and the count drops from 3 to 2.
            /// </summary>
            public bool Remove(WwiseTwistAngleParam item) {
                var length = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getTwistAngleParam((ulong)i))) {
                        var o = item;
                        for (int j = i; j < length; ++j)
                            _object.setTwistAngleParam((ulong)j, j != length - 1 ? _object.getTwistAngleParam((ulong)(j + 1)) : null);
                        _object.setTwistAngleParamCount((ulong)length - 1);
                        // Shrinking failed. In the [P,Q,R] case the restore loop starts at 1,
                        // which is below i = 2, so it does not run; slot 2 simply gets R back.
                        if ((int)_object.getTwistAngleParamCount() == length) {
                            for (int j = length - 2; j >= i; --j)
                                _object.setTwistAngleParam((ulong)(j + 1), _object.getTwistAngleParam((ulong)j));
                            _object.setTwistAngleParam((ulong)i, o);
                            throw new System.OutOfMemoryException();
                        } else return true;
                    }
                }
                // false is returned when no match was found.
                return false;
            }

            /// <summary>
            /// The native unsigned count is cast to int each time it is read.
            /// </summary>
            public int Count { get { return (int)_object.getTwistAngleParamCount(); } }

            /// <summary>
            /// Writes go straight to the owning node, so the view is never read-only.
            /// </summary>
            public bool IsReadOnly { get { return false; } }

            /// <summary>
            /// Scans from slot 0 and stops at the first entry that is the same object, or returns
            /// -1.
            /// </summary>
            public int IndexOf(WwiseTwistAngleParam item) {
                var length = (int)_object.getTwistAngleParamCount();
                for (int i = 0; i < length; ++i) {
                    if (System.Object.ReferenceEquals(item, _object.getTwistAngleParam((ulong)i))) {
                        return i;
                    }
                }
                return -1;
            }

            public void Insert(int index, WwiseTwistAngleParam item) {
                var length = (int)_object.getTwistAngleParamCount();
                _object.setTwistAngleParamCount((ulong)(length + 1));
                // The check comes before any shifting, so a failed grow leaves every entry in
                // place.
                if ((int)_object.getTwistAngleParamCount() == length)
                    throw new System.OutOfMemoryException();
                // Entries from index onward are copied upward, last entry first, and the new item is
                // written last. Because the count was raised first, the write at length is in range.
                for (int i = length - 1; i >= index; --i)
                    _object.setTwistAngleParam((ulong)(i + 1), _object.getTwistAngleParam((ulong)i));
                _object.setTwistAngleParam((ulong)index, item);
            }

            /// <summary>
            /// The saved o lets a failed shrink put the removed entry back in the same slot.
            /// </summary>
            public void RemoveAt(int index) {
                var length = (int)_object.getTwistAngleParamCount();
                if (index < 0 || index >= length)
                    throw new System.ArgumentOutOfRangeException();
                // Removes the entry at index itself, even when a duplicate sits at a lower index.
                var o = _object.getTwistAngleParam((ulong)index);
                for (int j = index; j < length; ++j)
                    _object.setTwistAngleParam((ulong)j, j != length - 1 ? _object.getTwistAngleParam((ulong)(j + 1)) : null);
                _object.setTwistAngleParamCount((ulong)length - 1);
                // Restores entries from length - 2 down to index before throwing, mirroring
                // Remove.
                if ((int)_object.getTwistAngleParamCount() == length) {
                    for (int j = length - 2; j >= index; --j)
                        _object.setTwistAngleParam((ulong)(j + 1), _object.getTwistAngleParam((ulong)j));
                    _object.setTwistAngleParam((ulong)index, o);
                    throw new System.OutOfMemoryException();
                }
            }

            /// <summary>
            /// Bounds are checked against the live count on every get and set, and a failure throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public WwiseTwistAngleParam this[int index] {
                get {
                    var length = (int)_object.getTwistAngleParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    return _object.getTwistAngleParam((ulong)index);
                }
                set {
                    var length = (int)_object.getTwistAngleParamCount();
                    if (index < 0 || index >= length)
                        throw new System.ArgumentOutOfRangeException();
                    _object.setTwistAngleParam((ulong)index, value);
                }
            }
        }
    }
}
