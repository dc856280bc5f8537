/*
 * Presents the natively stored WwiseStateParam entries of a WwiseStateList as a managed IList. The
 * extern members are InternalCall bindings that the runtime implements.
 * WrappedArrayContainer_StateParam builds every list operation from getStateParamCount,
 * setStateParamCount, getStateParam and setStateParam. A container keeps only a reference to its
 * owner, so it rereads the count on each call and holds no entries itself. Resizes are confirmed
 * by reading the count back, and an unchanged count becomes an OutOfMemoryException. Remove and
 * RemoveAt first undo their left shift, so the entries read back as they did before.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;

namespace via.wwise {

[via.attribute.NativeType]
public class WwiseStateList : Wwise {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void copyStateParam(ulong index, via.wwise.WwiseStateParam state_param_ptr);

    /// <summary>
    /// Returns the entry at a zero-based index. The container's indexer validates the index against
    /// the current count first.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseStateList::getStateParam() is deprecated. use wrapped property via::wwise.WwiseStateList.StateParam instead.")]
    public extern via.wwise.WwiseStateParam getStateParam(ulong index);

    /// <summary>
    /// Read afresh by every container member. Nothing on the managed side stores this value between
    /// calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern ulong getStateParamCount();

    public extern bool Initialized {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void initialize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void onUnload();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void reset();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseStateList::setStateParam() is deprecated. use wrapped property via::wwise.WwiseStateList.StateParam instead.")]
    public extern void setStateParam(ulong index, via.wwise.WwiseStateParam state_param_ptr);

    /// <summary>
    /// The container follows each call with getStateParamCount and treats an unchanged count as a
    /// refused resize.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setStateParamCount(ulong count);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void start();

    /// <summary>
    /// Each read creates a separate view bound to this list. Discarding a view has no effect on the
    /// entries.
    /// </summary>
    public WrappedArrayContainer_StateParam StateParam { get {
        return new WrappedArrayContainer_StateParam(this);
    } }
    public class WrappedArrayContainer_StateParam : ICollection<via.wwise.WwiseStateParam>, IList<via.wwise.WwiseStateParam> {
        private via.wwise.WwiseStateList _object;
        public WrappedArrayContainer_StateParam(via.wwise.WwiseStateList v) {
            _object = v;
        }
        /// <summary>
        /// Captures the count once, so the loop runs that many times even if entries are added
        /// meanwhile. Each entry is fetched lazily as the loop reaches it.
        /// </summary>
        public IEnumerator<via.wwise.WwiseStateParam> GetEnumerator() {
            int count = (int)_object.getStateParamCount();
            for (int i = 0; i < count; ++i)
                yield return _object.getStateParam((ulong)i);
        }
        System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        /// <summary>
        /// Appends by growing the count by one and then filling the slot at the old count. Example:
        /// a count of 5 becomes 6 and item lands at index 5. If the count stays 5, the call throws
        /// before any write.
        /// </summary>
        public void Add(via.wwise.WwiseStateParam item) {
            int old_size = (int)_object.getStateParamCount();
            _object.setStateParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getStateParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            _object.setStateParam((ulong)old_size, item);
        }
        /// <summary>
        /// A list that is already empty is never reported as refused, because its count reads 0 on
        /// both sides of the request.
        /// </summary>
        public void Clear() {
            int old_size = (int)_object.getStateParamCount();
            _object.setStateParamCount(0);
            int new_size = (int)_object.getStateParamCount();
            if (old_size != 0 && new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
        }
        public bool Contains(via.wwise.WwiseStateParam item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// dst must have space for every entry from arrayIndex onward. If it does not, the array
        /// write throws after the entries before that point have been copied.
        /// </summary>
        public void CopyTo(via.wwise.WwiseStateParam[] dst, int arrayIndex) {
            int i_dst = 0;
            int count = (int)_object.getStateParamCount();
            for (int i = 0; i < count; ++i) {
                dst[arrayIndex + i_dst] = _object.getStateParam((ulong)i);
                ++i_dst;
            }
        }
        /// <summary>
        /// Uses reference identity and stops at the first match. The call returns false, leaving
        /// the list untouched, when nothing matches.
        /// </summary>
        public bool Remove(via.wwise.WwiseStateParam item) {
            int old_size = (int)_object.getStateParamCount();
        
            for (int i = 0; i < old_size; ++i) {
                if (!object.ReferenceEquals(item, _object.getStateParam((ulong)i)))
                    continue;
                
                // Shuffle everything over
                var item_old = item;
                // Pulls every entry after i down one slot and writes null into the old last slot.
                // Example: removing X from [X,Y] leaves [Y,null] before the count drops to 1.
                for (int i2 = i; i2 < old_size; ++i2)
                    _object.setStateParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getStateParam((ulong)(i2 + 1))));
                
                // Now resize
                _object.setStateParamCount((ulong)(old_size - 1));
                int new_size = (int)_object.getStateParamCount();
                // Count unchanged, so the shift is reversed from the high end down, then the
                // removed reference is written back at i. Example: [Y,null] becomes [X,Y] again.
                if (new_size == old_size) {
                    // Size not accepted
                    // Shuffle shit back up
                    for (int i2 = old_size - 2; i2 >= i; --i2)
                        _object.setStateParam((ulong)(i2 + 1), _object.getStateParam((ulong)i2));
                    _object.setStateParam((ulong)i, item_old);
                    
                    throw new System.OutOfMemoryException();  // size not accepted by native code
                }
                
                return true;
            }
            return false;
        }

        public int Count { get {
            return (int)_object.getStateParamCount();
        } }
        public bool IsReadOnly { get {
            return false;
        } }
        /// <summary>
        /// Compares with object.ReferenceEquals, not Equals, so only the identical instance
        /// matches. The result is -1 when nothing matches.
        /// </summary>
        public int IndexOf(via.wwise.WwiseStateParam item) {
            int count = (int)_object.getStateParamCount();
            for (int i = 0; i < count; ++i) {
                if (object.ReferenceEquals(item, _object.getStateParam((ulong)i)))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// The count is raised first, so the slot at old_size exists before anything is copied into
        /// it. Copying then runs downward so no entry is overwritten before it is moved. Example:
        /// Insert(0,Z) on [A,B] writes slot 2 = B, slot 1 = A, then slot 0 = Z.
        /// </summary>
        public void Insert(int index, via.wwise.WwiseStateParam item) {
            int old_size = (int)_object.getStateParamCount();
            _object.setStateParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getStateParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            
            // Shuffle the array up one
            for (int i = old_size - 1; i >= index; --i)
                _object.setStateParam((ulong)(i + 1), _object.getStateParam((ulong)i));
                
            // Set item at index
            _object.setStateParam((ulong)index, item);
        }
        /// <summary>
        /// Validates index, then removes the entry at index itself, even with duplicate references.
        /// </summary>
        public void RemoveAt(int index) {
            int old_size = (int)_object.getStateParamCount();
            if (index < 0 || index >= old_size)
                throw new System.ArgumentOutOfRangeException();
            // Kept so the entry can be restored at index if the shrink is refused.
            var item_old = _object.getStateParam((ulong)index);
            for (int i2 = index; i2 < old_size; ++i2)
                _object.setStateParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getStateParam((ulong)(i2 + 1))));
            _object.setStateParamCount((ulong)(old_size - 1));
            // A refused shrink is rolled back in the same way as in Remove before the exception is
            // thrown.
            if ((int)_object.getStateParamCount() == old_size) {
                for (int i2 = old_size - 2; i2 >= index; --i2)
                    _object.setStateParam((ulong)(i2 + 1), _object.getStateParam((ulong)i2));
                _object.setStateParam((ulong)index, item_old);
                throw new System.OutOfMemoryException();  // size not accepted by native code
            }
        }
        /// <summary>
        /// Both the getter and the setter reject indices outside 0 to count-1. The setter
        /// overwrites in place and does not resize.
        /// </summary>
        public via.wwise.WwiseStateParam this[int index] { get {
            int count = (int)_object.getStateParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            return _object.getStateParam((ulong)index);
        } set {
            int count = (int)_object.getStateParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            _object.setStateParam((ulong)index, value);
        } }
    }
}
}
