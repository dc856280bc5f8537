/*
 * EffectPlayer is a native-backed component: its methods are runtime InternalCalls and its
 * properties are extern. It exposes two native arrays, extern parameters and group names, as
 * ordinary IList views. Each view keeps only the player reference and calls the indexed get/set
 * and count methods on every access, so nothing is cached and native changes show up at once.
 * Growing and shrinking go through the set...Count methods. The views then re-read the count to
 * detect a resize that did not take effect, and report it as OutOfMemoryException. Item matching
 * in the views is by object reference.
 */
namespace via.effect {
[via.attribute.NativeType]
public class EffectPlayer : via.Component {
	/// <summary>
	/// The ExternParameters view never calls this method. It grows the array through
	/// setExternParametersCount instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void addExternParameter(via.effect.ExternParameter value);
	/// <summary>
	/// This method takes a name rather than an index. The view's IndexOf and Contains do not use
	/// it; they compare references instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern via.effect.ExternParameter getExternParameter(System.String name);
	/// <summary>
	/// Every read path of the ExternParameters view goes through this indexed read. The indexer
	/// checks the index against the live count first, while GetEnumerator and CopyTo loop up to the
	/// count.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::effect::EffectPlayer::getExternParameters() is deprecated. use wrapped property via::effect.EffectPlayer.ExternParameters instead.")]
	public extern via.effect.ExternParameter getExternParameters(System.UInt64 index);
	/// <summary>
	/// The count is an unsigned 64-bit value, and the views cast it to int on each read.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern System.UInt64 getExternParametersCount();
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::effect::EffectPlayer::getGroupNames() is deprecated. use wrapped property via::effect.EffectPlayer.GroupNames instead.")]
	public extern via.effect.GroupName getGroupNames(System.UInt64 index);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern System.UInt64 getGroupNamesCount();
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::effect::EffectPlayer::setExternParameters() is deprecated. use wrapped property via::effect.EffectPlayer.ExternParameters instead.")]
	public extern void setExternParameters(System.UInt64 index, via.effect.ExternParameter value);
	/// <summary>
	/// Add, Insert, Clear, Remove and RemoveAt call this and then re-read the count. If the count
	/// is unchanged, they treat the resize as failed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setExternParametersCount(System.UInt64 size);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Obsolete("method via::effect::EffectPlayer::setGroupNames() is deprecated. use wrapped property via::effect.EffectPlayer.GroupNames instead.")]
	public extern void setGroupNames(System.UInt64 index, via.effect.GroupName value);
	/// <summary>
	/// The GroupNames view uses this in the same way: it calls it and then re-reads
	/// getGroupNamesCount to see whether the resize took effect.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setGroupNamesCount(System.UInt64 size);
	/// <summary>
	/// Members declared with only a getter, such as ResourcePath, State and EmitterInstanceNum,
	/// cannot be assigned from C#.
	/// </summary>
	public extern System.String ResourcePath { get; }
	public extern System.Guid ToolGuid { get; set; }
	public extern System.Single PlaySpeed { get; set; }
	public extern via.effect.PlayerAction Action { get; set; }
	public extern System.UInt32 EmitterInstanceNum { get; }
	public extern via.effect.PlayerState State { get; }
	public extern System.UInt32 Priority2D { get; set; }
	public extern System.Boolean GroupEnabled { get; set; }
	/// <summary>
	/// CollisionLayer and CollisionMask are get-only here, while their override flags and the
	/// LayerName and MaskName strings are settable.
	/// </summary>
	public extern System.Boolean CollisionLayerOverride { get; set; }
	public extern System.UInt32 CollisionLayer { get; }
	public extern System.Boolean CollisionMaskOverride { get; set; }
	public extern System.UInt32 CollisionMask { get; }
	public extern System.String LayerName { get; set; }
	public extern System.String MaskName { get; set; }
	/// <summary>
	/// Paused, Looped and KeepHold are get-only. PlaySpeed and Action are the settable playback
	/// members.
	/// </summary>
	public extern System.Boolean Paused { get; }
	public extern System.Boolean Looped { get; }
	public extern System.Boolean KeepHold { get; }

