/*
 * Offers the WwiseSwitchByNameParam entries of a natively backed WwiseSwitchByNameList through a
 * managed IList. Every extern member is an InternalCall that the runtime binds. The nested
 * container stores only its owning list and builds each operation from the count getter and setter
 * and the index getter and setter. The SwitchByNameParam property returns a fresh container each
 * time, so nothing is cached on the managed side. Resizing is verified by re-reading the count,
 * and a count that did not move is reported as OutOfMemoryException. The two removal paths restore
 * the shifted entries before throwing.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;

namespace via.wwise {

[via.attribute.NativeType]
public class WwiseSwitchByNameList : Wwise {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void copySwitchByNameParam(ulong index, via.wwise.WwiseSwitchByNameParam switch_param_ptr);

    /// <summary>
    /// Fetches one entry by zero-based index. Within the container, the indexer is the path that
    /// range-checks before calling it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseSwitchByNameList::getSwitchByNameParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameList.SwitchByNameParam instead.")]
    public extern via.wwise.WwiseSwitchByNameParam getSwitchByNameParam(ulong index);

    /// <summary>
    /// Every container member starts by reading this value, so the container reflects the native
    /// state at the moment of each call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern ulong getSwitchByNameParamCount();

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
    [System.Obsolete("method via::wwise::WwiseSwitchByNameList::setSwitchByNameParam() is deprecated. use wrapped property via::wwise.WwiseSwitchByNameList.SwitchByNameParam instead.")]
    public extern void setSwitchByNameParam(ulong index, via.wwise.WwiseSwitchByNameParam switch_param_ptr);

    /// <summary>
    /// Asks the native side for a new entry count. Its success is judged by the container, which
    /// reads the count back afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setSwitchByNameParamCount(ulong count);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void start();

    /// <summary>
    /// The returned container is a thin view created anew on each access. It holds only this list.
    /// </summary>
    public WrappedArrayContainer_SwitchByNameParam SwitchByNameParam { get {
        return new WrappedArrayContainer_SwitchByNameParam(this);
    } }
    public class WrappedArrayContainer_SwitchByNameParam : ICollection<via.wwise.WwiseSwitchByNameParam>, IList<via.wwise.WwiseSwitchByNameParam> {
        private via.wwise.WwiseSwitchByNameList _object;
        public WrappedArrayContainer_SwitchByNameParam(via.wwise.WwiseSwitchByNameList v) {
            _object = v;
        }
        /// <summary>
        /// The count is taken once up front, so the number of iterations is fixed even if entries
        /// are appended while the loop runs.
        /// </summary>
        public IEnumerator<via.wwise.WwiseSwitchByNameParam> GetEnumerator() {
            int count = (int)_object.getSwitchByNameParamCount();
            for (int i = 0; i < count; ++i)
                yield return _object.getSwitchByNameParam((ulong)i);
        }
        System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        /// <summary>
        /// Reserves the new slot first and writes item into it only once the count has grown.
        /// Example: a count of 0 becomes 1 and item goes to index 0. A count still at 0 throws
        /// without writing.
        /// </summary>
        public void Add(via.wwise.WwiseSwitchByNameParam item) {
            int old_size = (int)_object.getSwitchByNameParamCount();
            _object.setSwitchByNameParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSwitchByNameParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            _object.setSwitchByNameParam((ulong)old_size, item);
        }
        /// <summary>
        /// Asks for zero entries. If the list was not empty and the count read back matches the
        /// count before, the request is treated as refused.
        /// </summary>
        public void Clear() {
            int old_size = (int)_object.getSwitchByNameParamCount();
            _object.setSwitchByNameParamCount(0);
            int new_size = (int)_object.getSwitchByNameParamCount();
            // Because an empty list reads 0 both times, the old_size != 0 test is what keeps a
            // no-op Clear on an empty list from throwing.
            if (old_size != 0 && new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
        }
        public bool Contains(via.wwise.WwiseSwitchByNameParam item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Fills dst in index order from arrayIndex onward. If dst lacks room for Count entries
        /// from there, the array assignment throws once it runs past the end, and the earlier
        /// copies stay in dst.
        /// </summary>
        public void CopyTo(via.wwise.WwiseSwitchByNameParam[] dst, int arrayIndex) {
            int i_dst = 0;
            int count = (int)_object.getSwitchByNameParamCount();
            for (int i = 0; i < count; ++i) {
                dst[arrayIndex + i_dst] = _object.getSwitchByNameParam((ulong)i);
                ++i_dst;
            }
        }
        /// <summary>
        /// Only the first slot holding this exact reference is removed, and true is returned.
        /// Without a match, the method writes nothing and returns false.
        /// </summary>
        public bool Remove(via.wwise.WwiseSwitchByNameParam item) {
            int old_size = (int)_object.getSwitchByNameParamCount();
        
            for (int i = 0; i < old_size; ++i) {
                if (!object.ReferenceEquals(item, _object.getSwitchByNameParam((ulong)i)))
                    continue;
                
                // Shuffle everything over
                var item_old = item;
                // Moves later entries down one slot and writes null into the vacated last slot.
                // Example: removing Q from [P,Q,R,S] gives [P,R,S,null] before the count is cut to
                // 3.
                for (int i2 = i; i2 < old_size; ++i2)
                    _object.setSwitchByNameParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSwitchByNameParam((ulong)(i2 + 1))));
                
                // Now resize
                _object.setSwitchByNameParamCount((ulong)(old_size - 1));
                int new_size = (int)_object.getSwitchByNameParamCount();
                // A refused shrink is undone by copying from the top down and then putting item
                // back at i. Example: [P,R,S,null] becomes [P,Q,R,S] again.
                if (new_size == old_size) {
                    // Size not accepted
                    // Shuffle shit back up
                    for (int i2 = old_size - 2; i2 >= i; --i2)
                        _object.setSwitchByNameParam((ulong)(i2 + 1), _object.getSwitchByNameParam((ulong)i2));
                    _object.setSwitchByNameParam((ulong)i, item_old);
                    
                    throw new System.OutOfMemoryException();  // size not accepted by native code
                }
                
                return true;
            }
            return false;
        }

        public int Count { get {
            return (int)_object.getSwitchByNameParamCount();
        } }
        public bool IsReadOnly { get {
            return false;
        } }
        /// <summary>
        /// Identity comparison via object.ReferenceEquals. A copy with equal contents is not found,
        /// and the method returns -1.
        /// </summary>
        public int IndexOf(via.wwise.WwiseSwitchByNameParam item) {
            int count = (int)_object.getSwitchByNameParamCount();
            for (int i = 0; i < count; ++i) {
                if (object.ReferenceEquals(item, _object.getSwitchByNameParam((ulong)i)))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Grows first, then shifts entries upward from the old last index down to index, so each
        /// entry is copied before its slot is overwritten. Example: Insert(2,N) on [P,Q,R] writes
        /// slot 3 = R, slot 2 = N, and leaves P and Q in place.
        /// </summary>
        public void Insert(int index, via.wwise.WwiseSwitchByNameParam item) {
            int old_size = (int)_object.getSwitchByNameParamCount();
            _object.setSwitchByNameParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSwitchByNameParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            
            // Shuffle the array up one
            for (int i = old_size - 1; i >= index; --i)
                _object.setSwitchByNameParam((ulong)(i + 1), _object.getSwitchByNameParam((ulong)i));
                
            // Set item at index
            _object.setSwitchByNameParam((ulong)index, item);
        }
        /// <summary>
        /// Validates index, then removes the entry at index itself, even if that reference also
        /// appears at an earlier index.
        /// </summary>
        public void RemoveAt(int index) {
            int old_size = (int)_object.getSwitchByNameParamCount();
            if (index < 0 || index >= old_size)
                throw new System.ArgumentOutOfRangeException();
            // Read before the shift overwrites it, so the rollback can put it back.
            var item_old = _object.getSwitchByNameParam((ulong)index);
            for (int i2 = index; i2 < old_size; ++i2)
                _object.setSwitchByNameParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSwitchByNameParam((ulong)(i2 + 1))));
            _object.setSwitchByNameParamCount((ulong)(old_size - 1));
            // An unchanged count means the shrink was refused. The loop restores the shifted
            // entries from the top down, and item_old goes back at index before the throw.
            if ((int)_object.getSwitchByNameParamCount() == old_size) {
                for (int i2 = old_size - 2; i2 >= index; --i2)
                    _object.setSwitchByNameParam((ulong)(i2 + 1), _object.getSwitchByNameParam((ulong)i2));
                _object.setSwitchByNameParam((ulong)index, item_old);
                throw new System.OutOfMemoryException();  // size not accepted by native code
            }
        }
        /// <summary>
        /// Both the getter and the setter range-check against the count read during the call.
        /// Setting a value replaces a single slot and never changes the count.
        /// </summary>
        public via.wwise.WwiseSwitchByNameParam this[int index] { get {
            int count = (int)_object.getSwitchByNameParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            return _object.getSwitchByNameParam((ulong)index);
        } set {
            int count = (int)_object.getSwitchByNameParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            _object.setSwitchByNameParam((ulong)index, value);
        } }
    }
}
}
