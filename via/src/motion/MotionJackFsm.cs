/*
 * Exposes a runtime-side motion state machine through InternalCall externs. It offers
 * getMotionInfo and setCurrentState overloads like those on MotionFsm, plus motion bank lookups, a
 * virtual setEnabled and target properties. Three native arrays are reached by index, each with
 * its own count method: layers, motion banks and active motion banks. Nested wrappers turn them
 * into IList views, rebuilt on each property read. The Layer wrapper is mutable and checks each
 * resize by re-reading the count. The MotionBank and ActiveMotionBank wrappers are read-only and
 * throw NotSupportedException on every change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.motion
{
	
	[via.attribute.NativeType]
	public class MotionJackFsm : via.fsm.Fsm
	{
		/// <summary>
		/// Declared Int32, like bank_type in the four-argument getMotionInfoByID overload, so it
		/// passes there directly. findMotionBank and TargetBankType use UInt32, and a constant -1
		/// converts to those only through an unchecked cast.
		/// </summary>
		public const Int32 UndefBankType = -1;
		/// <summary>
		/// The two overloads differ only in whether bankType is passed; with bankId alone, any bank
		/// type choice is made inside the InternalCall implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.motion.MotionBank findMotionBank(UInt32 bankId, UInt32 bankType);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern via.motion.MotionBank findMotionBank(UInt32 bankId);
		/// <summary>
		/// The ActiveMotionBank wrapper reads elements through this method with indices already
		/// checked against getActiveMotionBankCount, a count kept apart from getMotionBankCount.
		/// </summary>
		[System.ObsoleteAttribute("method via::motion::MotionJackFsm::getActiveMotionBank() is deprecated. use wrapped property via::motion.MotionJackFsm.ActiveMotionBank instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern MotionBank getActiveMotionBank(UInt32 no);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern UInt32 getActiveMotionBankCount();
		[System.ObsoleteAttribute("method via::motion::MotionJackFsm::getLayer() is deprecated. use wrapped property via::motion.MotionJackFsm.Layer instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern MotionJackFsmLayer getLayer(UInt32 idx);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern UInt32 getLayerCount();
		[System.ObsoleteAttribute("method via::motion::MotionJackFsm::getMotionBank() is deprecated. use wrapped property via::motion.MotionJackFsm.MotionBank instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern MotionBank getMotionBank(UInt32 no);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern UInt32 getMotionBankCount();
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
public extern void setCurrentStateFullName(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(String name_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve, Boolean is_immediate);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setCurrentStateFullName(via.fsm.SetStateInfo info_ptr, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		/// <summary>
		/// This is the only virtual member declared in the class, so a derived class can override
		/// it; as an InternalCall extern, the base behaviour runs in the runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void setEnabled(Boolean flg);
		[System.ObsoleteAttribute("method via::motion::MotionJackFsm::setLayer() is deprecated. use wrapped property via::motion.MotionJackFsm.Layer instead.")]
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setLayer(UInt32 idx, MotionJackFsmLayer ptr);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern void setLayerCount(UInt32 count);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean setMotionToLayer(via.motion.TreeLayer laye_ptr, via.fsm.SetStateInfo info_ptr, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		[MethodImpl(MethodImplOptions.InternalCall)]
public extern Boolean setMotionToLayerByFullName(via.motion.TreeLayer layer_ptr, via.fsm.SetStateInfo info_ptr, UInt32 layer_no, Single start_frame, Single interpolation_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
		/// <summary>
		/// Read and written directly in the runtime. TargetGameObjectRef below is a separate
		/// property of a different type, and no managed code in this class ties the two together.
		/// </summary>
		public extern GameObject TargetGameObject
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern GameObjectRef TargetGameObjectRef
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
		public extern UInt32 TargetBankType
{
[MethodImpl(MethodImplOptions.InternalCall)]
get;
[MethodImpl(MethodImplOptions.InternalCall)]
set;
}
			/// <summary>
			/// Mutable IList over this class's native layer array, built the same way as the
			/// MotionFsm layer wrapper. It holds only the owning MotionJackFsm, reads the live
			/// count on each call and reports IsReadOnly as false.
			/// </summary>
			public class WrappedArrayContainer_Layer : System.Collections.Generic.IList<via.motion.MotionJackFsmLayer>
			{
			    private via.motion.MotionJackFsm _object;
			    public WrappedArrayContainer_Layer(via.motion.MotionJackFsm v) { _object = v; }
			    /// <summary>
			    /// Reads the count once up front, so layers added or removed while the loop runs do
			    /// not change how many indices are requested.
			    /// </summary>
			    public IEnumerator<via.motion.MotionJackFsmLayer> GetEnumerator() { int len = (int)_object.getLayerCount(); for (int i = 0; i < len; ++i) yield return _object.getLayer((uint)i); }
			    IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			    
			    /// <summary>
			    /// Resizes first and writes second. If the re-read count is still the old value,
			    /// OutOfMemoryException is thrown and no slot is touched; otherwise item lands in
			    /// the new last slot, at index count.
			    /// </summary>
			    public void Add(via.motion.MotionJackFsmLayer item) { int count = (int)_object.getLayerCount(); _object.setLayerCount((uint)(count + 1)); if (_object.getLayerCount() == count) throw new System.OutOfMemoryException(); _object.setLayer((uint)count, item); }
			    /// <summary>
			    /// Sets the count to zero and throws only if a nonempty list kept its old count, so
			    /// clearing an empty list never throws.
			    /// </summary>
			    public void Clear() { int count = (int)_object.getLayerCount(); _object.setLayerCount(0); if (count != 0 && _object.getLayerCount() == count) throw new System.OutOfMemoryException(); }
			    public bool Contains(via.motion.MotionJackFsmLayer item) { return IndexOf(item) != -1; }
			    /// <summary>
			    /// Fills dst from arrayIndex upward, one slot per layer in order, with the offset
			    /// tracked by start.
			    /// </summary>
			    public void CopyTo(via.motion.MotionJackFsmLayer[] dst, int arrayIndex) { int start = 0; int end = (int)_object.getLayerCount(); for (int i = start; i < end; ++i) dst[arrayIndex + start++] = _object.getLayer((uint)i); }
			    /// <summary>
			    /// Shifts every slot after the match down, nulls the old last slot, then shrinks
			    /// the count. If the shrink fails, the shifts are undone from the top down and the
			    /// removed item returns to its slot before OutOfMemoryException is thrown. Example:
			    /// [A,B] with Remove(A) writes slot0=B and slot1=null, then sets count 1; on
			    /// failure, slot1=B and slot0=A. Only the first reference match is removed.
			    /// </summary>
			    public bool Remove(via.motion.MotionJackFsmLayer item) { int count = (int)_object.getLayerCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getLayer((uint)i)) { via.motion.MotionJackFsmLayer removed = item;for (int j = i; j < count; ++j) _object.setLayer((uint)j, (j == count - 1) ? null : _object.getLayer((uint)(j + 1)));_object.setLayerCount((uint)(count - 1)); if (_object.getLayerCount() == count) { for (int j = count - 2; j >= i; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)i, removed); throw new System.OutOfMemoryException(); } return true; } } return false; }
			    public int Count { get { return (int)_object.getLayerCount(); } }
			    public bool IsReadOnly { get { return false; } }
			    /// <summary>
			    /// Uses reference equality through object casts, so layers that are equal by
			    /// content but distinct as objects do not match. Returns the first matching index,
			    /// or -1.
			    /// </summary>
			    public int IndexOf(via.motion.MotionJackFsmLayer item) { int count = (int)_object.getLayerCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getLayer((uint)i)) { return i; } } return -1; }
			    /// <summary>
			    /// After growing the count, slots index..count-1 move up one starting from the
			    /// highest, so each is read before it is overwritten; item then fills index.
			    /// [A,B,C] with Insert(1,X) sets count 4, writes slot3=C and slot2=B, then slot1=X,
			    /// giving [A,X,B,C].
			    /// </summary>
			    public void Insert(int index, via.motion.MotionJackFsmLayer item) { int count = (int)_object.getLayerCount(); _object.setLayerCount((uint)(count + 1)); if (_object.getLayerCount() == count) throw new System.OutOfMemoryException(); for (int j = count - 1; j >= index; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)index, item); }
			    /// <summary>
			    /// Removes the slot at index itself; later slots shift down, as in Remove.
			    /// </summary>
			    public void RemoveAt(int index) { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); via.motion.MotionJackFsmLayer removed = _object.getLayer((uint)index); for (int j = index; j < count; ++j) _object.setLayer((uint)j, (j == count - 1) ? null : _object.getLayer((uint)(j + 1)));_object.setLayerCount((uint)(count - 1)); if (_object.getLayerCount() == count) { for (int j = count - 2; j >= index; --j) _object.setLayer((uint)(j + 1), _object.getLayer((uint)j)); _object.setLayer((uint)index, removed); throw new System.OutOfMemoryException(); } }
			    /// <summary>
			    /// For both get and set, index is checked against the live count in managed code
			    /// before the cast to uint; setting replaces one slot without resizing.
			    /// </summary>
			    public via.motion.MotionJackFsmLayer this[int index] { get { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); return _object.getLayer((uint)index); } set { int count = (int)_object.getLayerCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); _object.setLayer((uint)index, value); } }
			}
			
			/// <summary>
			/// A new wrapper is created on each read; it caches nothing, so any instance stays in
			/// step with the native layer count.
			/// </summary>
			public WrappedArrayContainer_Layer Layer { get { return new WrappedArrayContainer_Layer(this); } }
	/// <summary>
	/// Read-only IList over the motion bank array. Add, Clear, Insert, Remove, RemoveAt and the
	/// indexer setter all throw NotSupportedException, and IsReadOnly is true.
	/// </summary>
	public class WrappedArrayContainer_MotionBank : System.Collections.Generic.IList<via.motion.MotionBank>
			{
			    private via.motion.MotionJackFsm _object;
			    public WrappedArrayContainer_MotionBank(via.motion.MotionJackFsm v) { _object = v; }
			    public IEnumerator<via.motion.MotionBank> GetEnumerator() { int len = (int)_object.getMotionBankCount(); for (int i = 0; i < len; ++i) yield return _object.getMotionBank((uint)i); }
			    IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			    
			    public void Add(via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public void Clear() { throw new System.NotSupportedException(); }
			    public bool Contains(via.motion.MotionBank item) { return IndexOf(item) != -1; }
			    public void CopyTo(via.motion.MotionBank[] dst, int arrayIndex) { int start = 0; int end = (int)_object.getMotionBankCount(); for (int i = start; i < end; ++i) dst[arrayIndex + start++] = _object.getMotionBank((uint)i); }
			    public bool Remove(via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public int Count { get { return (int)_object.getMotionBankCount(); } }
			    public bool IsReadOnly { get { return true; } }
			    /// <summary>
			    /// Matches by reference, skipping any == overload on MotionBank; Contains returns
			    /// true exactly when this finds an index.
			    /// </summary>
			    public int IndexOf(via.motion.MotionBank item) { int count = (int)_object.getMotionBankCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getMotionBank((uint)i)) { return i; } } return -1; }
			    public void Insert(int index, via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public void RemoveAt(int index) { throw new System.NotSupportedException(); }
			    /// <summary>
			    /// Negative or too-large indices throw ArgumentOutOfRangeException before the uint
			    /// cast; the setter throws NotSupportedException whatever the index.
			    /// </summary>
			    public via.motion.MotionBank this[int index] { get { int count = (int)_object.getMotionBankCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); return _object.getMotionBank((uint)index); } set { throw new System.NotSupportedException(); } }
			}
			
			public WrappedArrayContainer_MotionBank MotionBank { get { return new WrappedArrayContainer_MotionBank(this); } }
	/// <summary>
	/// Has the same read-only shape as the motion bank wrapper, but every count and element comes
	/// from getActiveMotionBankCount and getActiveMotionBank. An index here therefore refers to the
	/// active list, not to the MotionBank list.
	/// </summary>
	public class WrappedArrayContainer_ActiveMotionBank : System.Collections.Generic.IList<via.motion.MotionBank>
			{
			    private via.motion.MotionJackFsm _object;
			    public WrappedArrayContainer_ActiveMotionBank(via.motion.MotionJackFsm v) { _object = v; }
			    /// <summary>
			    /// The active count is read once, so changes to the active set during the loop do
			    /// not alter how many indices are requested.
			    /// </summary>
			    public IEnumerator<via.motion.MotionBank> GetEnumerator() { int len = (int)_object.getActiveMotionBankCount(); for (int i = 0; i < len; ++i) yield return _object.getActiveMotionBank((uint)i); }
			    IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			    
			    public void Add(via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public void Clear() { throw new System.NotSupportedException(); }
			    public bool Contains(via.motion.MotionBank item) { return IndexOf(item) != -1; }
			    public void CopyTo(via.motion.MotionBank[] dst, int arrayIndex) { int start = 0; int end = (int)_object.getActiveMotionBankCount(); for (int i = start; i < end; ++i) dst[arrayIndex + start++] = _object.getActiveMotionBank((uint)i); }
			    public bool Remove(via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public int Count { get { return (int)_object.getActiveMotionBankCount(); } }
			    public bool IsReadOnly { get { return true; } }
			    public int IndexOf(via.motion.MotionBank item) { int count = (int)_object.getActiveMotionBankCount(); for (int i = 0; i < count; ++i) { if ((object)item == (object)_object.getActiveMotionBank((uint)i)) { return i; } } return -1; }
			    public void Insert(int index, via.motion.MotionBank item) { throw new System.NotSupportedException(); }
			    public void RemoveAt(int index) { throw new System.NotSupportedException(); }
			    /// <summary>
			    /// The bounds test uses the getActiveMotionBankCount value read in this call, not
			    /// the MotionBank count.
			    /// </summary>
			    public via.motion.MotionBank this[int index] { get { int count = (int)_object.getActiveMotionBankCount(); if (index < 0 || index >= count) throw new System.ArgumentOutOfRangeException(); return _object.getActiveMotionBank((uint)index); } set { throw new System.NotSupportedException(); } }
			}
			
			/// <summary>
			/// Each read returns a new wrapper that only refers back to this MotionJackFsm.
			/// </summary>
			public WrappedArrayContainer_ActiveMotionBank ActiveMotionBank { get { return new WrappedArrayContainer_ActiveMotionBank(this); } }
	}

}
