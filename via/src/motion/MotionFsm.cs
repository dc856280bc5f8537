/*
 * Exposes a runtime-side motion state machine through InternalCall externs. The getMotionInfo
 * overloads take a layer plus a state id, name or full name, or a bank and motion id, along with a
 * caller-supplied MotionInfo dest, and return Boolean. The setCurrentState overloads take a state
 * name or SetStateInfo with frame and interpolation settings. Layers form an indexed native array
 * handled by getLayer, setLayer, getLayerCount and setLayerCount. The nested
 * WrappedArrayContainer_Layer builds a mutable IList on those four calls and detects a failed
 * resize by re-reading the count, then throwing OutOfMemoryException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.motion
{
	
	[via.attribute.NativeType]
	public class MotionFsm : via.fsm.Fsm
	{
		public const Int32 UndefBankType = -1;
		[System.ObsoleteAttribute("method via::motion::MotionFsm::getLayer() is deprecated. use wrapped property via::motion.MotionFsm.Layer instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern MotionFsmLayer getLayer(UInt32 idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern UInt32 getLayerCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean getMotionInfo(UInt32 layer_no, UInt32 state_id, via.motion.MotionInfo dest);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean getMotionInfo(UInt32 layer_no, String state_name, via.motion.MotionInfo dest);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean getMotionInfoByFullName(UInt32 layer_no, String state_fullname, via.motion.MotionInfo dest);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean getMotionInfoByID(UInt32 bank_id, UInt32 motion_id, via.motion.MotionInfo dest);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean getMotionInfoByID(UInt32 bank_id, Int32 bank_type, UInt32 motion_id, via.motion.MotionInfo dest);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentState(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentState(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve, Boolean is_immediate);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentState(via.fsm.SetStateInfo info_ptr, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(String name_ptr, UInt32 layer_no, Single start_frame);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve, Boolean is_immediate);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(via.fsm.SetStateInfo info_ptr, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		/// <summary>
		/// The Layer wrapper's Add, Insert, Remove and indexer setter write slots through this
		/// method, each using an index below the count it has just read or grown.
		/// </summary>
		[System.ObsoleteAttribute("method via::motion::MotionFsm::setLayer() is deprecated. use wrapped property via::motion.MotionFsm.Layer instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setLayer(UInt32 idx, MotionFsmLayer ptr);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setLayerCount(UInt32 count);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean setMotionToLayer(via.motion.TreeLayer laye_ptr, via.fsm.SetStateInfo info_ptr, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean setMotionToLayerByFullName(via.motion.TreeLayer layer_ptr, via.fsm.SetStateInfo info_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
			/// <summary>
			/// Holds only the owning MotionFsm and reads the live layer count on every call.
			/// IsReadOnly is false because Add, Insert, Remove, RemoveAt and Clear resize the
			/// native array through setLayerCount.
			/// </summary>
			public class WrappedArrayContainer_Layer : System.Collections.Generic.IList<via.motion.MotionFsmLayer>
			{
			    private via.motion.MotionFsm _object;
			    public WrappedArrayContainer_Layer(via.motion.MotionFsm v) { _object = v; }
			    /// <summary>
			    /// The count is read once at the start, so resizing during the loop does not change
			    /// how many indices are requested.
			    /// </summary>
			    public IEnumerator<via.motion.MotionFsmLayer> GetEnumerator() { int len = (int)_object.getLayerCount(); for (int i = 0; i < len; ++i) yield return _object.getLayer((uint)i); }
			    IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			    
			    /// <summary>
			    /// Grows the count by one, then re-reads it. An unchanged count is treated as a
			    /// failed resize and throws OutOfMemoryException before any slot is written. With
			    /// two layers, the count becomes 3 and item goes into slot 2.
			    /// </summary>
			    public void Add(via.motion.MotionFsmLayer item) { int count = (int)_object.getLayerCount(); _object.setLayerCount((uint)(count + 1)); if (_object.getLayerCount() == count) throw new System.OutOfMemoryException(); _object.setLayer((uint)count, item); }
			    /// <summary>
			    /// An already empty list cannot throw here, because the failure test needs a
			    /// nonzero old count that survived setLayerCount(0).
			    /// </summary>
			    public void Clear() { int count = (int)_object.getLayerCount(); _object.setLayerCount(0); if (count != 0 && _object.getLayerCount() == count) throw new System.OutOfMemoryException(); }
			    public bool Contains(via.motion.MotionFsmLayer item) { return IndexOf(item) != -1; }
			    public void CopyTo(via.motion.MotionFsmLayer[] dst, int arrayIndex) { int start = 0; int end = (int)_object.getLayerCount(); for (int i = start; i < end; ++i) dst[arrayIndex + start++] = _object.getLayer((uint)i); }
			    /// <summary>
			    /// Finds the first slot holding item by reference, shifts later slots down one,
			    /// nulls the last slot and shrinks the count. If the count did not shrink, it
			    /// shifts the slots back up, puts item back and throws. With [A,B,C], Remove(B)
			    /// writes slot1=C and slot2=null, then sets count 2, giving [A,C]; on failure,
			    /// slot2=C and slot1=B restore [A,B,C]. An absent item returns false with no
			    /// writes.
			    /// </summary>
			    public bool Remove(via.motion.MotionFsmLayer item) { int count = (int)_object.getLayerCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getLayer((uint)i)) { via.motion.MotionFsmLayer removed = item;for (int j = i; j < count; ++j) _object.setLayer((uint)j, (j == count - 1) ? null : _object.getLayer((uint)(j + 1)));_object.setLayerCount((uint)(count - 1)); if (_object.getLayerCount() == count) { for (int j = count - 2; j >= i; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)i, removed); throw new System.OutOfMemoryException(); } return true; } } return false; }
			    public int Count { get { return (int)_object.getLayerCount(); } }
			    public bool IsReadOnly { get { return false; } }
			    /// <summary>
			    /// Object casts force a reference comparison, skipping any == overload on
			    /// MotionFsmLayer. The first match wins, and -1 means none.
			    /// </summary>
			    public int IndexOf(via.motion.MotionFsmLayer item) { int count = (int)_object.getLayerCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getLayer((uint)i)) { return i; } } return -1; }
			    /// <summary>
			    /// Grows the count first, then copies slots from the top down so none is
			    /// overwritten before it moves, and finally stores item. With [A,B], Insert(0,X)
			    /// sets count 3 and writes slot2=B, slot1=A, slot0=X, giving [X,A,B].
			    /// </summary>
			    public void Insert(int index, via.motion.MotionFsmLayer item) { int count = (int)_object.getLayerCount(); _object.setLayerCount((uint)(count + 1)); if (_object.getLayerCount() == count) throw new System.OutOfMemoryException(); for (int j = count - 1; j >= index; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)index, item); }
			    /// <summary>
			    /// Checks the range, then removes the layer at index; later slots move down, as in
			    /// Remove.
			    /// </summary>
			    public void RemoveAt(int index) { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); via.motion.MotionFsmLayer removed = _object.getLayer((uint)index); for (int j = index; j < count; ++j) _object.setLayer((uint)j, (j == count - 1) ? null : _object.getLayer((uint)(j + 1)));_object.setLayerCount((uint)(count - 1)); if (_object.getLayerCount() == count) { for (int j = count - 2; j >= index; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)index, removed); throw new System.OutOfMemoryException(); } }
			    /// <summary>
			    /// Both accessors check index against the live count before the uint cast; the
			    /// setter replaces one slot and never resizes.
			    /// </summary>
			    public via.motion.MotionFsmLayer this[int index] { get { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); return _object.getLayer((uint)index); } set { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); _object.setLayer((uint)index, value); } }
			}
			
			public WrappedArrayContainer_Layer Layer { get { return new WrappedArrayContainer_Layer(this); } }
	}

}
