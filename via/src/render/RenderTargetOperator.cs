/*
 * Wraps a native render object whose per-channel operator and operand arrays are edited through
 * IList views, next to extern properties and internal calls for compare settings, clear color,
 * serialization and draw requests. Each of the eight list properties builds a view that holds only
 * a reference back to this object. Every view operation becomes calls to a count getter, a count
 * setter and indexed element accessors. The count setters return nothing, so a view resizes, reads
 * the count back, undoes any shift and throws OutOfMemoryException when the count did not move. A
 * new slot is written only after growth, and shrinking follows the shift.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace via.render {

/// <summary>
/// No managed fields are declared here. Everything the class exposes lives behind extern members,
/// and the nested views reach it only through the owner reference they store.
/// </summary>
[via.attribute.NativeType()]
public class RenderTargetOperator : RenderEntity {

#region Types

/// <summary>
/// The five values 0 to 4 are read and written through the four CompareFunc properties, one per
/// channel. Nothing in this class compares against them.
/// </summary>
[via.attribute.NativeType()]
public enum CompareFunc : int {
    /// <summary>
    /// Values are explicit, so what the native side receives is fixed by these numbers and not by
    /// the order of declaration.
    /// </summary>
    AlwaysPass  = 0,
    AlwaysIgnore= 1,
    GreaterEqual= 2,
    Less        = 3,
    Never = 4,
}
/// <summary>
/// None is the only named mode, so it is the only value that can be passed to
/// calculateMaxSerializedBinSize and serialize without a cast.
/// </summary>
[via.attribute.NativeType()]
public enum Compress : int {
    None = 0,
}
[via.attribute.NativeType()]
public enum Op : int {
    /// <summary>
    /// Zero is also what default(Op) yields, so Op.None and an uninitialized Op compare equal.
    /// </summary>
    None    = 0,
    Add     = 1,
    Multiply= 2,
    /// <summary>
    /// 1 &lt;&lt; 4 evaluates to 16, so Maximum, Minimum and Assign are 16, 17 and 18. The integers
    /// 3 through 15 have no name, but a cast int in that range is still accepted by the list
    /// setters, because C# does not range-check enum values.
    /// </summary>
    Maximum = 1 << 4,
    Minimum = 17,
    Assign = 18,
}

#endregion

/// <summary>
/// Each list property returns a new view object on every access; the view holds no elements, so
/// every read and write goes straight to the native getters and setters.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperatorR OperatorR {
    // Because the view stores only the owner and reads the count fresh on each call, keeping one
    // view across frames is equivalent to fetching a new one each time.
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperatorR(this);
    }
}

public RenderTargetOperator.WrappedArrayContainer_OperandR OperandR {
    // Operand lists are separate native arrays from operator lists. Nothing here keeps an operator
    // count and an operand count equal.
    get {
        // Two reads of OperandR give two different objects, so a reference comparison between them
        // is false even though both see the same data.
        return new RenderTargetOperator.WrappedArrayContainer_OperandR(this);
    }
}

/// <summary>
/// Each channel has its own operator array, so edits through OperatorG never change what OperatorR
/// or OperatorB return.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperatorG OperatorG {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperatorG(this);
    }
}

/// <summary>
/// OperandG passes any float through, including NaN and infinities; the managed side does no range
/// check on operand values.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperandG OperandG {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperandG(this);
    }
}

/// <summary>
/// Like the other list properties, this getter cannot return null; it always constructs a view over
/// this object.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperatorB OperatorB {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperatorB(this);
    }
}

/// <summary>
/// OperandB has its own count, which may differ from OperatorB's count at any time.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperandB OperandB {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperandB(this);
    }
}

/// <summary>
/// The A operator list is independent of CompareFuncA; no view reads or writes the compare
/// properties.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperatorA OperatorA {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperatorA(this);
    }
}

/// <summary>
/// Last of the eight list properties. The A operand view differs from the A operator view only in
/// its element type and in writing 0.0f into vacated slots.
/// </summary>
public RenderTargetOperator.WrappedArrayContainer_OperandA OperandA {
    get {
        return new RenderTargetOperator.WrappedArrayContainer_OperandA(this);
    }
}

/// <summary>
/// Live IList view over the native red-channel operator array. Count is re-read from native on each
/// call, so changes made through other views or the obsolete accessors are seen at once.
/// </summary>
public class WrappedArrayContainer_OperatorR : IList < RenderTargetOperator.Op > {
    /// <summary>
    /// The only state the view holds. It is set once in the constructor and never reassigned, so a
    /// view stays bound to one owner for its lifetime.
    /// </summary>
    private RenderTargetOperator _object;

    /// <summary>
    /// No null check is made. A null owner is stored as is, and the first member call then throws
    /// NullReferenceException.
    /// </summary>
    public WrappedArrayContainer_OperatorR(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// There is no version check, so changes made while enumerating do not raise
    /// InvalidOperationException as List&lt;T&gt; enumerators do.
    /// </summary>
    public IEnumerator<RenderTargetOperator.Op> GetEnumerator() {
        // The count is read once when enumeration starts; items are fetched lazily, one native
        // call per element.
        int s = _object.getOperatorRCount();
        // With a count of 3, getOperatorR is called for indices 0, 1 and 2, and each call happens
        // only when the caller asks for the next element.
        for (int i = 0; i < s; ++i)
            yield return _object.getOperatorR(i);
    }
    /// <summary>
    /// The non-generic form forwards to the generic iterator, so foreach through IEnumerable
    /// behaves the same.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Grows the native count first, then writes the new last slot. If the count did not change,
    /// native growth failed and nothing is written.
    /// </summary>
    public void Add(RenderTargetOperator.Op item) {
        // Example: with a count of 2, the count is set to 3, read back as 3, and item is written
        // to slot 2.
        int oldsize = _object.getOperatorRCount();
        _object.setOperatorRCount(oldsize + 1);
        // Comparing against the old size is the only failure signal, since the count setter
        // returns nothing.
        if (_object.getOperatorRCount() == oldsize)
            throw new OutOfMemoryException();
        // The write comes after the check, so item is never written to a slot outside the count.
        _object.setOperatorR(oldsize, item);
    }
    /// <summary>
    /// On an already empty list the failure check is skipped, because an unchanged count of zero is
    /// the expected result.
    /// </summary>
    public void Clear() {
        // Clear shifts nothing, so on failure there is no element state to restore before
        // throwing.
        int oldsize = _object.getOperatorRCount();
        // Elements are not overwritten with Op.None first. Only the count drops to zero.
        _object.setOperatorRCount(0);
        if (oldsize != 0 && _object.getOperatorRCount() == oldsize)
            throw new OutOfMemoryException();
    }
    /// <summary>
    /// Equality is the enum == operator, so two Op values match only when their underlying ints are
    /// equal.
    /// </summary>
    public bool Contains(RenderTargetOperator.Op item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Writes exactly Count elements starting at arrayIndex with no bounds check of its own. If dst
    /// is too short, the array access throws IndexOutOfRangeException after some elements are
    /// already copied.
    /// </summary>
    public void CopyTo(RenderTargetOperator.Op[] dst, int arrayIndex) {
        // j counts copied elements and stays equal to i. The destination index is arrayIndex + i.
        int j = 0;
        // Example: with a count of 3 and arrayIndex 2, dst[2], dst[3] and dst[4] are written, so
        // dst needs a length of at least 5.
        int size = _object.getOperatorRCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperatorR(i);
    }
    /// <summary>
    /// Only the first matching element is removed, and matching uses ==.
    /// </summary>
    public bool Remove(RenderTargetOperator.Op item) {
        // The count is read once. Later native calls use this value even though the loop itself
        // changes the count.
        int size = _object.getOperatorRCount();
        for (int i = 0; i < size; ++i) {
            // The scan stops at the first match, so with Op.Add at indices 1 and 3 only index 1 is
            // removed.
            if (item == _object.getOperatorR(i)) {
                var tmp = item; // save for possible reallocation.
                // Shifts the tail left by one, and sets the vacated last slot to Op.None before
                // the count is reduced.
                for (int j = i; j < size; ++j)
                    _object.setOperatorR(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorR(j + 1));
                // The count shrinks only after the shift, so the removed value lives on only in
                // tmp.
                _object.setOperatorRCount(size - 1);
                // A count different from size means the shrink succeeded.
                if (_object.getOperatorRCount() != size)
                    return true;
                // Rollback example: with [a,b,c,d] and i = 1, the shift gives [a,c,d,None]. j = 2
                // writes d to slot 3 and j = 1 writes c to slot 2, then tmp goes to slot 1, giving
                // [a,b,c,d] again.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperatorR(j + 1, _object.getOperatorR(j));
                }
                // tmp is the searched-for item, which compared equal to the removed element, so
                // slot i gets that value back.
                _object.setOperatorR(i, tmp);
                // Reached only when the native count refused to shrink.
                throw new OutOfMemoryException();
            }
        }
        // Reached only when no element equals item. In that case no setter has been called and the
        // list is untouched.
        return false;
    }
    /// <summary>
    /// Not cached; each read is a native call, so a loop bound of Count costs one interop call per
    /// check.
    /// </summary>
    public int Count {
        get { return _object.getOperatorRCount(); }
    }
    /// <summary>
    /// The view has no read-only mode. Every mutator goes straight to the native setters.
    /// </summary>
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Linear search that makes one native call per element, so Contains and Remove cost O(n)
    /// interop calls each.
    /// </summary>
    public int IndexOf(RenderTargetOperator.Op item) {
        // Returns the lowest matching index. Example: with [None, Add, Add], IndexOf(Add) is 1.
        int size = _object.getOperatorRCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperatorR(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// The count is raised before any element moves, so the shift has a slot to write into. If
    /// growth fails, the list is left unchanged.
    /// </summary>
    public void Insert(int index, RenderTargetOperator.Op item) {
        // Example: with [a,b,c] and Insert(1, x), the count becomes 4. i = 2 writes c to slot 3
        // and i = 1 writes b to slot 2, then x goes to slot 1, giving [a,x,b,c].
        int size = _object.getOperatorRCount();
        _object.setOperatorRCount(size + 1); // newly appended item is trash.
        if (_object.getOperatorRCount() == size)
            throw new OutOfMemoryException();
        // With index equal to the old count the loop runs zero times and item lands in the new
        // last slot, as Add would place it.
        for (int i = size - 1; i >= index; --i)
            _object.setOperatorR(i + 1, _object.getOperatorR(i));
        // This slot is written last because the loop has already moved its old value one place up.
        _object.setOperatorR(index, item);
    }
    /// <summary>
    /// The index is checked here, and the element at index is removed; later elements move down.
    /// </summary>
    public void RemoveAt(int index) {
        // Unlike Insert, RemoveAt validates index before touching native state, so an out-of-range
        // call leaves the list unchanged.
        int size = _object.getOperatorRCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Saved before the shift because the first pass of the loop overwrites slot index with its
        // right neighbour.
        var removed = _object.getOperatorR(index);
        // Example: with [a,b,c] and index 0, the list becomes [b,c,None] before the count drops to
        // 2.
        for (int j = index; j < size; j++)
            _object.setOperatorR(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorR(j + 1));
        // The count shrinks only after every element has moved, so no live slot is cut off while
        // still holding data.
        _object.setOperatorRCount(size - 1);
        // Unlike Remove, this rollback restores the value actually read from slot index, not a
        // caller-supplied one.
        if (_object.getOperatorRCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperatorR(j + 1, _object.getOperatorR(j));
            _object.setOperatorR(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// Both accessors check the index against the live native count before crossing into native
    /// code.
    /// </summary>
    public RenderTargetOperator.Op this[int index] {
        // Index -1 or Count throws ArgumentOutOfRangeException before any element call; only the
        // count is read.
        get {
            int size = _object.getOperatorRCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperatorR(index);
        }
        // The setter cannot grow the list. Writing at index Count throws, so new elements must go
        // through Add or Insert.
        set {
            int size = _object.getOperatorRCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperatorR(index, value);
        }
    }
}

/// <summary>
/// Live float view over the native red-channel operand array. It follows the same rules as the
/// operator view, except that vacated slots are set to 0.0f.
/// </summary>
public class WrappedArrayContainer_OperandR : IList < float > {
    /// <summary>
    /// Same single-owner binding as the operator views. This view reads and writes only the R
    /// operand accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperandR(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// Floats are fetched one native call at a time, so enumerating 100 operands costs 101 interop
    /// calls, counting the initial count read.
    /// </summary>
    public IEnumerator<float> GetEnumerator() {
        int s = _object.getOperandRCount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperandR(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: with a count of 0, Add(0.5f) sets the count to 1, reads 1, then writes 0.5f at slot
    /// 0.
    /// </summary>
    public void Add(float item) {
        int oldsize = _object.getOperandRCount();
        _object.setOperandRCount(oldsize + 1);
        if (_object.getOperandRCount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperandR(oldsize, item);
    }
    /// <summary>
    /// Clearing an already empty list makes one set call and no check, and never throws.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperandRCount();
        _object.setOperandRCount(0);
        if (oldsize != 0 && _object.getOperandRCount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(float item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// CopyTo performs no checks, so a null dst throws NullReferenceException, but only when the
    /// list has at least one element.
    /// </summary>
    public void CopyTo(float[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperandRCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperandR(i);
    }
    /// <summary>
    /// Float equality is exact, so NaN never matches and a value within rounding distance is not
    /// found.
    /// </summary>
    public bool Remove(float item) {
        // Matching uses float ==, so Remove(0.0f) can remove a stored -0.0f.
        int size = _object.getOperandRCount();
        for (int i = 0; i < size; ++i) {
            if (item == _object.getOperandR(i)) {
                var tmp = item; // save for possible reallocation.
                for (int j = i; j < size; ++j)
                    _object.setOperandR(j, j == size - 1 ? 0.0f : _object.getOperandR(j + 1));
                _object.setOperandRCount(size - 1);
                // Success is signalled by the count differing from size; the exact new value is
                // not checked.
                if (_object.getOperandRCount() != size)
                    return true;
                // The backward loop moves each element up one slot, starting from the end, so no
                // value is overwritten before it is copied.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperandR(j + 1, _object.getOperandR(j));
                }
                _object.setOperandR(i, tmp);
                // Thrown only after slot i has been rewritten, so the caller sees the list in its
                // pre-call order.
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// Count of the R operand array only; it says nothing about OperatorR's length.
    /// </summary>
    public int Count {
        get { return _object.getOperandRCount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Exact float comparison: -0.0f and 0.0f compare equal, and NaN never matches.
    /// </summary>
    public int IndexOf(float item) {
        // Example: with [0.25, 1, 1], IndexOf(1) is 1 and IndexOf(2) is -1.
        int size = _object.getOperandRCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperandR(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// The count is raised before the shift; growth failure throws before any element moves.
    /// </summary>
    public void Insert(int index, float item) {
        // Example: with [1,2] and Insert(0, 9), the count goes to 3, then 2 moves to slot 2 and 1
        // to slot 1, and 9 is written at slot 0, giving [9,1,2].
        int size = _object.getOperandRCount();
        _object.setOperandRCount(size + 1); // newly appended item is trash.
        if (_object.getOperandRCount() == size)
            throw new OutOfMemoryException();
        for (int i = size - 1; i >= index; --i)
            _object.setOperandR(i + 1, _object.getOperandR(i));
        _object.setOperandR(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicate floats the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // The index is checked first, so RemoveAt on an empty list throws
        // ArgumentOutOfRangeException with no native write.
        int size = _object.getOperandRCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Kept so a failed shrink can put the exact float back, including NaN, which Remove could
        // never target.
        var removed = _object.getOperandR(index);
        for (int j = index; j < size; j++)
            _object.setOperandR(j, j == size - 1 ? 0.0f : _object.getOperandR(j + 1));
        // After this call, a successful shrink leaves the trailing 0.0f slot outside the count.
        _object.setOperandRCount(size - 1);
        // Rollback example: [1,2,3] at index 0 shifts to [2,3,0]. j = 1 writes 3 to slot 2 and j =
        // 0 writes 2 to slot 1, then slot 0 gets 1 back.
        if (_object.getOperandRCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperandR(j + 1, _object.getOperandR(j));
            _object.setOperandR(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// Reads and writes single floats through a checked index. Unlike the obsolete getters, it
    /// never passes an out-of-range index to native code.
    /// </summary>
    public float this[int index] {
        get {
            int size = _object.getOperandRCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperandR(index);
        }
        set {
            int size = _object.getOperandRCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperandR(index, value);
        }
    }
}

/// <summary>
/// Green-channel operator view; same contract as the red one, backed by the G native accessors.
/// </summary>
public class WrappedArrayContainer_OperatorG : IList < RenderTargetOperator.Op > {
    /// <summary>
    /// Bound to one owner; all calls go to the G operator accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperatorG(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// The count is captured when the first element is requested, not when GetEnumerator is called,
    /// because iterator bodies run lazily.
    /// </summary>
    public IEnumerator<RenderTargetOperator.Op> GetEnumerator() {
        int s = _object.getOperatorGCount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperatorG(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Three native calls per Add: read the count, set the count, read it back, then one element
    /// write.
    /// </summary>
    public void Add(RenderTargetOperator.Op item) {
        int oldsize = _object.getOperatorGCount();
        _object.setOperatorGCount(oldsize + 1);
        if (_object.getOperatorGCount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperatorG(oldsize, item);
    }
    /// <summary>
    /// Resetting the count to zero is all Clear does; the G compare setting is not touched.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperatorGCount();
        _object.setOperatorGCount(0);
        if (oldsize != 0 && _object.getOperatorGCount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(RenderTargetOperator.Op item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// arrayIndex is not validated; a negative value throws IndexOutOfRangeException on the first
    /// write, but only when the list is not empty.
    /// </summary>
    public void CopyTo(RenderTargetOperator.Op[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperatorGCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperatorG(i);
    }
    /// <summary>
    /// Example: [Add, Multiply] with item Multiply matches at i = 1. Slot 1 becomes Op.None and the
    /// count drops to 1.
    /// </summary>
    public bool Remove(RenderTargetOperator.Op item) {
        int size = _object.getOperatorGCount();
        for (int i = 0; i < size; ++i) {
            if (item == _object.getOperatorG(i)) {
                // Since this is an enum, tmp holds exactly the matched value, so the rollback
                // restores it unchanged.
                var tmp = item; // save for possible reallocation.
                for (int j = i; j < size; ++j)
                    _object.setOperatorG(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorG(j + 1));
                _object.setOperatorGCount(size - 1);
                // Returns true as soon as the count moved; the loop does not continue to later
                // duplicates.
                if (_object.getOperatorGCount() != size)
                    return true;
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperatorG(j + 1, _object.getOperatorG(j));
                }
                _object.setOperatorG(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// Reads the native G count directly, with no managed copy that could go stale.
    /// </summary>
    public int Count {
        get { return _object.getOperatorGCount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Each probe is a separate native call, so a miss on a list of n operators costs n + 1 calls.
    /// </summary>
    public int IndexOf(RenderTargetOperator.Op item) {
        int size = _object.getOperatorGCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperatorG(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// The count is raised before the shift; growth failure throws before any element moves.
    /// </summary>
    public void Insert(int index, RenderTargetOperator.Op item) {
        // No index check is done here. The count is raised and elements from index upward move one
        // place right.
        int size = _object.getOperatorGCount();
        _object.setOperatorGCount(size + 1); // newly appended item is trash.
        if (_object.getOperatorGCount() == size)
            throw new OutOfMemoryException();
        // Walks downward so each element is copied before its old slot is overwritten.
        for (int i = size - 1; i >= index; --i)
            _object.setOperatorG(i + 1, _object.getOperatorG(i));
        _object.setOperatorG(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicates the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // Example: with [Add, Minimum, Assign] and index 2, no element moves past the last. Slot 2
        // becomes Op.None and the count becomes 2.
        int size = _object.getOperatorGCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Held for the rollback path only; on success it is discarded.
        var removed = _object.getOperatorG(index);
        for (int j = index; j < size; j++)
            _object.setOperatorG(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorG(j + 1));
        _object.setOperatorGCount(size - 1);
        if (_object.getOperatorGCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperatorG(j + 1, _object.getOperatorG(j));
            _object.setOperatorG(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// The get and set paths each read the count, so an element access costs two native calls.
    /// </summary>
    public RenderTargetOperator.Op this[int index] {
        get {
            int size = _object.getOperatorGCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperatorG(index);
        }
        set {
            int size = _object.getOperatorGCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperatorG(index, value);
        }
    }
}

/// <summary>
/// Green-channel operand view; same contract as the red operand list.
/// </summary>
public class WrappedArrayContainer_OperandG : IList < float > {
    /// <summary>
    /// Bound to one owner; all calls go to the G operand accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperandG(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// Yields values in index order from 0 up to the count captured at the start.
    /// </summary>
    public IEnumerator<float> GetEnumerator() {
        int s = _object.getOperandGCount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperandG(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: with [0.5] present, Add(2) sets the count to 2, then writes 2 at slot 1.
    /// </summary>
    public void Add(float item) {
        int oldsize = _object.getOperandGCount();
        _object.setOperandGCount(oldsize + 1);
        if (_object.getOperandGCount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperandG(oldsize, item);
    }
    /// <summary>
    /// If the native count stays unchanged while non-zero, the operands are left exactly as before
    /// and OutOfMemoryException is thrown.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperandGCount();
        _object.setOperandGCount(0);
        if (oldsize != 0 && _object.getOperandGCount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(float item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Example: a count of 2 with arrayIndex 0 writes dst[0] and dst[1]; dst entries beyond that
    /// are left as they were.
    /// </summary>
    public void CopyTo(float[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperandGCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperandG(i);
    }
    /// <summary>
    /// Searches from index 0, so with duplicates the lowest one is removed.
    /// </summary>
    public bool Remove(float item) {
        int size = _object.getOperandGCount();
        for (int i = 0; i < size; ++i) {
            if (item == _object.getOperandG(i)) {
                var tmp = item; // save for possible reallocation.
                // j runs up to size - 1 inclusive, so the last live slot is always set to 0.0f.
                for (int j = i; j < size; ++j)
                    _object.setOperandG(j, j == size - 1 ? 0.0f : _object.getOperandG(j + 1));
                _object.setOperandGCount(size - 1);
                // A differing count ends the operation; the element values are already in their
                // final places.
                if (_object.getOperandGCount() != size)
                    return true;
                // Restores slots i + 1 through size - 1 from their left neighbours, undoing the
                // shift before tmp is placed at i.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperandG(j + 1, _object.getOperandG(j));
                }
                _object.setOperandG(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// Reflects changes made by any view or by direct calls to setOperandGCount.
    /// </summary>
    public int Count {
        get { return _object.getOperandGCount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Exact float comparison, so NaN is never found.
    /// </summary>
    public int IndexOf(float item) {
        // Stops at the first match, so Contains(x) is true when any slot equals x.
        int size = _object.getOperandGCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperandG(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// Same order as the other Insert methods: grow, check, shift up, then write item.
    /// </summary>
    public void Insert(int index, float item) {
        int size = _object.getOperandGCount();
        // If growth fails the method throws here, before any operand has moved.
        _object.setOperandGCount(size + 1); // newly appended item is trash.
        if (_object.getOperandGCount() == size)
            throw new OutOfMemoryException();
        for (int i = size - 1; i >= index; --i)
            _object.setOperandG(i + 1, _object.getOperandG(i));
        _object.setOperandG(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicate floats the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // Example: with [4,5,6] and index 1, the list becomes [4,6,0] and then the count becomes
        // 2, leaving [4,6].
        int size = _object.getOperandGCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Read before the shift loop destroys slot index.
        var removed = _object.getOperandG(index);
        for (int j = index; j < size; j++)
            _object.setOperandG(j, j == size - 1 ? 0.0f : _object.getOperandG(j + 1));
        _object.setOperandGCount(size - 1);
        if (_object.getOperandGCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperandG(j + 1, _object.getOperandG(j));
            _object.setOperandG(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// The setter writes only inside the current count; it never changes the count itself.
    /// </summary>
    public float this[int index] {
        get {
            int size = _object.getOperandGCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperandG(index);
        }
        set {
            int size = _object.getOperandGCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperandG(index, value);
        }
    }
}

/// <summary>
/// Blue-channel operator view; same contract as the red one, backed by the B native accessors.
/// </summary>
public class WrappedArrayContainer_OperatorB : IList < RenderTargetOperator.Op > {
    /// <summary>
    /// Bound to one owner; all calls go to the B operator accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperatorB(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// Captures the B operator count once; an Add made mid-loop is not yielded.
    /// </summary>
    public IEnumerator<RenderTargetOperator.Op> GetEnumerator() {
        int s = _object.getOperatorBCount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperatorB(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: with an empty list, Add(Op.Assign) sets the count to 1 and writes Assign at slot 0.
    /// </summary>
    public void Add(RenderTargetOperator.Op item) {
        int oldsize = _object.getOperatorBCount();
        _object.setOperatorBCount(oldsize + 1);
        if (_object.getOperatorBCount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperatorB(oldsize, item);
    }
    /// <summary>
    /// Clear on an empty list makes just two native calls: one read and one set.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperatorBCount();
        _object.setOperatorBCount(0);
        if (oldsize != 0 && _object.getOperatorBCount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(RenderTargetOperator.Op item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Copies element by element through native getters, not as a block.
    /// </summary>
    public void CopyTo(RenderTargetOperator.Op[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperatorBCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperatorB(i);
    }
    /// <summary>
    /// Returns false without any native writes when item is absent.
    /// </summary>
    public bool Remove(RenderTargetOperator.Op item) {
        int size = _object.getOperatorBCount();
        for (int i = 0; i < size; ++i) {
            // Only the first equal element triggers the shift.
            if (item == _object.getOperatorB(i)) {
                var tmp = item; // save for possible reallocation.
                for (int j = i; j < size; ++j)
                    _object.setOperatorB(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorB(j + 1));
                // Shrinking after the shift means the Op.None written to the last slot falls
                // outside the count on success.
                _object.setOperatorBCount(size - 1);
                if (_object.getOperatorBCount() != size)
                    return true;
                // Rolls each element back one place to the right, from size - 2 down to i.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperatorB(j + 1, _object.getOperatorB(j));
                }
                _object.setOperatorB(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the live native count for the B operators.
    /// </summary>
    public int Count {
        get { return _object.getOperatorBCount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Example: with [Maximum, None], IndexOf(None) is 1, so the Op.None that fills vacated slots
    /// can be found like any other value.
    /// </summary>
    public int IndexOf(RenderTargetOperator.Op item) {
        int size = _object.getOperatorBCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperatorB(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// Example: Insert(0, Add) on [Multiply] grows to 2, moves Multiply to slot 1 and writes Add at
    /// slot 0.
    /// </summary>
    public void Insert(int index, RenderTargetOperator.Op item) {
        int size = _object.getOperatorBCount();
        _object.setOperatorBCount(size + 1); // newly appended item is trash.
        if (_object.getOperatorBCount() == size)
            throw new OutOfMemoryException();
        // With index greater than the old count the loop body never runs and only slot index is
        // written.
        for (int i = size - 1; i >= index; --i)
            _object.setOperatorB(i + 1, _object.getOperatorB(i));
        _object.setOperatorB(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicates the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // Rejects index < 0 or index >= count before any native write.
        int size = _object.getOperatorBCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Saved before the shift overwrites it.
        var removed = _object.getOperatorB(index);
        for (int j = index; j < size; j++)
            _object.setOperatorB(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorB(j + 1));
        // The shrink happens after the shift, so on success the Op.None in the last slot falls
        // outside the count.
        _object.setOperatorBCount(size - 1);
        // An unchanged count means the shrink failed, so the shift is undone before throwing.
        if (_object.getOperatorBCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperatorB(j + 1, _object.getOperatorB(j));
            _object.setOperatorB(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// Each access reads the count first, then the element, so there are two interop calls per
    /// access.
    /// </summary>
    public RenderTargetOperator.Op this[int index] {
        get {
            int size = _object.getOperatorBCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperatorB(index);
        }
        set {
            int size = _object.getOperatorBCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperatorB(index, value);
        }
    }
}

/// <summary>
/// Blue-channel operand view; same contract as the red operand list.
/// </summary>
public class WrappedArrayContainer_OperandB : IList < float > {
    /// <summary>
    /// Bound to one owner; all calls go to the B operand accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperandB(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// Floats come back by value, so changing a yielded value does not write to the native array.
    /// </summary>
    public IEnumerator<float> GetEnumerator() {
        int s = _object.getOperandBCount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperandB(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: with [1,2,3], Add(4) sets the count to 4 and writes 4 at slot 3.
    /// </summary>
    public void Add(float item) {
        int oldsize = _object.getOperandBCount();
        _object.setOperandBCount(oldsize + 1);
        if (_object.getOperandBCount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperandB(oldsize, item);
    }
    /// <summary>
    /// Values past the new count are not zeroed by this method; only the count changes.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperandBCount();
        _object.setOperandBCount(0);
        if (oldsize != 0 && _object.getOperandBCount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(float item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Reads the count once, then makes one native read per element.
    /// </summary>
    public void CopyTo(float[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperandBCount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperandB(i);
    }
    /// <summary>
    /// Example: with [3,3] and item 3, slot 0 gets 3 from slot 1, slot 1 gets 0.0f, and the count
    /// drops to 1.
    /// </summary>
    public bool Remove(float item) {
        int size = _object.getOperandBCount();
        for (int i = 0; i < size; ++i) {
            // Float == here means 1.0f and 0.99999994f are different values.
            if (item == _object.getOperandB(i)) {
                var tmp = item; // save for possible reallocation.
                for (int j = i; j < size; ++j)
                    _object.setOperandB(j, j == size - 1 ? 0.0f : _object.getOperandB(j + 1));
                // Shrinking after the shift keeps the trailing 0.0f out of the list when the
                // shrink succeeds.
                _object.setOperandBCount(size - 1);
                if (_object.getOperandBCount() != size)
                    return true;
                // Runs only on a failed shrink and restores the shifted tail before item goes back
                // to slot i.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperandB(j + 1, _object.getOperandB(j));
                }
                _object.setOperandB(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// The live native count of B operands.
    /// </summary>
    public int Count {
        get { return _object.getOperandBCount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Exact float comparison, so NaN is never found.
    /// </summary>
    public int IndexOf(float item) {
        int size = _object.getOperandBCount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperandB(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// Example: Insert(1, 7) on [1,2] grows to 3, moves 2 to slot 2 and writes 7 at slot 1.
    /// </summary>
    public void Insert(int index, float item) {
        int size = _object.getOperandBCount();
        // The new slot may hold any value until the shift fills it.
        _object.setOperandBCount(size + 1); // newly appended item is trash.
        if (_object.getOperandBCount() == size)
            throw new OutOfMemoryException();
        for (int i = size - 1; i >= index; --i)
            _object.setOperandB(i + 1, _object.getOperandB(i));
        _object.setOperandB(index, item);
    }
    /// <summary>
    /// Example: RemoveAt(1) on [1,2,3] gives [1,3,0] and then a count of 2.
    /// </summary>
    public void RemoveAt(int index) {
        int size = _object.getOperandBCount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Held so a failed shrink can put the exact float back in place.
        var removed = _object.getOperandB(index);
        for (int j = index; j < size; j++)
            _object.setOperandB(j, j == size - 1 ? 0.0f : _object.getOperandB(j + 1));
        // Called after the shift, so a failed shrink leaves every slot filled and the rollback has
        // a full list to work on.
        _object.setOperandBCount(size - 1);
        if (_object.getOperandBCount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperandB(j + 1, _object.getOperandB(j));
            _object.setOperandB(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// An index equal to the count is rejected, which matches List&lt;T&gt; indexer rules.
    /// </summary>
    public float this[int index] {
        get {
            int size = _object.getOperandBCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperandB(index);
        }
        set {
            int size = _object.getOperandBCount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperandB(index, value);
        }
    }
}

/// <summary>
/// Alpha-channel operator view; same contract as the red one, backed by the A native accessors.
/// </summary>
public class WrappedArrayContainer_OperatorA : IList < RenderTargetOperator.Op > {
    /// <summary>
    /// Bound to one owner; all calls go to the A operator accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperatorA(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// Yields Op values in order; an empty list yields nothing and makes a single native call.
    /// </summary>
    public IEnumerator<RenderTargetOperator.Op> GetEnumerator() {
        int s = _object.getOperatorACount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperatorA(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: [None] plus Add(Op.Minimum) becomes [None, Minimum] with a count of 2.
    /// </summary>
    public void Add(RenderTargetOperator.Op item) {
        int oldsize = _object.getOperatorACount();
        _object.setOperatorACount(oldsize + 1);
        if (_object.getOperatorACount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperatorA(oldsize, item);
    }
    /// <summary>
    /// After a successful Clear, Count is 0 and enumeration yields nothing.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperatorACount();
        _object.setOperatorACount(0);
        if (oldsize != 0 && _object.getOperatorACount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(RenderTargetOperator.Op item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Fills dst from arrayIndex upward in list order.
    /// </summary>
    public void CopyTo(RenderTargetOperator.Op[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperatorACount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperatorA(i);
    }
    /// <summary>
    /// Example: [Add, Minimum, Add] with item Add matches at i = 0, giving [Minimum, Add] after the
    /// shift and shrink.
    /// </summary>
    public bool Remove(RenderTargetOperator.Op item) {
        int size = _object.getOperatorACount();
        for (int i = 0; i < size; ++i) {
            // Matching stops at the first equal element; later duplicates stay in place.
            if (item == _object.getOperatorA(i)) {
                var tmp = item; // save for possible reallocation.
                for (int j = i; j < size; ++j)
                    _object.setOperatorA(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorA(j + 1));
                // Shrinking last is what lets a failed call be undone without losing any value.
                _object.setOperatorACount(size - 1);
                if (_object.getOperatorACount() != size)
                    return true;
                // On a failed shrink, copies each element one place right, from size - 2 down to
                // i, before tmp is written back at i.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperatorA(j + 1, _object.getOperatorA(j));
                }
                _object.setOperatorA(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// Live count; Add and Insert raise it by one and Remove and RemoveAt lower it by one.
    /// </summary>
    public int Count {
        get { return _object.getOperatorACount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Linear scan from index 0; returns -1 when no slot matches, including on an empty list.
    /// </summary>
    public int IndexOf(RenderTargetOperator.Op item) {
        int size = _object.getOperatorACount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperatorA(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// Example: Insert(2, Assign) on [Add, Multiply] grows to 3 and, with no elements to move,
    /// writes Assign at slot 2.
    /// </summary>
    public void Insert(int index, RenderTargetOperator.Op item) {
        int size = _object.getOperatorACount();
        // Grows before shifting, so the top slot exists when the loop copies into it.
        _object.setOperatorACount(size + 1); // newly appended item is trash.
        if (_object.getOperatorACount() == size)
            throw new OutOfMemoryException();
        for (int i = size - 1; i >= index; --i)
            _object.setOperatorA(i + 1, _object.getOperatorA(i));
        _object.setOperatorA(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicates the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // Bounds are checked against the live count before any native write.
        int size = _object.getOperatorACount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        // Saved before the shift, so a failed shrink can put it back.
        var removed = _object.getOperatorA(index);
        for (int j = index; j < size; j++)
            _object.setOperatorA(j, j == size - 1 ? RenderTargetOperator.Op.None : _object.getOperatorA(j + 1));
        // Example: with a count of 1 and index 0, slot 0 becomes Op.None, then the count is set to
        // 0.
        _object.setOperatorACount(size - 1);
        if (_object.getOperatorACount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperatorA(j + 1, _object.getOperatorA(j));
            _object.setOperatorA(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// Both get and set reject an index outside 0 to Count - 1.
    /// </summary>
    public RenderTargetOperator.Op this[int index] {
        get {
            int size = _object.getOperatorACount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperatorA(index);
        }
        set {
            int size = _object.getOperatorACount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperatorA(index, value);
        }
    }
}

/// <summary>
/// Alpha-channel operand view; same contract as the red operand list.
/// </summary>
public class WrappedArrayContainer_OperandA : IList < float > {
    /// <summary>
    /// Bound to one owner; all calls go to the A operand accessors.
    /// </summary>
    private RenderTargetOperator _object;

    public WrappedArrayContainer_OperandA(RenderTargetOperator v) {
        _object = v;
    }

    /// <summary>
    /// The A operand count is taken once when enumeration starts.
    /// </summary>
    public IEnumerator<float> GetEnumerator() {
        int s = _object.getOperandACount();
        for (int i = 0; i < s; ++i)
            yield return _object.getOperandA(i);
    }
    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
    /// <summary>
    /// Example: with a count of 5, Add sets the count to 6 and writes item at slot 5.
    /// </summary>
    public void Add(float item) {
        int oldsize = _object.getOperandACount();
        _object.setOperandACount(oldsize + 1);
        if (_object.getOperandACount() == oldsize)
            throw new OutOfMemoryException();
        _object.setOperandA(oldsize, item);
    }
    /// <summary>
    /// Zeroing the count is the only change; no operand values are rewritten.
    /// </summary>
    public void Clear() {
        int oldsize = _object.getOperandACount();
        _object.setOperandACount(0);
        if (oldsize != 0 && _object.getOperandACount() == oldsize)
            throw new OutOfMemoryException();
    }
    public bool Contains(float item) {
        return IndexOf(item) != -1;
    }
    /// <summary>
    /// Makes no check of dst length; at least arrayIndex + Count slots are needed.
    /// </summary>
    public void CopyTo(float[] dst, int arrayIndex) {
        int j = 0;
        int size = _object.getOperandACount();
        for (int i = 0; i < size; ++i, ++j)
            dst[arrayIndex + j] = _object.getOperandA(i);
    }
    /// <summary>
    /// Exact matching means Remove(0.1f) finds only elements stored as that same float value.
    /// </summary>
    public bool Remove(float item) {
        int size = _object.getOperandACount();
        for (int i = 0; i < size; ++i) {
            if (item == _object.getOperandA(i)) {
                var tmp = item; // save for possible reallocation.
                // Each shifted slot costs one native read and one native write, and the last slot
                // costs a single write of 0.0f.
                for (int j = i; j < size; ++j)
                    _object.setOperandA(j, j == size - 1 ? 0.0f : _object.getOperandA(j + 1));
                // The shrink comes after the shift, so success drops the trailing 0.0f.
                _object.setOperandACount(size - 1);
                if (_object.getOperandACount() != size)
                    return true;
                // Walks down from size - 2 so each element is copied before it is overwritten.
                for (int j = size - 2; j >= i; --j) {
                    _object.setOperandA(j + 1, _object.getOperandA(j));
                }
                _object.setOperandA(i, tmp);
                throw new OutOfMemoryException();
            }
        }
        return false;
    }
    /// <summary>
    /// The live A operand count.
    /// </summary>
    public int Count {
        get { return _object.getOperandACount(); }
    }
    public bool IsReadOnly {
        get { return false; }
    }
    /// <summary>
    /// Exact float comparison, so NaN is never found.
    /// </summary>
    public int IndexOf(float item) {
        int size = _object.getOperandACount();
        for (int i = 0; i < size; ++i)
            if (item == _object.getOperandA(i))
                return i;
        return -1; // Invalid index.
    }
    /// <summary>
    /// Example: Insert(0, 1) on an empty list grows to 1 and, with no elements to move, writes 1 at
    /// slot 0.
    /// </summary>
    public void Insert(int index, float item) {
        int size = _object.getOperandACount();
        // On failed growth the method throws here, leaving the list unchanged.
        _object.setOperandACount(size + 1); // newly appended item is trash.
        if (_object.getOperandACount() == size)
            throw new OutOfMemoryException();
        for (int i = size - 1; i >= index; --i)
            _object.setOperandA(i + 1, _object.getOperandA(i));
        _object.setOperandA(index, item);
    }
    /// <summary>
    /// Removal is by position, so with duplicate floats the element at index goes.
    /// </summary>
    public void RemoveAt(int index) {
        // Rejects bad indices before any native change.
        int size = _object.getOperandACount();
        if (index < 0 || index >= size)
            throw new ArgumentOutOfRangeException();
        var removed = _object.getOperandA(index);
        for (int j = index; j < size; j++)
            _object.setOperandA(j, j == size - 1 ? 0.0f : _object.getOperandA(j + 1));
        // Shrinks only after the shift has moved every later element down.
        _object.setOperandACount(size - 1);
        if (_object.getOperandACount() == size) {
            for (int j = size - 2; j >= index; j--)
                _object.setOperandA(j + 1, _object.getOperandA(j));
            _object.setOperandA(index, removed);
            throw new OutOfMemoryException();
        }
    }
    /// <summary>
    /// The last of the indexers; both accessors check the index first.
    /// </summary>
    public float this[int index] {
        get {
            int size = _object.getOperandACount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            return _object.getOperandA(index);
        }
        set {
            int size = _object.getOperandACount();
            if (index < 0 || index >= size)
                throw new ArgumentOutOfRangeException();
            _object.setOperandA(index, value);
        }
    }
}

/// <summary>
/// Native-backed property; each get and set crosses into the engine.
/// </summary>
public extern Color ClearColor {
    // Extern accessors with no managed body; the value lives entirely in native state.
    get;
    set;
}

/// <summary>
/// Separate from the R lists; none of the views read or write it.
/// </summary>
public extern RenderTargetOperator.CompareFunc CompareFuncR {
    get;
    set;
}

/// <summary>
/// Takes any CompareFunc value, including casts outside 0 to 4, with no managed check.
/// </summary>
public extern RenderTargetOperator.CompareFunc CompareFuncG {
    get;
    set;
}

/// <summary>
/// Extern like the other channel properties, so each read returns native state rather than a
/// managed copy.
/// </summary>
public extern RenderTargetOperator.CompareFunc CompareFuncB {
    get;
    set;
}

/// <summary>
/// The last of the four per-channel compare properties.
/// </summary>
public extern RenderTargetOperator.CompareFunc CompareFuncA {
    get;
    set;
}

/// <summary>
/// A native bool with no managed logic; nothing in this class reads it.
/// </summary>
public extern bool ReserveForSerializing {
    get;
    set;
}

/// <summary>
/// Extern bool with no managed side effects; nothing in this class reads it.
/// </summary>
public extern bool DebugDraw {
    get;
    set;
}

/// <summary>
/// A native flag that no managed member here reads.
/// </summary>
public extern bool DebugAutoRequest {
    get;
    set;
}

/// <summary>
/// Returns a size in bytes as uint for the given compression mode, computed in native code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern uint calculateMaxSerializedBinSize(RenderTargetOperator.Compress compress);
/// <summary>
/// Returns a bool from native code; no member in this class calls it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern bool copyToStaging();
/// <summary>
/// Returns false when native deserialization does not succeed.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern bool deserialize(object bin);
/// <summary>
/// The obsolete element accessors do no index checking on the managed side; the wrapped lists check
/// against the current count first.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperandA() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandA instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern float getOperandA(int idx);
/// <summary>
/// The count getters and setters are not obsolete, because the wrapped lists are built on them.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperandACount();
/// <summary>
/// Obsolete only produces a compile warning; the call still works and goes straight to native code
/// with no managed index check.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperandB() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandB instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern float getOperandB(int idx);
/// <summary>
/// Used by every OperandB view method as the live length.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperandBCount();
/// <summary>
/// Index values are passed through unchanged; only the wrapped OperandG indexer checks them first.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperandG() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandG instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern float getOperandG(int idx);
/// <summary>
/// Each OperandG view member reads this at least once.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperandGCount();
/// <summary>
/// Still the element reader behind the R operand view, despite the Obsolete attribute.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperandR() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandR instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern float getOperandR(int idx);
/// <summary>
/// Read back by the R operand view after each count change to see whether the change took effect.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperandRCount();
/// <summary>
/// The A operator view calls this for every element it reads.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperatorA() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorA instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern RenderTargetOperator.Op getOperatorA(int idx);
/// <summary>
/// Returns the live length of the A operator array.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperatorACount();
/// <summary>
/// Deprecated but still used by the B operator view for reads.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperatorB() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorB instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern RenderTargetOperator.Op getOperatorB(int idx);
/// <summary>
/// Live length of the B operator array, read by every B operator view member.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperatorBCount();
/// <summary>
/// Called once per element during G operator enumeration.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperatorG() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorG instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern RenderTargetOperator.Op getOperatorG(int idx);
/// <summary>
/// The G operator views read this before every access.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperatorGCount();
/// <summary>
/// Reads one R operator; the wrapped indexer checks the index before calling it.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::getOperatorR() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorR instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern RenderTargetOperator.Op getOperatorR(int idx);
/// <summary>
/// Read back after each setOperatorRCount call to detect failed resizes.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern int getOperatorRCount();
/// <summary>
/// Returns nothing, so managed code gets no success signal from this call.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void requestClear();
/// <summary>
/// Void internal call with no managed state change; any effect is native.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void requestDraw();
/// <summary>
/// Returns a uint from native code for the given compression mode.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern uint serialize(object bin, RenderTargetOperator.Compress compress);
/// <summary>
/// Writing here changes what OperandA views return at once, because the views hold no copy.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperandA() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandA instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandA(int idx, float val);
/// <summary>
/// The count setter returns nothing, so callers detect a failed resize only by reading the count
/// back, as the wrapped lists do.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandACount(int i);
/// <summary>
/// Views call this only at indices inside the current count.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperandB() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandB instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandB(int idx, float val);
/// <summary>
/// Views call it with count + 1 to grow, count - 1 to shrink, or 0 to clear.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandBCount(int i);
/// <summary>
/// The G operand views always write after growing and before shrinking, so this is never called for
/// a slot outside the count.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperandG() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandG instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandG(int idx, float val);
/// <summary>
/// Called once per resize by the G operand views, which then read the count back.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandGCount(int i);
/// <summary>
/// Takes any float, NaN included, with no managed check.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperandR() is deprecated. use wrapped property via::render.RenderTargetOperator.OperandR instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandR(int idx, float val);
/// <summary>
/// A failed change shows up only as an unchanged value from getOperandRCount.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperandRCount(int i);
/// <summary>
/// Used by the A operator view for shifts, rollbacks and writes.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperatorA() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorA instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorA(int idx, RenderTargetOperator.Op val);
/// <summary>
/// The A operator views read the count back after this to detect failure.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorACount(int i);
/// <summary>
/// The B operator views call this only inside the current count.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperatorB() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorB instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorB(int idx, RenderTargetOperator.Op val);
/// <summary>
/// Grows, shrinks or clears the B operator array, depending on the argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorBCount(int i);
/// <summary>
/// Writes one G operator; a value of Op.None fills vacated slots.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperatorG() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorG instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorG(int idx, RenderTargetOperator.Op val);
/// <summary>
/// Resizes the G operator array; the result is checked by reading the count back.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorGCount(int i);
/// <summary>
/// The R operator view's only way to write elements.
/// </summary>
[Obsolete("method via::render::RenderTargetOperator::setOperatorR() is deprecated. use wrapped property via::render.RenderTargetOperator.OperatorR instead.")]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorR(int idx, RenderTargetOperator.Op val);
/// <summary>
/// The resize call behind every R operator view mutation except the element setter.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public extern void setOperatorRCount(int i);
}

}
