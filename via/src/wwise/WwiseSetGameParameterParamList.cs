/*
 * Lets the native WwiseSetGameParameterParam array be handled through IList, with enumeration,
 * indexing, insertion and removal. SetGameParameterParam yields a new wrapper on every access. The
 * wrapper forwards each operation to the runtime-implemented count and element methods and keeps
 * no elements itself. A change of size is followed by reading the count again, and a count that
 * stayed the same causes OutOfMemoryException. Remove and RemoveAt copy the elements back before
 * throwing, so the list keeps its old contents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace via.wwise
{
[via.attribute.NativeType]
public class WwiseSetGameParameterParamList
{
public WrappedArrayContainer_SetGameParameterParam SetGameParameterParam
{
get
{
return new WrappedArrayContainer_SetGameParameterParam(this);
}
}
public class WrappedArrayContainer_SetGameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseSetGameParameterParam>
{
public WrappedArrayContainer_SetGameParameterParam(via.wwise.WwiseSetGameParameterParamList v) {
_object = v;
}
public System.Collections.Generic.IEnumerator<via.wwise.WwiseSetGameParameterParam> GetEnumerator() {
// Iteration is bounded by the count read when it starts.
long count = _object.getSetGameParameterParamCount();
for (int i = 0; i < count; ++i) {
yield return _object.getSetGameParameterParam((ulong)i);
}
yield break;
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator();
}
public void Add(via.wwise.WwiseSetGameParameterParam item) {
// The count goes up first so that index _prev_size exists. With 2 elements the count becomes 3 and
// the item is placed at index 2.
int _prev_size; _object.setSetGameParameterParamCount((uint)((_prev_size=((int)_object.getSetGameParameterParamCount()))+1));
if ((int)_object.getSetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
_object.setSetGameParameterParam((ulong)_prev_size,item);
}
public void Clear() {
int _prev_size = (int)_object.getSetGameParameterParamCount(); _object.setSetGameParameterParamCount(0);
// Setting 0 on an already empty list cannot be told apart from a failure by the count alone, so
// that case is skipped.
if (_prev_size != 0 && (int)_object.getSetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
}
public bool Contains(via.wwise.WwiseSetGameParameterParam item) {
// IndexOf returns -1 when nothing matches, so any other result means the item is present.
return IndexOf(item) != -1;
}
public void CopyTo(via.wwise.WwiseSetGameParameterParam[] dst, int arrayIndex) {
int i = 0;
int count = (int)_object.getSetGameParameterParamCount();
while(i<count) {
// The copy needs dst to have space from arrayIndex through arrayIndex plus Count minus 1.
dst[arrayIndex+i] = (_object.getSetGameParameterParam((ulong)i));
++i;
}
}
public bool Remove(via.wwise.WwiseSetGameParameterParam item) {
int count = (int)_object.getSetGameParameterParamCount();
for (int i=0; i<count; ++i) {
// Equality is tested with ==, and the first matching slot determines which element is removed.
if (item == _object.getSetGameParameterParam((ulong)i)) {
var previous = item;
for (int j=i; j<count; ++j) {
// Elements after i move one place lower, and null goes into the final slot just before the shrink.
_object.setSetGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getSetGameParameterParam((ulong)(j+1))) : (null));
}
int _prev_size; _object.setSetGameParameterParamCount((uint)((_prev_size=((int)_object.getSetGameParameterParamCount()))-1));
// If the shrink failed, the shifted elements are copied back up from the end and the item is
// reinstated at i, then the exception is thrown.
if ((int)_object.getSetGameParameterParamCount() == _prev_size) {
for (int j = count - 2; j >= i; --j) {
_object.setSetGameParameterParam((ulong)(j+1), _object.getSetGameParameterParam((ulong)j));
}
_object.setSetGameParameterParam((ulong)i, previous);
throw new System.OutOfMemoryException();
}
return true;
}
}
return false;
}
public int Count {
get {
return (int)_object.getSetGameParameterParamCount();
}
}
public bool IsReadOnly {
get {
return false;
}
}
public int IndexOf(via.wwise.WwiseSetGameParameterParam item) {
int count = (int)_object.getSetGameParameterParamCount();
for (int i=0; i<count; ++i) {
if (item == _object.getSetGameParameterParam((ulong)i)) {
return i;
}
}
return -1;
}
public void Insert(int index, via.wwise.WwiseSetGameParameterParam item) {
// If the count did not grow, the method stops before moving any element.
int _prev_size; _object.setSetGameParameterParamCount((uint)((_prev_size=((int)_object.getSetGameParameterParamCount()))+1));
if ((int)_object.getSetGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
int count = _prev_size;
// The backward loop makes room at index. With 3 elements and index 0, slots 2, 1 and 0 move to 3,
// 2 and 1 in that order, and the item is written at 0.
for (int i = count - 1; i >= index; --i) {
_object.setSetGameParameterParam((ulong)i+1, _object.getSetGameParameterParam((ulong)i));
}
_object.setSetGameParameterParam((ulong)index, item);
}
/// <summary>
/// Rejects indexes outside the current range, then removes the element at that index; the elements
/// after it move down one slot.
/// </summary>
public void RemoveAt(int index) {
int count = (int)_object.getSetGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
var previous = _object.getSetGameParameterParam((ulong)index);
for (int j=index; j<count; ++j) {
// Each slot from index on receives its successor, and the last slot is set to null before the
// count drops by one.
_object.setSetGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getSetGameParameterParam((ulong)(j+1))) : (null));
}
_object.setSetGameParameterParamCount((uint)(count-1));
// A count still equal to the old value means the shrink failed. The loop and the store at index
// restore the original order before throwing.
if ((int)_object.getSetGameParameterParamCount() == count) {
for (int j = count - 2; j >= index; --j) {
_object.setSetGameParameterParam((ulong)(j+1), _object.getSetGameParameterParam((ulong)j));
}
_object.setSetGameParameterParam((ulong)index, previous);
throw new System.OutOfMemoryException();
}
}
public via.wwise.WwiseSetGameParameterParam this[int index] {
get {
int count = (int)_object.getSetGameParameterParamCount();
// Reads and writes both validate against the count at the time of the call, so the valid range
// follows Add and Remove.
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
return _object.getSetGameParameterParam((ulong)index);
}
set {
int count = (int)_object.getSetGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
_object.setSetGameParameterParam((ulong)index, value);
}
}
via.wwise.WwiseSetGameParameterParamList _object;
}
[Obsolete("method via::wwise::WwiseSetGameParameterParamList::getSetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterParamList.SetGameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.wwise.WwiseSetGameParameterParam getSetGameParameterParam(ulong index);
/// <summary>
/// The count comes back as uint. The wrapper casts it to int in most members, and the enumerator
/// stores it as long.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public extern uint getSetGameParameterParamCount();
[Obsolete("method via::wwise::WwiseSetGameParameterParamList::setSetGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseSetGameParameterParamList.SetGameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setSetGameParameterParam(ulong index,via.wwise.WwiseSetGameParameterParam data);
/// <summary>
/// The wrapper reads the count back after each call to this method and treats an unchanged value as
/// a failure.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setSetGameParameterParamCount(uint count);
}
}
