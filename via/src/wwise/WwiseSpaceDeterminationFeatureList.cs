/*
 * Exposes a list of WwiseSpaceDeterminationFeatureParam entries that is stored on the native side.
 * The extern members are InternalCall bindings whose bodies the runtime supplies. The nested
 * container turns the count getter and setter and the per-index getter and setter into IList
 * semantics. The SpaceDeterminationFeatureParam property builds a new container on each read, and
 * that container stores only the owning list, so every read and write goes straight to native
 * state. Each resize is checked by reading the count back. An unchanged count is treated as a
 * refusal and thrown as OutOfMemoryException, after any entries already shifted are moved back.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;

namespace via.wwise {

[via.attribute.NativeType]
public class WwiseSpaceDeterminationFeatureList : Wwise {
    /// <summary>
    /// Reads one entry by zero-based index. The container's indexer checks the index against the
    /// live count before it calls this.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseSpaceDeterminationFeatureList::getSpaceDeterminationFeatureParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationFeatureList.SpaceDeterminationFeatureParam instead.")]
    public extern via.wwise.WwiseSpaceDeterminationFeatureParam getSpaceDeterminationFeatureParam(ulong index);

    /// <summary>
    /// The container calls this at the start of every operation and never caches the result, so an
    /// older container still sees later changes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern ulong getSpaceDeterminationFeatureParamCount();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void onUnload();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void reset();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Obsolete("method via::wwise::WwiseSpaceDeterminationFeatureList::setSpaceDeterminationFeatureParam() is deprecated. use wrapped property via::wwise.WwiseSpaceDeterminationFeatureList.SpaceDeterminationFeatureParam instead.")]
    public extern void setSpaceDeterminationFeatureParam(ulong index, via.wwise.WwiseSpaceDeterminationFeatureParam bank_param_ptr);

    /// <summary>
    /// Requests a new entry count. Callers here do not assume the request succeeds: they read the
    /// count back and compare it with the old value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setSpaceDeterminationFeatureParamCount(ulong count);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void start();

    /// <summary>
    /// Returns a new, lightweight view on every read. The view has no entries of its own, so
    /// several views of the same list never disagree.
    /// </summary>
    public WrappedArrayContainer_SpaceDeterminationFeatureParam SpaceDeterminationFeatureParam { get {
        return new WrappedArrayContainer_SpaceDeterminationFeatureParam(this);
    } }
    public class WrappedArrayContainer_SpaceDeterminationFeatureParam : ICollection<via.wwise.WwiseSpaceDeterminationFeatureParam>, IList<via.wwise.WwiseSpaceDeterminationFeatureParam> {
        private via.wwise.WwiseSpaceDeterminationFeatureList _object;
        public WrappedArrayContainer_SpaceDeterminationFeatureParam(via.wwise.WwiseSpaceDeterminationFeatureList v) {
            _object = v;
        }
        /// <summary>
        /// The count is read once before the loop, so entries appended during enumeration are not
        /// visited. Each entry is fetched only when the loop reaches it.
        /// </summary>
        public IEnumerator<via.wwise.WwiseSpaceDeterminationFeatureParam> GetEnumerator() {
            int count = (int)_object.getSpaceDeterminationFeatureParamCount();
            for (int i = 0; i < count; ++i)
                yield return _object.getSpaceDeterminationFeatureParam((ulong)i);
        }
        System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        /// <summary>
        /// Grows the count by one, then writes item into the new last slot. Example: with a count
        /// of 2, the count becomes 3 and item goes to index 2. If the count still reads 2, nothing
        /// is written and the call throws.
        /// </summary>
        public void Add(via.wwise.WwiseSpaceDeterminationFeatureParam item) {
            int old_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            _object.setSpaceDeterminationFeatureParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            _object.setSpaceDeterminationFeatureParam((ulong)old_size, item);
        }
        /// <summary>
        /// An empty list reads 0 both before and after the request, so the old_size != 0 test keeps
        /// it from counting as a refusal.
        /// </summary>
        public void Clear() {
            int old_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            _object.setSpaceDeterminationFeatureParamCount(0);
            int new_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (old_size != 0 && new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
        }
        public bool Contains(via.wwise.WwiseSpaceDeterminationFeatureParam item) {
            return IndexOf(item) != -1;
        }
        /// <summary>
        /// Writes the entries in index order from dst[arrayIndex] onward. dst needs room for Count
        /// entries from that position; otherwise array indexing throws partway through, and the
        /// earlier slots stay written.
        /// </summary>
        public void CopyTo(via.wwise.WwiseSpaceDeterminationFeatureParam[] dst, int arrayIndex) {
            int i_dst = 0;
            int count = (int)_object.getSpaceDeterminationFeatureParamCount();
            for (int i = 0; i < count; ++i) {
                dst[arrayIndex + i_dst] = _object.getSpaceDeterminationFeatureParam((ulong)i);
                ++i_dst;
            }
        }
        /// <summary>
        /// Matches by reference and removes only the first matching slot. If no slot matches, it
        /// returns false without writing anything.
        /// </summary>
        public bool Remove(via.wwise.WwiseSpaceDeterminationFeatureParam item) {
            int old_size = (int)_object.getSpaceDeterminationFeatureParamCount();
        
            for (int i = 0; i < old_size; ++i) {
                if (!object.ReferenceEquals(item, _object.getSpaceDeterminationFeatureParam((ulong)i)))
                    continue;
                
                // Shuffle everything over
                var item_old = item;
                // Moves each later entry one slot left and nulls the old last slot before the
                // count shrinks. Example: removing B from [A,B,C] gives [A,C,null], and then the
                // count is set to 2.
                for (int i2 = i; i2 < old_size; ++i2)
                    _object.setSpaceDeterminationFeatureParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSpaceDeterminationFeatureParam((ulong)(i2 + 1))));
                
                // Now resize
                _object.setSpaceDeterminationFeatureParamCount((ulong)(old_size - 1));
                int new_size = (int)_object.getSpaceDeterminationFeatureParamCount();
                // Reverses the shift from the top down, so each slot is read before it is
                // overwritten. Example: with [A,C,null] and i=1, slot 2 becomes C, then slot 1
                // becomes B, which restores [A,B,C].
                if (new_size == old_size) {
                    // Size not accepted
                    // Shuffle shit back up
                    for (int i2 = old_size - 2; i2 >= i; --i2)
                        _object.setSpaceDeterminationFeatureParam((ulong)(i2 + 1), _object.getSpaceDeterminationFeatureParam((ulong)i2));
                    _object.setSpaceDeterminationFeatureParam((ulong)i, item_old);
                    
                    throw new System.OutOfMemoryException();  // size not accepted by native code
                }
                
                return true;
            }
            return false;
        }

        public int Count { get {
            return (int)_object.getSpaceDeterminationFeatureParamCount();
        } }
        public bool IsReadOnly { get {
            return false;
        } }
        /// <summary>
        /// Scans linearly with object.ReferenceEquals, so a distinct object with equal contents is
        /// not found. A null item matches the first slot that reads back as null.
        /// </summary>
        public int IndexOf(via.wwise.WwiseSpaceDeterminationFeatureParam item) {
            int count = (int)_object.getSpaceDeterminationFeatureParamCount();
            for (int i = 0; i < count; ++i) {
                if (object.ReferenceEquals(item, _object.getSpaceDeterminationFeatureParam((ulong)i)))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Grows the count first. Then it copies entries upward, starting at the old last index and
        /// going down to index. Example: Insert(1,X) on [A,B,C] sets the count to 4, writes slot 3
        /// = C and slot 2 = B, then slot 1 = X. An index equal to the old count appends.
        /// </summary>
        public void Insert(int index, via.wwise.WwiseSpaceDeterminationFeatureParam item) {
            int old_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            _object.setSpaceDeterminationFeatureParamCount((ulong)(old_size + 1));
            int new_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (new_size == old_size)
                throw new System.OutOfMemoryException();  // size not accepted by native code
            
            // Shuffle the array up one
            for (int i = old_size - 1; i >= index; --i)
                _object.setSpaceDeterminationFeatureParam((ulong)(i + 1), _object.getSpaceDeterminationFeatureParam((ulong)i));
                
            // Set item at index
            _object.setSpaceDeterminationFeatureParam((ulong)index, item);
        }
        /// <summary>
        /// Checks the range, then removes the entry at index itself, even if the same reference
        /// sits at several indices. Later entries shift left, as in Remove.
        /// </summary>
        public void RemoveAt(int index) {
            int old_size = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (index < 0 || index >= old_size)
                throw new System.ArgumentOutOfRangeException();
            // Saved before the shift overwrites it, so the refusal branch below can put it back at
            // index.
            var item_old = _object.getSpaceDeterminationFeatureParam((ulong)index);
            for (int i2 = index; i2 < old_size; ++i2)
                _object.setSpaceDeterminationFeatureParam((ulong)i2, ((i2 == (old_size - 1)) ? null : _object.getSpaceDeterminationFeatureParam((ulong)(i2 + 1))));
            _object.setSpaceDeterminationFeatureParamCount((ulong)(old_size - 1));
            // If the count did not drop, the entries are moved back up and the saved entry is
            // restored before the throw, which leaves the list as it was.
            if ((int)_object.getSpaceDeterminationFeatureParamCount() == old_size) {
                for (int i2 = old_size - 2; i2 >= index; --i2)
                    _object.setSpaceDeterminationFeatureParam((ulong)(i2 + 1), _object.getSpaceDeterminationFeatureParam((ulong)i2));
                _object.setSpaceDeterminationFeatureParam((ulong)index, item_old);
                throw new System.OutOfMemoryException();  // size not accepted by native code
            }
        }
        /// <summary>
        /// Both accessors check index against the count read during the call. The setter replaces
        /// one slot and leaves the count unchanged.
        /// </summary>
        public via.wwise.WwiseSpaceDeterminationFeatureParam this[int index] { get {
            int count = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            return _object.getSpaceDeterminationFeatureParam((ulong)index);
        } set {
            int count = (int)_object.getSpaceDeterminationFeatureParamCount();
            if (index < 0 || index >= count)
                throw new System.ArgumentOutOfRangeException();
            _object.setSpaceDeterminationFeatureParam((ulong)index, value);
        } }
    }
}
}
