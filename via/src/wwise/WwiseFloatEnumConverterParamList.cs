/*
 * Wraps the native array of WwiseFloatEnumConverterParam in an IList implementation so it can be
 * used like an ordinary .NET list. The FloatEnumConverterParam property builds a new wrapper bound
 * to this list on every access. The wrapper keeps no elements itself: each member reads the live
 * count and calls the indexed get and set methods implemented by the runtime. Operations that
 * change the size call setFloatEnumConverterParamCount and then read the count back. A value that
 * did not move is taken as a failed allocation and raised as OutOfMemoryException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace via.wwise
{
[via.attribute.NativeType]
public class WwiseFloatEnumConverterParamList
{
public WrappedArrayContainer_FloatEnumConverterParam FloatEnumConverterParam
{
get
{
return new WrappedArrayContainer_FloatEnumConverterParam(this);
}
}
public class WrappedArrayContainer_FloatEnumConverterParam : System.Collections.Generic.IList<via.wwise.WwiseFloatEnumConverterParam>
{
public WrappedArrayContainer_FloatEnumConverterParam(via.wwise.WwiseFloatEnumConverterParamList v) {
_object = v;
}
public System.Collections.Generic.IEnumerator<via.wwise.WwiseFloatEnumConverterParam> GetEnumerator() {
// The count is captured when iteration starts, not rechecked on each step.
long count = _object.getFloatEnumConverterParamCount();
for (int i = 0; i < count; ++i) {
yield return _object.getFloatEnumConverterParam((ulong)i);
}
yield break;
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator();
}
public void Add(via.wwise.WwiseFloatEnumConverterParam item) {
// The count is raised by one, and the old count becomes the index of the new element; 0 elements
// becomes 1, with the item at index 0.
int _prev_size; _object.setFloatEnumConverterParamCount((uint)((_prev_size=((int)_object.getFloatEnumConverterParamCount()))+1));
if ((int)_object.getFloatEnumConverterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
_object.setFloatEnumConverterParam((ulong)_prev_size,item);
}
public void Clear() {
int _prev_size = (int)_object.getFloatEnumConverterParamCount(); _object.setFloatEnumConverterParamCount(0);
// The previous-size check matters when the list was already empty, because setting the count to 0
// then leaves it unchanged even though nothing failed.
if (_prev_size != 0 && (int)_object.getFloatEnumConverterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
}
public bool Contains(via.wwise.WwiseFloatEnumConverterParam item) {
// IndexOf returns -1 when no element matches, which is the value this test keys on.
return IndexOf(item) != -1;
}
public void CopyTo(via.wwise.WwiseFloatEnumConverterParam[] dst, int arrayIndex) {
int i = 0;
int count = (int)_object.getFloatEnumConverterParamCount();
while(i<count) {
dst[arrayIndex+i] = (_object.getFloatEnumConverterParam((ulong)i));
++i;
}
}
public bool Remove(via.wwise.WwiseFloatEnumConverterParam item) {
int count = (int)_object.getFloatEnumConverterParamCount();
// The scan compares with == and stops at the first hit, so of several equal entries only the
// earliest is removed.
for (int i=0; i<count; ++i) {
if (item == _object.getFloatEnumConverterParam((ulong)i)) {
var previous = item;
for (int j=i; j<count; ++j) {
// Closes the gap by copying each following element one slot lower. The final slot is cleared to
// null before the count drops.
_object.setFloatEnumConverterParam((ulong)j,(j != (count-1)) ? (_object.getFloatEnumConverterParam((ulong)(j+1))) : (null));
}
int _prev_size; _object.setFloatEnumConverterParamCount((uint)((_prev_size=((int)_object.getFloatEnumConverterParamCount()))-1));
// When the count refuses to drop, the elements are copied back up from the end and the item is put
// back at i, then OutOfMemoryException is raised with the list unchanged.
if ((int)_object.getFloatEnumConverterParamCount() == _prev_size) {
for (int j = count - 2; j >= i; --j) {
_object.setFloatEnumConverterParam((ulong)(j+1), _object.getFloatEnumConverterParam((ulong)j));
}
_object.setFloatEnumConverterParam((ulong)i, previous);
throw new System.OutOfMemoryException();
}
return true;
}
}
return false;
}
public int Count {
get {
return (int)_object.getFloatEnumConverterParamCount();
}
}
public bool IsReadOnly {
get {
return false;
}
}
public int IndexOf(via.wwise.WwiseFloatEnumConverterParam item) {
int count = (int)_object.getFloatEnumConverterParamCount();
for (int i=0; i<count; ++i) {
if (item == _object.getFloatEnumConverterParam((ulong)i)) {
return i;
}
}
return -1;
}
public void Insert(int index, via.wwise.WwiseFloatEnumConverterParam item) {
int _prev_size; _object.setFloatEnumConverterParamCount((uint)((_prev_size=((int)_object.getFloatEnumConverterParamCount()))+1));
if ((int)_object.getFloatEnumConverterParamCount() == _prev_size)
throw new System.OutOfMemoryException();
int count = _prev_size;
// This opens a gap by copying from the end backward. With 3 elements and index 1, slot 2 moves to
// 3, slot 1 moves to 2, and the item is written at 1. When index equals the old count, no element
// moves and the item is appended.
for (int i = count - 1; i >= index; --i) {
_object.setFloatEnumConverterParam((ulong)i+1, _object.getFloatEnumConverterParam((ulong)i));
}
_object.setFloatEnumConverterParam((ulong)index, item);
}
/// <summary>
/// Rejects indexes outside 0 through Count-1, then removes the element at index and closes the gap.
/// </summary>
public void RemoveAt(int index) {
int count = (int)_object.getFloatEnumConverterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
// The removed element is kept so that the rollback below can put it back if the shrink fails.
var previous = _object.getFloatEnumConverterParam((ulong)index);
for (int j=index; j<count; ++j) {
_object.setFloatEnumConverterParam((ulong)j,(j != (count-1)) ? (_object.getFloatEnumConverterParam((ulong)(j+1))) : (null));
}
_object.setFloatEnumConverterParamCount((uint)(count-1));
if ((int)_object.getFloatEnumConverterParamCount() == count) {
for (int j = count - 2; j >= index; --j) {
_object.setFloatEnumConverterParam((ulong)(j+1), _object.getFloatEnumConverterParam((ulong)j));
}
_object.setFloatEnumConverterParam((ulong)index, previous);
throw new System.OutOfMemoryException();
}
}
public via.wwise.WwiseFloatEnumConverterParam this[int index] {
get {
int count = (int)_object.getFloatEnumConverterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
return _object.getFloatEnumConverterParam((ulong)index);
}
set {
int count = (int)_object.getFloatEnumConverterParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
_object.setFloatEnumConverterParam((ulong)index, value);
}
}
via.wwise.WwiseFloatEnumConverterParamList _object;
}
[Obsolete("method via::wwise::WwiseFloatEnumConverterParamList::getFloatEnumConverterParam() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterParamList.FloatEnumConverterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.wwise.WwiseFloatEnumConverterParam getFloatEnumConverterParam(ulong index);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern uint getFloatEnumConverterParamCount();
[Obsolete("method via::wwise::WwiseFloatEnumConverterParamList::setFloatEnumConverterParam() is deprecated. use wrapped property via::wwise.WwiseFloatEnumConverterParamList.FloatEnumConverterParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setFloatEnumConverterParam(ulong index,via.wwise.WwiseFloatEnumConverterParam data);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setFloatEnumConverterParamCount(uint count);
}
}
