/*
 * Gives the native WwiseGetGameParameterParam array an IList face, so code can use foreach, the
 * indexer, Insert, Remove and the rest. The GetGameParameterParam property returns a new wrapper
 * each time it is read. Each wrapper holds only a reference to this list and goes through the
 * internal-call accessors for every element and for the count. Methods that resize read the count
 * back after setting it, and an unchanged value becomes OutOfMemoryException. Removals restore the
 * shifted elements before throwing, so a failed remove leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace via.wwise
{
[via.attribute.NativeType]
public class WwiseGetGameParameterParamList
{
public WrappedArrayContainer_GetGameParameterParam GetGameParameterParam
{
get
{
return new WrappedArrayContainer_GetGameParameterParam(this);
}
}
public class WrappedArrayContainer_GetGameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseGetGameParameterParam>
{
public WrappedArrayContainer_GetGameParameterParam(via.wwise.WwiseGetGameParameterParamList v) {
_object = v;
}
public System.Collections.Generic.IEnumerator<via.wwise.WwiseGetGameParameterParam> GetEnumerator() {
// The count is read once when enumeration starts, so the loop yields that many elements by index.
long count = _object.getGetGameParameterParamCount();
for (int i = 0; i < count; ++i) {
yield return _object.getGetGameParameterParam((ulong)i);
}
yield break;
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator();
}
public void Add(via.wwise.WwiseGetGameParameterParam item) {
// The old size doubles as the new element's index. A list of 5 becomes 6, and the item is stored
// at index 5.
int _prev_size; _object.setGetGameParameterParamCount((uint)((_prev_size=((int)_object.getGetGameParameterParamCount()))+1));
if ((int)_object.getGetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
_object.setGetGameParameterParam((ulong)_prev_size,item);
}
public void Clear() {
int _prev_size = (int)_object.getGetGameParameterParamCount(); _object.setGetGameParameterParamCount(0);
// When the list was already empty, an unchanged count of 0 is the expected result, so only a
// nonempty list can fail here.
if (_prev_size != 0 && (int)_object.getGetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
}
public bool Contains(via.wwise.WwiseGetGameParameterParam item) {
return IndexOf(item) != -1;
}
public void CopyTo(via.wwise.WwiseGetGameParameterParam[] dst, int arrayIndex) {
int i = 0;
int count = (int)_object.getGetGameParameterParamCount();
while(i<count) {
// The copy runs from index 0 to Count-1 into consecutive cells of dst starting at arrayIndex, with
// no bounds check beyond the array's own indexing.
dst[arrayIndex+i] = (_object.getGetGameParameterParam((ulong)i));
++i;
}
}
public bool Remove(via.wwise.WwiseGetGameParameterParam item) {
int count = (int)_object.getGetGameParameterParamCount();
for (int i=0; i<count; ++i) {
// An element counts as found when == holds. The method removes that one element and returns true
// at once.
if (item == _object.getGetGameParameterParam((ulong)i)) {
var previous = item;
for (int j=i; j<count; ++j) {
// Each slot from i on takes the value of the next slot, and the last one is set to null, ahead of
// the shrink.
_object.setGetGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getGetGameParameterParam((ulong)(j+1))) : (null));
}
int _prev_size; _object.setGetGameParameterParamCount((uint)((_prev_size=((int)_object.getGetGameParameterParamCount()))-1));
// The unchanged count means the shrink failed. The backward copy and the final store at i put
// every element back in its old slot.
if ((int)_object.getGetGameParameterParamCount() == _prev_size) {
for (int j = count - 2; j >= i; --j) {
_object.setGetGameParameterParam((ulong)(j+1), _object.getGetGameParameterParam((ulong)j));
}
_object.setGetGameParameterParam((ulong)i, previous);
throw new System.OutOfMemoryException();
}
return true;
}
}
return false;
}
public int Count {
get {
return (int)_object.getGetGameParameterParamCount();
}
}
public bool IsReadOnly {
get {
return false;
}
}
public int IndexOf(via.wwise.WwiseGetGameParameterParam item) {
int count = (int)_object.getGetGameParameterParamCount();
for (int i=0; i<count; ++i) {
if (item == _object.getGetGameParameterParam((ulong)i)) {
return i;
}
}
return -1;
}
public void Insert(int index, via.wwise.WwiseGetGameParameterParam item) {
int _prev_size; _object.setGetGameParameterParamCount((uint)((_prev_size=((int)_object.getGetGameParameterParamCount()))+1));
if ((int)_object.getGetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
int count = _prev_size;
// The shift runs from the highest index down to index, so each element is moved before its old
// slot is overwritten. For 4 elements and index 2, slot 3 goes to 4, then slot 2 to 3.
for (int i = count - 1; i >= index; --i) {
_object.setGetGameParameterParam((ulong)i+1, _object.getGetGameParameterParam((ulong)i));
}
_object.setGetGameParameterParam((ulong)index, item);
}
/// <summary>
/// Validates the index, then removes the element at that position, shifting the later ones down.
/// </summary>
public void RemoveAt(int index) {
int count = (int)_object.getGetGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
var previous = _object.getGetGameParameterParam((ulong)index);
for (int j=index; j<count; ++j) {
// Later elements slide down one place. The vacated last slot is nulled before the count is reduced
// by one.
_object.setGetGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getGetGameParameterParam((ulong)(j+1))) : (null));
}
_object.setGetGameParameterParamCount((uint)(count-1));
// The count is compared with the value read before the removal. If it is equal, the elements are
// moved back up and the saved one is restored before the exception.
if ((int)_object.getGetGameParameterParamCount() == count) {
for (int j = count - 2; j >= index; --j) {
_object.setGetGameParameterParam((ulong)(j+1), _object.getGetGameParameterParam((ulong)j));
}
_object.setGetGameParameterParam((ulong)index, previous);
throw new System.OutOfMemoryException();
}
}
public via.wwise.WwiseGetGameParameterParam this[int index] {
get {
int count = (int)_object.getGetGameParameterParamCount();
// The index is checked against the current native count, so reads and writes past the end throw
// ArgumentOutOfRangeException instead of reaching the native accessor.
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
return _object.getGetGameParameterParam((ulong)index);
}
set {
int count = (int)_object.getGetGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
_object.setGetGameParameterParam((ulong)index, value);
}
}
/// <summary>
/// The backing list. Every wrapper member reads and writes through it, and the wrapper holds no
/// elements of its own.
/// </summary>
via.wwise.WwiseGetGameParameterParamList _object;
}
[Obsolete("method via::wwise::WwiseGetGameParameterParamList::getGetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGetGameParameterParamList.GetGameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.wwise.WwiseGetGameParameterParam getGetGameParameterParam(ulong index);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern uint getGetGameParameterParamCount();
[Obsolete("method via::wwise::WwiseGetGameParameterParamList::setGetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGetGameParameterParamList.GetGameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setGetGameParameterParam(ulong index,via.wwise.WwiseGetGameParameterParam data);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setGetGameParameterParamCount(uint count);
}
}
