/*
 * A native-backed Wwise track holding a game parameter, given both as a name string and a numeric
 * id, along with a float Value, Bool and Global flags, and a resizable native array of
 * WwiseJointParam items. The array is reached through the JointParam IList view. That view keeps
 * only a reference to the track and calls the indexed get/set and count methods on every access. A
 * resize that leaves the count unchanged is reported as OutOfMemoryException, and matching in the
 * view is by object reference.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwiseEffectiveGameParameterTracks : via.wwise.WwiseTracks {
	/// <summary>
	/// The JointParam view does not read this constant, so its Add and Insert do not limit the
	/// count to it.
	/// </summary>
	public const System.UInt32 JointLength = 4;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::wwise::WwiseEffectiveGameParameterTracks::getJointParam() is deprecated. use wrapped property via::wwise.WwiseEffectiveGameParameterTracks.JointParam instead.")]
	public extern via.wwise.WwiseJointParam getJointParam(System.UInt64 index);
	/// <summary>
	/// The count is returned as UInt64, and every view member casts it to int on each read.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern System.UInt64 getJointParamCount();
	/// <summary>
	/// This overrides the base track reset, and the runtime supplies it as an InternalCall.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void reset();
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::wwise::WwiseEffectiveGameParameterTracks::setJointParam() is deprecated. use wrapped property via::wwise.WwiseEffectiveGameParameterTracks.JointParam instead.")]
	public extern void setJointParam(System.UInt64 index, via.wwise.WwiseJointParam joint_param_ptr);
	/// <summary>
	/// The view checks the effect of this call by re-reading getJointParamCount right after it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setJointParamCount(System.UInt64 count);
	public extern System.Boolean Bool { get; set; }
	/// <summary>
	/// The name string and the numeric id are separate properties, each set on its own. Nothing in
	/// this class keeps them in step.
	/// </summary>
	public extern System.String GameParameterIdName { get; set; }
	public extern System.UInt32 GameParameterId { get; set; }
	public extern System.Single Value { get; set; }
	public extern System.Boolean Global { get; set; }

	/// <summary>
	/// A fresh view is built on every get, and all such views share the track's native array.
	/// </summary>
	public WrappedArrayContainer_JointParam JointParam { get { return new WrappedArrayContainer_JointParam(this); } }
	/// <summary>
	/// An IList view over the native joint-parameter array. It stores nothing but the track
	/// reference.
	/// </summary>
	public class WrappedArrayContainer_JointParam : System.Collections.Generic.IList<via.wwise.WwiseJointParam>, System.Collections.Generic.ICollection<via.wwise.WwiseJointParam>, System.Collections.Generic.IEnumerable<via.wwise.WwiseJointParam>, System.Collections.IEnumerable {
		private WwiseEffectiveGameParameterTracks _object;
		public WrappedArrayContainer_JointParam(WwiseEffectiveGameParameterTracks v) { _object = v; }
		public System.Collections.Generic.IEnumerator<via.wwise.WwiseJointParam> GetEnumerator() {
			// The count is read once at the first MoveNext, so the loop covers only the items
			// present at that moment.
			var c = (int)_object.getJointParamCount();
			for (int i = 0; i < c; i++) yield return _object.getJointParam((System.UInt64)i);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		/// <summary>
		/// For example, a count of 2 is set to 3 and re-read. If it is still 2,
		/// OutOfMemoryException is thrown; otherwise item goes to index 2.
		/// </summary>
		public void Add(via.wwise.WwiseJointParam item) { var before = (int)_object.getJointParamCount(); _object.setJointParamCount((System.UInt64)(before + 1)); if ((int)_object.getJointParamCount() == before) { throw new System.OutOfMemoryException(); } _object.setJointParam((System.UInt64)(before), item); }
		/// <summary>
		/// The failure check is skipped when the list is already empty, so clearing an empty list
		/// never throws.
		/// </summary>
		public void Clear() { var before = (int)_object.getJointParamCount(); _object.setJointParamCount(0); if (before != 0 && (int)_object.getJointParamCount() == before) { throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// This delegates to IndexOf, so equality is by reference, not by field values.
		/// </summary>
		public System.Boolean Contains(via.wwise.WwiseJointParam item) { return IndexOf(item) == -1 ? false : true; }
		/// <summary>
		/// Item i is written to dst[arrayIndex + i] for every i below the live count. The method
		/// does no bounds check of its own.
		/// </summary>
		public void CopyTo(via.wwise.WwiseJointParam[] dst, int arrayIndex) { int j = 0; var count = (int)_object.getJointParamCount(); for (int i = 0; i < count; i++, j++) dst[arrayIndex + j] = _object.getJointParam((System.UInt64)i); }
		/// <summary>
		/// Matching is by reference, and only the first match is removed. Later items shift down
		/// one slot and the last slot is set to null before the shrink; if the count stays the same
		/// the shift is undone and OutOfMemoryException is thrown. It returns false when
		/// nothing matched.
		/// </summary>
		public System.Boolean Remove(via.wwise.WwiseJointParam item) { var c = (int)_object.getJointParamCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getJointParam((System.UInt64)i)) { var v = item; for (var k = i; k < c; k++) _object.setJointParam((System.UInt64)k, k != c - 1 ? _object.getJointParam((System.UInt64)k + 1) : null); _object.setJointParamCount((System.UInt64)c - 1); if ((int)_object.getJointParamCount() == c) { for (int j = c - 2; j >= i; j--) _object.setJointParam((System.UInt64)j + 1, _object.getJointParam((System.UInt64)j)); _object.setJointParam((System.UInt64)i, v); throw new System.OutOfMemoryException(); } return true; } return false; }
		/// <summary>
		/// The count is read live from the native side on each call.
		/// </summary>
		public System.Int32 Count { get { return (int)_object.getJointParamCount(); } }
		/// <summary>
		/// Always false, because every mutating member writes straight to the native array.
		/// </summary>
		public System.Boolean IsReadOnly { get { return false; } }
		/// <summary>
		/// Returns the first slot holding this exact reference, or -1, which is also the result on
		/// an empty array.
		/// </summary>
		public System.Int32 IndexOf(via.wwise.WwiseJointParam item) { var c = (int)_object.getJointParamCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getJointParam((System.UInt64)i)) return i; return -1; }
		/// <summary>
		/// Grows the array by one, then shifts items at index and after up one slot, walking from
		/// the end downward, and writes item at index. Index itself is not range-checked.
		/// </summary>
		public void Insert(System.Int32 index, via.wwise.WwiseJointParam item) { var before = (int)_object.getJointParamCount(); _object.setJointParamCount((System.UInt64)(before + 1)); if ((int)_object.getJointParamCount() == before) { throw new System.OutOfMemoryException(); } for (int i = before - 1; i >= index; i--) _object.setJointParam((System.UInt64)(i + 1), _object.getJointParam((System.UInt64)i)); _object.setJointParam((System.UInt64)index, item); }
		/// <summary>
		/// The element at index is removed and later elements shift down. If the count does not
		/// shrink, the shift is undone and OutOfMemoryException is thrown.
		/// </summary>
		public void RemoveAt(System.Int32 index) { var c = (int)_object.getJointParamCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); var v = _object.getJointParam((System.UInt64)index); for (var k = index; k < c; k++) _object.setJointParam((System.UInt64)k, k != c - 1 ? _object.getJointParam((System.UInt64)k + 1) : null); _object.setJointParamCount((System.UInt64)c - 1); if ((int)_object.getJointParamCount() == c) { for (int j = c - 2; j >= index; j--) _object.setJointParam((System.UInt64)j + 1, _object.getJointParam((System.UInt64)j)); _object.setJointParam((System.UInt64)index, v); throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// Get and set both reject negative indexes and indexes at or past the live count. Set
		/// overwrites the slot without resizing.
		/// </summary>
		public via.wwise.WwiseJointParam this[System.Int32 index] {
			get { var c = (int)_object.getJointParamCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); return _object.getJointParam((System.UInt64)index); }
			set { var c = (int)_object.getJointParamCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); _object.setJointParam((System.UInt64)index, value); }
		}
	}
}
}
