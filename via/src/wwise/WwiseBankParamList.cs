/*
 * Presents a WwiseBankParam array held on the native side as a standard IList, so callers can use
 * foreach, indexing, Add, Insert and Remove instead of the raw index accessors. The BankParam
 * property returns a new wrapper around this list on each access. That wrapper stores no elements
 * of its own and sends every read and write through the InternalCall methods at the bottom. Each
 * resize goes through setBankParamCount. If the count reads back unchanged afterwards, the wrapper
 * treats it as an allocation failure and throws OutOfMemoryException; the remove paths undo their
 * shifts before throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace via.wwise
{
[via.attribute.NativeType]
public class WwiseBankParamList
{
public WrappedArrayContainer_BankParam BankParam
{
get
{
return new WrappedArrayContainer_BankParam(this);
}
}
public class WrappedArrayContainer_BankParam : System.Collections.Generic.IList<via.wwise.WwiseBankParam>
{
public WrappedArrayContainer_BankParam(via.wwise.WwiseBankParamList v) {
_object = v;
}
public System.Collections.Generic.IEnumerator<via.wwise.WwiseBankParam> GetEnumerator() {
// The count is read once, when enumeration begins, and the loop then yields exactly that many
// elements by index.
long count = _object.getBankParamCount();
for (int i = 0; i < count; ++i) {
yield return _object.getBankParam((ulong)i);
}
yield break;
}
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
return GetEnumerator();
}
public void Add(via.wwise.WwiseBankParam item) {
// The list grows first and the new slot is written second. With 3 elements, the count is set to 4
// and the item lands at index 3.
int _prev_size; _object.setBankParamCount((uint)((_prev_size=((int)_object.getBankParamCount()))+1));
// If the count did not change, the native side did not grow, so the method throws before writing
// anything.
if ((int)_object.getBankParamCount() == _prev_size)
throw new System.OutOfMemoryException();
_object.setBankParam((ulong)_prev_size,item);
}
public void Clear() {
int _prev_size = (int)_object.getBankParamCount(); _object.setBankParamCount(0);
// Clearing an empty list leaves the count at 0 whether or not the call worked, so the nonzero
// previous-size test stops that case from being reported as a failure.
if (_prev_size != 0 && (int)_object.getBankParamCount() == _prev_size)
throw new System.OutOfMemoryException();
}
public bool Contains(via.wwise.WwiseBankParam item) {
return IndexOf(item) != -1;
}
public void CopyTo(via.wwise.WwiseBankParam[] dst, int arrayIndex) {
int i = 0;
int count = (int)_object.getBankParamCount();
while(i<count) {
// The destination must have room for arrayIndex plus Count elements; otherwise array indexing
// throws partway through the copy.
dst[arrayIndex+i] = (_object.getBankParam((ulong)i));
++i;
}
}
public bool Remove(via.wwise.WwiseBankParam item) {
int count = (int)_object.getBankParamCount();
for (int i=0; i<count; ++i) {
// Elements are matched with the == operator, and only the first match is removed.
if (item == _object.getBankParam((ulong)i)) {
var previous = item;
for (int j=i; j<count; ++j) {
// Every later element moves down one slot, and null is written into the last slot before the count
// shrinks.
_object.setBankParam((ulong)j,(j != (count-1)) ? (_object.getBankParam((ulong)(j+1))) : (null));
}
int _prev_size; _object.setBankParamCount((uint)((_prev_size=((int)_object.getBankParamCount()))-1));
// If the shrink did not take, this walks back from the end, moves the elements up again and
// restores the item at i, so the list is as it was when the exception is thrown.
if ((int)_object.getBankParamCount() == _prev_size) {
for (int j = count - 2; j >= i; --j) {
_object.setBankParam((ulong)(j+1), _object.getBankParam((ulong)j));
}
_object.setBankParam((ulong)i, previous);
throw new System.OutOfMemoryException();
}
return true;
}
}
return false;
}
public int Count {
get {
return (int)_object.getBankParamCount();
}
}
public bool IsReadOnly {
get {
return false;
}
}
public int IndexOf(via.wwise.WwiseBankParam item) {
int count = (int)_object.getBankParamCount();
for (int i=0; i<count; ++i) {
if (item == _object.getBankParam((ulong)i)) {
return i;
}
}
return -1;
}
public void Insert(int index, via.wwise.WwiseBankParam item) {
int _prev_size; _object.setBankParamCount((uint)((_prev_size=((int)_object.getBankParamCount()))+1));
if ((int)_object.getBankParamCount() == _prev_size)
throw new System.OutOfMemoryException();
int count = _prev_size;
for (int i = count - 1; i >= index; --i) {
_object.setBankParam((ulong)i+1, _object.getBankParam((ulong)i));
}
_object.setBankParam((ulong)index, item);
}
/// <summary>
/// The index is checked here. The element at that index is then taken out, and later elements
/// shift down one slot.
/// </summary>
public void RemoveAt(int index) {
int count = (int)_object.getBankParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
var previous = _object.getBankParam((ulong)index);
for (int j=index; j<count; ++j) {
_object.setBankParam((ulong)j,(j != (count-1)) ? (_object.getBankParam((ulong)(j+1))) : (null));
}
_object.setBankParamCount((uint)(count-1));
if ((int)_object.getBankParamCount() == count) {
for (int j = count - 2; j >= index; --j) {
_object.setBankParam((ulong)(j+1), _object.getBankParam((ulong)j));
}
_object.setBankParam((ulong)index, previous);
throw new System.OutOfMemoryException();
}
}
public via.wwise.WwiseBankParam this[int index] {
get {
int count = (int)_object.getBankParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
return _object.getBankParam((ulong)index);
}
set {
int count = (int)_object.getBankParamCount();
if (index < 0 || index >= count)
throw new System.ArgumentOutOfRangeException();
_object.setBankParam((ulong)index, value);
}
}
via.wwise.WwiseBankParamList _object;
}
[Obsolete("method via::wwise::WwiseBankParamList::getBankParam() is deprecated. use wrapped property via::wwise.WwiseBankParamList.BankParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.wwise.WwiseBankParam getBankParam(ulong index);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern uint getBankParamCount();
[Obsolete("method via::wwise::WwiseBankParamList::setBankParam() is deprecated. use wrapped property via::wwise.WwiseBankParamList.BankParam instead.")]
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setBankParam(ulong index,via.wwise.WwiseBankParam data);
[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setBankParamCount(uint count);
}
}