	/// <summary>
	/// A new wrapper is built on every get. It holds no items, so wrappers from separate gets all
	/// see the same native array.
	/// </summary>
	public WrappedArrayContainer_ExternParameters ExternParameters { get { return new WrappedArrayContainer_ExternParameters(this); } }
	/// <summary>
	/// Like ExternParameters, this returns a fresh view over the same native group-name array on
	/// each access.
	/// </summary>
	public WrappedArrayContainer_GroupNames GroupNames { get { return new WrappedArrayContainer_GroupNames(this); } }
	/// <summary>
	/// An IList adapter over the player's native extern-parameter array. Every member reads the
	/// live count, so results always match the current native size.
	/// </summary>
	public class WrappedArrayContainer_ExternParameters : System.Collections.Generic.IList<via.effect.ExternParameter>, System.Collections.Generic.ICollection<via.effect.ExternParameter>, System.Collections.Generic.IEnumerable<via.effect.ExternParameter>, System.Collections.IEnumerable {
		/// <summary>
		/// This is the only state the view holds. The constructor sets it once, and all reads and
		/// writes go through it.
		/// </summary>
		private EffectPlayer _object;
		public WrappedArrayContainer_ExternParameters(EffectPlayer v) { _object = v; }
		public System.Collections.Generic.IEnumerator<via.effect.ExternParameter> GetEnumerator() {
			// Because this is an iterator, the count is read at the first MoveNext, not when
			// GetEnumerator is called. Items added during the loop are not yielded.
			var c = (int)_object.getExternParametersCount();
			for (int i = 0; i < c; i++) yield return _object.getExternParameters((System.UInt64)i);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		/// <summary>
		/// The count is grown first and then re-read. If it still equals before,
		/// OutOfMemoryException is thrown and nothing is written. For example, a count of 3 becomes
		/// 4 and item lands at index 3.
		/// </summary>
		public void Add(via.effect.ExternParameter item) { var before = (int)_object.getExternParametersCount(); _object.setExternParametersCount((System.UInt64)(before + 1)); if ((int)_object.getExternParametersCount() == before) { throw new System.OutOfMemoryException(); } _object.setExternParameters((System.UInt64)(before), item); }
		/// <summary>
		/// Clearing an empty list never throws, because the check is skipped when before is 0.
		/// Otherwise, an unchanged count after setting it to 0 raises OutOfMemoryException.
		/// </summary>
		public void Clear() { var before = (int)_object.getExternParametersCount(); _object.setExternParametersCount(0); if (before != 0 && (int)_object.getExternParametersCount() == before) { throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// This goes through IndexOf, so it is true only when this exact object reference is stored
		/// in the array.
		/// </summary>
		public System.Boolean Contains(via.effect.ExternParameter item) { return IndexOf(item) == -1 ? false : true; }
		/// <summary>
		/// Item i is written to dst[arrayIndex + i] for every i below the live count. The method
		/// does no checks of its own, so a short dst raises IndexOutOfRangeException after the
		/// earlier slots are filled.
		/// </summary>
		public void CopyTo(via.effect.ExternParameter[] dst, int arrayIndex) { int j = 0; var count = (int)_object.getExternParametersCount(); for (int i = 0; i < count; i++, j++) dst[arrayIndex + j] = _object.getExternParameters((System.UInt64)i); }
		/// <summary>
		/// Matching is by reference, and only the first match is removed. Later items shift down
		/// and the last slot is set to null before the shrink; if the count stays the same the
		/// shift is undone and OutOfMemoryException is thrown. It returns false when nothing
		/// matched.
		/// </summary>
		public System.Boolean Remove(via.effect.ExternParameter item) { var c = (int)_object.getExternParametersCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getExternParameters((System.UInt64)i)) { var v = item; for (var k = i; k < c; k++) _object.setExternParameters((System.UInt64)k, k != c - 1 ? _object.getExternParameters((System.UInt64)k + 1) : null); _object.setExternParametersCount((System.UInt64)c - 1); if ((int)_object.getExternParametersCount() == c) { for (int j = c - 2; j >= i; j--) _object.setExternParameters((System.UInt64)j + 1, _object.getExternParameters((System.UInt64)j)); _object.setExternParameters((System.UInt64)i, v); throw new System.OutOfMemoryException(); } return true; } return false; }
		/// <summary>
		/// The count is read live on each call, so it reflects resizes made directly through the
		/// player.
		/// </summary>
		public System.Int32 Count { get { return (int)_object.getExternParametersCount(); } }
		/// <summary>
		/// Always false, because Add, Insert, Remove, RemoveAt and the indexer setter all write to
		/// the native array.
		/// </summary>
		public System.Boolean IsReadOnly { get { return false; } }
		/// <summary>
		/// A linear scan from index 0 compares references through object casts, so a different
		/// object with the same Name and Value is not found. It returns the first match, or -1,
		/// which is also the result on an empty array.
		/// </summary>
		public System.Int32 IndexOf(via.effect.ExternParameter item) { var c = (int)_object.getExternParametersCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getExternParameters((System.UInt64)i)) return i; return -1; }
		/// <summary>
		/// The array is grown first, so a failed resize throws before any slot moves. The shift
		/// runs from before - 1 down to index, so each slot is read before it is overwritten. For
		/// example, with count 3 and index 1: the count becomes 4, slot 2 copies to 3, slot 1
		/// copies to 2, and item goes to 1.
		/// </summary>
		public void Insert(System.Int32 index, via.effect.ExternParameter item) { var before = (int)_object.getExternParametersCount(); _object.setExternParametersCount((System.UInt64)(before + 1)); if ((int)_object.getExternParametersCount() == before) { throw new System.OutOfMemoryException(); } for (int i = before - 1; i >= index; i--) _object.setExternParameters((System.UInt64)(i + 1), _object.getExternParameters((System.UInt64)i)); _object.setExternParameters((System.UInt64)index, item); }
		/// <summary>
		/// The element at index is removed and later elements shift down. If the count does not
		/// shrink, the shift is undone and OutOfMemoryException is thrown.
		/// </summary>
		public void RemoveAt(System.Int32 index) { var c = (int)_object.getExternParametersCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); var v = _object.getExternParameters((System.UInt64)index); for (var k = index; k < c; k++) _object.setExternParameters((System.UInt64)k, k != c - 1 ? _object.getExternParameters((System.UInt64)k + 1) : null); _object.setExternParametersCount((System.UInt64)c - 1); if ((int)_object.getExternParametersCount() == c) { for (int j = c - 2; j >= index; j--) _object.setExternParameters((System.UInt64)j + 1, _object.getExternParameters((System.UInt64)j)); _object.setExternParameters((System.UInt64)index, v); throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// Both accessors check index against the live count and throw ArgumentOutOfRangeException
		/// for negative or too-large values. The setter replaces one slot and never resizes.
		/// </summary>
		public via.effect.ExternParameter this[System.Int32 index] {
			get { var c = (int)_object.getExternParametersCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); return _object.getExternParameters((System.UInt64)index); }
			set { var c = (int)_object.getExternParametersCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); _object.setExternParameters((System.UInt64)index, value); }
		}
	}
	/// <summary>
	/// This is the same adapter as the extern-parameter view, driven by the group-name count and
	/// indexed methods. Growth, failure detection and reference matching behave identically.
	/// </summary>
	public class WrappedArrayContainer_GroupNames : System.Collections.Generic.IList<via.effect.GroupName>, System.Collections.Generic.ICollection<via.effect.GroupName>, System.Collections.Generic.IEnumerable<via.effect.GroupName>, System.Collections.IEnumerable {
		private EffectPlayer _object;
		public WrappedArrayContainer_GroupNames(EffectPlayer v) { _object = v; }
		public System.Collections.Generic.IEnumerator<via.effect.GroupName> GetEnumerator() {
			// The count is captured on the first MoveNext, so entries added while iterating are
			// not yielded.
			var c = (int)_object.getGroupNamesCount();
			for (int i = 0; i < c; i++) yield return _object.getGroupNames((System.UInt64)i);
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
		/// <summary>
		/// The count is grown by one and re-read. An unchanged count throws OutOfMemoryException
		/// before item is stored at index before.
		/// </summary>
		public void Add(via.effect.GroupName item) { var before = (int)_object.getGroupNamesCount(); _object.setGroupNamesCount((System.UInt64)(before + 1)); if ((int)_object.getGroupNamesCount() == before) { throw new System.OutOfMemoryException(); } _object.setGroupNames((System.UInt64)(before), item); }
		/// <summary>
		/// The failure check runs only when the list held entries, so clearing an empty list never
		/// throws.
		/// </summary>
		public void Clear() { var before = (int)_object.getGroupNamesCount(); _object.setGroupNamesCount(0); if (before != 0 && (int)_object.getGroupNamesCount() == before) { throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// This delegates to IndexOf, so a GroupName with the same Name but a different reference
		/// counts as absent.
		/// </summary>
		public System.Boolean Contains(via.effect.GroupName item) { return IndexOf(item) == -1 ? false : true; }
		/// <summary>
		/// Entry i goes to dst[arrayIndex + i] for each i below the live count. The method checks
		/// neither dst nor arrayIndex itself.
		/// </summary>
		public void CopyTo(via.effect.GroupName[] dst, int arrayIndex) { int j = 0; var count = (int)_object.getGroupNamesCount(); for (int i = 0; i < count; i++, j++) dst[arrayIndex + j] = _object.getGroupNames((System.UInt64)i); }
		/// <summary>
		/// Matches the first identical reference only. On a failed shrink the shift is undone
		/// before OutOfMemoryException is thrown; it returns false when nothing matched.
		/// </summary>
		public System.Boolean Remove(via.effect.GroupName item) { var c = (int)_object.getGroupNamesCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getGroupNames((System.UInt64)i)) { var v = item; for (var k = i; k < c; k++) _object.setGroupNames((System.UInt64)k, k != c - 1 ? _object.getGroupNames((System.UInt64)k + 1) : null); _object.setGroupNamesCount((System.UInt64)c - 1); if ((int)_object.getGroupNamesCount() == c) { for (int j = c - 2; j >= i; j--) _object.setGroupNames((System.UInt64)j + 1, _object.getGroupNames((System.UInt64)j)); _object.setGroupNames((System.UInt64)i, v); throw new System.OutOfMemoryException(); } return true; } return false; }
		public System.Int32 Count { get { return (int)_object.getGroupNamesCount(); } }
		public System.Boolean IsReadOnly { get { return false; } }
		/// <summary>
		/// Returns the first index whose slot holds this exact GroupName reference, or -1 when none
		/// does or the array is empty.
		/// </summary>
		public System.Int32 IndexOf(via.effect.GroupName item) { var c = (int)_object.getGroupNamesCount(); for (int i = 0; i < c; i++) if ((object)item == (object)_object.getGroupNames((System.UInt64)i)) return i; return -1; }
		/// <summary>
		/// The resize comes before the shift, so a failed resize throws before any slot moves. The
		/// downward walk from before - 1 to index copies each slot up before it is overwritten.
		/// </summary>
		public void Insert(System.Int32 index, via.effect.GroupName item) { var before = (int)_object.getGroupNamesCount(); _object.setGroupNamesCount((System.UInt64)(before + 1)); if ((int)_object.getGroupNamesCount() == before) { throw new System.OutOfMemoryException(); } for (int i = before - 1; i >= index; i--) _object.setGroupNames((System.UInt64)(i + 1), _object.getGroupNames((System.UInt64)i)); _object.setGroupNames((System.UInt64)index, item); }
		/// <summary>
		/// The element at index is removed and later elements shift down. If the count does not
		/// shrink, the shift is undone and OutOfMemoryException is thrown.
		/// </summary>
		public void RemoveAt(System.Int32 index) { var c = (int)_object.getGroupNamesCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); var v = _object.getGroupNames((System.UInt64)index); for (var k = index; k < c; k++) _object.setGroupNames((System.UInt64)k, k != c - 1 ? _object.getGroupNames((System.UInt64)k + 1) : null); _object.setGroupNamesCount((System.UInt64)c - 1); if ((int)_object.getGroupNamesCount() == c) { for (int j = c - 2; j >= index; j--) _object.setGroupNames((System.UInt64)j + 1, _object.getGroupNames((System.UInt64)j)); _object.setGroupNames((System.UInt64)index, v); throw new System.OutOfMemoryException(); } }
		/// <summary>
		/// Indexes below 0 or at or past the live count throw ArgumentOutOfRangeException in both
		/// accessors. The setter swaps one entry without resizing.
		/// </summary>
		public via.effect.GroupName this[System.Int32 index] {
			get { var c = (int)_object.getGroupNamesCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); return _object.getGroupNames((System.UInt64)index); }
			set { var c = (int)_object.getGroupNamesCount(); if (index < 0 || index >= c) throw new System.ArgumentOutOfRangeException(); _object.setGroupNames((System.UInt64)index, value); }
		}
	}
}
}
