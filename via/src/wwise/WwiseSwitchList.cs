/*
 * Gives managed code an IList view over the WwiseSwitchParam entries that a WwiseSwitchList keeps
 * on the native side. The extern members are InternalCall bindings implemented by the runtime.
 * WrappedArrayContainer_SwitchParam holds only its owning list and maps every IList member onto
 * getSwitchParamCount, setSwitchParamCount, getSwitchParam and setSwitchParam. Because the count
 * is reread on every call, containers obtained at different times agree. A resize whose count
 * reads back unchanged is treated as refused and thrown as OutOfMemoryException, after any shifted
 * entries are restored.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;

namespace via.wwise {

[via.attribute.NativeType]
public class WwiseSwitchList : Wwise {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void copySwitchParam(ulong index, via.wwise.WwiseSwitchParam switch_param_ptr);

    /// <summary>
    /// Returns one entry by zero-based index. The container's indexer checks the range before
    /// calling it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseSwitchList::getSwitchParam() is deprecated. use wrapped property via::wwise.WwiseSwitchList.SwitchParam instead.")]
    public extern via.wwise.WwiseSwitchParam getSwitchParam(ulong index);

    /// <summary>
    /// Read at the start of each container operation. No copy of this value is kept between calls.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern ulong getSwitchParamCount();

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
    [System.Obsolete("method via::wwise::WwiseSwitchList::setSwitchParam() is deprecated. use wrapped property via::wwise.WwiseSwitchList.SwitchParam instead.")]
    public extern void setSwitchParam(ulong index, via.wwise.WwiseSwitchParam switch_param_ptr);

    /// <summary>
    /// The container checks the effect of every call by reading getSwitchParamCount again; an
    /// unchanged value counts as a refusal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setSwitchParamCount(ulong count);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void start();

    /// <summary>
    /// Creates a new view on each access. The view is bound to this list and holds no entries of
    /// its own.
    /// </summary>
    public WrappedArrayContainer_SwitchParam SwitchParam { get {
        return new WrappedArrayContainer_SwitchParam(this);
    } }
    public class WrappedArrayContainer_SwitchParam : ICollection<via.wwise.WwiseSwitchParam>, IList<via.wwise.WwiseSwitchParam> {
        private via.wwise.WwiseSwitchList _object;
        public WrappedArrayContainer_SwitchParam(via.wwise.WwiseSwitchList v) {
            _object = v;
        }
        /// <summary>
        /// Loops over the count read when enumeration begins. Entries are fetched one at a time as
        /// the loop reaches them.
        /// </summary>
        public IEnumerator<via.wwise.WwiseSwitchParam> GetEnumerator() {
            int count = (int)_object.getSwitchParamCount();
            for (int i = 0; i < count; ++i)
                yield return _object.getSwitchParam((ulong)i);
        }
        System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        /// <summary>
        /// The count is raised before the write, so the index old_size is valid when item is
        /// stored. Example: a count of 3 becomes 4 and item goes to index 3.
        /// </summary>
        public void Add(via.wwise.WwiseSwitchParam item) {
            int old_size = (int)_object.getSwitchParamCount();
            _object.setSwitchParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSwitchParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            _object.setSwitchParam((ulong)old_size, item);
        }
        /// <summary>
        /// Asking an empty list for zero entries cannot be seen as a refusal, since its count reads
        /// 0 before and after. The old_size != 0 test exists for that case.
        /// </summary>
        public void Clear() {
            int old_size = (int)_object.getSwitchParamCount();
            _object.setSwitchParamCount(0);
            int new_size = (int)_object.getSwitchParamCount();
            if (old_size != 0 && new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
        }
        public bool Contains(via.wwise.WwiseSwitchParam item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Copies entries to dst starting at arrayIndex. dst needs room for Count entries from that
        /// position; a shortfall makes the array write throw partway through.
        /// </summary>
        public void CopyTo(via.wwise.WwiseSwitchParam[] dst, int arrayIndex) {
            int i_dst = 0;
            int count = (int)_object.getSwitchParamCount();
            for (int i = 0; i < count; ++i) {
                dst[arrayIndex + i_dst] = _object.getSwitchParam((ulong)i);
                ++i_dst;
            }
        }
        /// <summary>
        /// Finds the first slot holding this exact reference, removes it and returns true. If no
        /// slot holds it, the method returns false and writes nothing.
        /// </summary>
        public bool Remove(via.wwise.WwiseSwitchParam item) {
            int old_size = (int)_object.getSwitchParamCount();
        
            for (int i = 0; i < old_size; ++i) {
                if (!object.ReferenceEquals(item, _object.getSwitchParam((ulong)i)))
                    continue;
                
                // Shuffle everything over
                var item_old = item;
                // Moves the tail down one slot and nulls the last slot before the resize. Example:
                // removing A from [A,B] leaves [B,null], and then the count is set to 1.
                for (int i2 = i; i2 < old_size; ++i2)
                    _object.setSwitchParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSwitchParam((ulong)(i2 + 1))));
                
                // Now resize
                _object.setSwitchParamCount((ulong)(old_size - 1));
                int new_size = (int)_object.getSwitchParamCount();
                // If the count did not shrink, the tail is copied back up from the highest slot
                // down and item is rewritten at i. Example: [B,null] becomes [A,B].
                if (new_size == old_size) {
                    // Size not accepted
                    // Shuffle shit back up
                    for (int i2 = old_size - 2; i2 >= i; --i2)
                        _object.setSwitchParam((ulong)(i2 + 1), _object.getSwitchParam((ulong)i2));
                    _object.setSwitchParam((ulong)i, item_old);
                    
                    throw new System.OutOfMemoryException();  // size not accepted by native code
                }
                
                return true;
            }
            return false;
        }

        public int Count { get {
            return (int)_object.getSwitchParamCount();
        } }
        public bool IsReadOnly { get {
            return false;
        } }
        /// <summary>
        /// Linear search by reference identity that returns the first matching index, or -1 when
        /// nothing matches.
        /// </summary>
        public int IndexOf(via.wwise.WwiseSwitchParam item) {
            int count = (int)_object.getSwitchParamCount();
            for (int i = 0; i < count; ++i) {
                if (object.ReferenceEquals(item, _object.getSwitchParam((ulong)i)))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Adds a slot at the end, then moves entries up one place from the old last index down to
        /// index before writing item. Example: Insert(0,Z) on [A] sets the count to 2, writes slot
        /// 1 = A, then slot 0 = Z.
        /// </summary>
        public void Insert(int index, via.wwise.WwiseSwitchParam item) {
            int old_size = (int)_object.getSwitchParamCount();
            _object.setSwitchParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSwitchParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            
            // Shuffle the array up one
            for (int i = old_size - 1; i >= index; --i)
                _object.setSwitchParam((ulong)(i + 1), _object.getSwitchParam((ulong)i));
                
            // Set item at index
            _object.setSwitchParam((ulong)index, item);
        }
        /// <summary>
        /// After the range check, the entry at index itself is removed, even when its reference
        /// appears more than once. Later entries shift left, as in Remove.
        /// </summary>
        public void RemoveAt(int index) {
            int old_size = (int)_object.getSwitchParamCount();
            if (index < 0 || index >= old_size)
                throw new System.ArgumentOutOfRangeException();
            // Remembered so a refused shrink can put the original entry back at index.
            var item_old = _object.getSwitchParam((ulong)index);
            for (int i2 = index; i2 < old_size; ++i2)
                _object.setSwitchParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSwitchParam((ulong)(i2 + 1))));
            _object.setSwitchParamCount((ulong)(old_size - 1));
            // On refusal, the same top-down restore as in Remove runs before the exception.
            if ((int)_object.getSwitchParamCount() == old_size) {
                for (int i2 = old_size - 2; i2 >= index; --i2)
                    _object.setSwitchParam((ulong)(i2 + 1), _object.getSwitchParam((ulong)i2));
                _object.setSwitchParam((ulong)index, item_old);
                throw new System.OutOfMemoryException();  // size not accepted by native code
            }
        }
        /// <summary>
        /// The getter and the setter both require 0 &lt;= index &lt; the count read during the
        /// call. The setter replaces the slot in place without resizing.
        /// </summary>
        public via.wwise.WwiseSwitchParam this[int index] { get {
            int count = (int)_object.getSwitchParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            return _object.getSwitchParam((ulong)index);
        } set {
            int count = (int)_object.getSwitchParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            _object.setSwitchParam((ulong)index, value);
        } }
    }
}
}
