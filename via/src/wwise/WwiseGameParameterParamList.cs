/*
 * Adapts the native WwiseGameParameterParam array to IList so it can be enumerated, indexed and
 * edited with the usual collection calls. Each read of GameParameterParam creates a wrapper that
 * holds only a reference to this list. All element and count access is delegated to the
 * runtime-implemented get and set methods. Growing, clearing and shrinking each end by reading the
 * count back. If it did not change, the wrapper throws OutOfMemoryException, and removals first
 * move elements back to their earlier positions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace via.wwise
{
[via.attribute.NativeType]
public class WwiseGameParameterParamList
{
public WrappedArrayContainer_GameParameterParam GameParameterParam
{
get
{
return new WrappedArrayContainer_GameParameterParam(this);
}
}
public class WrappedArrayContainer_GameParameterParam : System.Collections.Generic.IList<via.wwise.WwiseGameParameterParam>
{
public WrappedArrayContainer_GameParameterParam(via.wwise.WwiseGameParameterParamList v) {
_object = v;
}
public System.Collections.Generic.IEnumerator<via.wwise.WwiseGameParameterParam> GetEnumerator() {
// The count is fetched only on the first step of enumeration, and the loop runs to that bound.
long count = _object.getGameParameterParamCount();
for (int i = 0; i < count; ++i) {
yield return _object.getGameParameterParam((ulong)i);
}
yield break;
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator();
}
public void Add(via.wwise.WwiseGameParameterParam item) {
// The size is increased before the store because the slot at the old count does not exist until
// the array has grown.
int _prev_size; _object.setGameParameterParamCount((uint)((_prev_size=((int)_object.getGameParameterParamCount()))+1));
if ((int)_object.getGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
_object.setGameParameterParam((ulong)_prev_size,item);
}
public void Clear() {
int _prev_size = (int)_object.getGameParameterParamCount(); _object.setGameParameterParamCount(0);
// An empty list is exempt from the failure test, since its count is 0 both before and after the
// call.
if (_prev_size != 0 && (int)_object.getGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
}
public bool Contains(via.wwise.WwiseGameParameterParam item) {
return IndexOf(item) != -1;
}
public void CopyTo(via.wwise.WwiseGameParameterParam[] dst, int arrayIndex) {
int i = 0;
int count = (int)_object.getGameParameterParamCount();
while(i<count) {
// Elements go to dst[arrayIndex] onward in list order. A null or too-short array makes the
// indexing throw partway through the copy.
dst[arrayIndex+i] = (_object.getGameParameterParam((ulong)i));
++i;
}
}
public bool Remove(via.wwise.WwiseGameParameterParam item) {
int count = (int)_object.getGameParameterParamCount();
for (int i=0; i<count; ++i) {
// Matching uses == and returns after the first match, so any later equal entries stay in the list.
if (item == _object.getGameParameterParam((ulong)i)) {
var previous = item;
for (int j=i; j<count; ++j) {
// The loop copies slot j+1 into j for each later slot, and the last position receives null.
_object.setGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getGameParameterParam((ulong)(j+1))) : (null));
}
int _prev_size; _object.setGameParameterParamCount((uint)((_prev_size=((int)_object.getGameParameterParamCount()))-1));
// Failure to shrink is undone by copying slots back upward from the end and restoring the item at
// i before throwing.
if ((int)_object.getGameParameterParamCount() == _prev_size) {
for (int j = count - 2; j >= i; --j) {
_object.setGameParameterParam((ulong)(j+1), _object.getGameParameterParam((ulong)j));
}
_object.setGameParameterParam((ulong)i, previous);
throw new System.OutOfMemoryException();
}
return true;
}
}
return false;
}
public int Count {
get {
return (int)_object.getGameParameterParamCount();
}
}
public bool IsReadOnly {
get {
return false;
}
}
public int IndexOf(via.wwise.WwiseGameParameterParam item) {
int count = (int)_object.getGameParameterParamCount();
for (int i=0; i<count; ++i) {
if (item == _object.getGameParameterParam((ulong)i)) {
return i;
}
}
return -1;
}
public void Insert(int index, via.wwise.WwiseGameParameterParam item) {
int _prev_size; _object.setGameParameterParamCount((uint)((_prev_size=((int)_object.getGameParameterParamCount()))+1));
if ((int)_object.getGameParameterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
int count = _prev_size;
// Elements at and after index move up one slot, starting from the end so nothing is overwritten.
// Inserting at 0 into a list of 2 moves slot 1 to 2, then slot 0 to 1.
for (int i = count - 1; i >= index; --i) {
_object.setGameParameterParam((ulong)i+1, _object.getGameParameterParam((ulong)i));
}
_object.setGameParameterParam((ulong)index, item);
}
/// <summary>
/// Range-checked, then removes the element at index itself; the rest shift left.
/// </summary>
public void RemoveAt(int index) {
int count = (int)_object.getGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
// The element is saved before the shift overwrites its slot, and the rollback uses it if the
// shrink fails.
var previous = _object.getGameParameterParam((ulong)index);
for (int j=index; j<count; ++j) {
_object.setGameParameterParam((ulong)j,(j != (count-1)) ? (_object.getGameParameterParam((ulong)(j+1))) : (null));
}
_object.setGameParameterParamCount((uint)(count-1));
if ((int)_object.getGameParameterParamCount() == count) {
for (int j = count - 2; j >= index; --j) {
_object.setGameParameterParam((ulong)(j+1), _object.getGameParameterParam((ulong)j));
}
_object.setGameParameterParam((ulong)index, previous);
throw new System.OutOfMemoryException();
}
}
public via.wwise.WwiseGameParameterParam this[int index] {
get {
int count = (int)_object.getGameParameterParamCount();
// Both accessors check the index against the live count on each call and throw
// ArgumentOutOfRangeException outside 0 to Count-1.
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
return _object.getGameParameterParam((ulong)index);
}
set {
int count = (int)_object.getGameParameterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
_object.setGameParameterParam((ulong)index, value);
}
}
/// <summary>
/// The list every member reads and writes; the wrapper stores no copy of its elements.
/// </summary>
via.wwise.WwiseGameParameterParamList _object;
}
[Obsolete("method via::wwise::WwiseGameParameterParamList::getGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterParamList.GameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.wwise.WwiseGameParameterParam getGameParameterParam(ulong index);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern uint getGameParameterParamCount();
[Obsolete("method via::wwise::WwiseGameParameterParamList::setGameParameterParam() is deprecated. use wrapped property via::wwise.WwiseGameParameterParamList.GameParameterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setGameParameterParam(ulong index,via.wwise.WwiseGameParameterParam data);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setGameParameterParamCount(uint count);
}
}
