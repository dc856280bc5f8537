/*
 * Declares two native timeline players, GameObjectClipPlayer and Timeline, whose binding,
 * playback, track enabling and frame state are extern and served by the runtime host.
 * GameObjectClipPlayer holds the only managed logic. Its Tracks and TrackGroups properties each
 * return a new read-only IList view that keeps the player and calls the native count and index
 * getters on each read, so nothing is copied up front. Timeline instead returns Tracks and
 * TrackGroups as arrays straight from native properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace via.timeline
{
	[via.attribute.NativeType]
	public class GameObjectClipPlayer
	{
        /// <summary>
        /// Three bind entry points choose the root: a GameObject, a Scene, or the current scene.
        /// Binded, BindSuccess and CallBind expose the resulting native state as get-only flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bind(GameObject rootGameObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bind(Scene scene);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bindCurrentScene();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearReplaceRootInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern TimelineTrackGroup[] getTrackGroups();

        /// <summary>
        /// Marked obsolete for callers, but the TrackGroups view below still calls it for each
        /// element it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::timeline::GameObjectClipPlayer::getTrackGroups() is deprecated. use wrapped property via::timeline.GameObjectClipPlayer.TrackGroups instead.")]
		public extern TimelineTrackGroup getTrackGroups(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getTrackGroupsCount();

        /// <summary>
        /// The Tracks view below also reads this for every element, using indexes 0 to
        /// getTracksCount() - 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		[Obsolete("method via::timeline::GameObjectClipPlayer::getTracks() is deprecated. use wrapped property via::timeline.GameObjectClipPlayer.Tracks instead.")]
		public extern TimelineTrack getTracks(ulong index);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getTracksCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void loaded();

        /// <summary>
        /// Takes the previous frame and the current frame rather than a delta, while update takes a
        /// delta time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void play(float prev_frame, float frame);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void replaceRootName(string src, string dst);

        /// <summary>
        /// Two overloads: one names the group as well as the track, the other names only the track.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTrackEnable(string groupName, string trackName, bool enable);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTrackEnable(string trackName, bool enable);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void update(float delta_time);

		public extern GameObject[] RootNodes { get; }
		public extern TimelineTrack[] DynamicTracks { get; }
		public extern bool ValidTimeline { get; }
		public virtual extern float Frame { get; set; }
		public virtual extern float StartFrame { get; set; }
		public virtual extern float EndFrame { get; set; }
		public extern PlayState PlayState { get; set; }
		public extern float PlaySpeed { get; set; }
		public extern bool Loop { get; set; }
		public extern bool PlaySceneStart { get; set; }
		public extern bool Binded { get; }
		public extern bool BindSuccess { get; }
		public extern bool CallBind { get; }

		/// <summary>
		/// Each read builds a new wrapper over this player, so two reads give distinct but
		/// equivalent views.
		/// </summary>
		public WrappedArrayContainer_Tracks Tracks { get { return new WrappedArrayContainer_Tracks(this); } }
		public WrappedArrayContainer_TrackGroups TrackGroups { get { return new WrappedArrayContainer_TrackGroups(this); } }

        /// <summary>
        /// Read-only IList view over the native track list. Count, the indexer, IndexOf, Contains,
        /// CopyTo and enumeration each call getTracksCount and getTracks, and every mutator throws
        /// NotSupportedException, matching IsReadOnly.
        /// </summary>
        public class WrappedArrayContainer_Tracks : System.Collections.Generic.IList<TimelineTrack>
        {
            /// <summary>
            /// The player this view reads from. It is set once in the constructor with no null
            /// check, so a null player fails on the first read.
            /// </summary>
            private GameObjectClipPlayer _object;
            public WrappedArrayContainer_Tracks(GameObjectClipPlayer v) { _object = v; }
            /// <summary>
            /// Reads the count once before yielding, then fetches each track by index as the caller
            /// advances. For example, a count of 3 yields getTracks(0), getTracks(1) and
            /// getTracks(2).
            /// </summary>
            public System.Collections.Generic.IEnumerator<TimelineTrack> GetEnumerator() { for (int i = 0, length = (int)_object.getTracksCount(); i < length; i++) { yield return _object.getTracks((ulong)i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(TimelineTrack item) { throw new System.NotSupportedException(); }
            public void Clear() { throw new System.NotSupportedException(); }
            /// <summary>
            /// Goes through IndexOf, so it matches by reference, not by value.
            /// </summary>
            public bool Contains(TimelineTrack item) { return IndexOf(item) != -1; }
            /// <summary>
            /// Copies in index order starting at dst[arrayIndex]; for example, 3 tracks with
            /// arrayIndex 2 fill dst[2] to dst[4]. No range check comes first, so a dst that is too
            /// short throws IndexOutOfRangeException from the array write after the earlier slots
            /// are filled.
            /// </summary>
            public void CopyTo(TimelineTrack[] dst, int arrayIndex) { for (int j = 0, i = 0, length = (int)_object.getTracksCount(); i < length; i++, j++) { dst[arrayIndex + j] = _object.getTracks((ulong)i); } }
            public bool Remove(TimelineTrack item) { throw new System.NotSupportedException(); }
            /// <summary>
            /// The native ulong count is cast to int in the default unchecked context, which keeps
            /// its low 32 bits.
            /// </summary>
            public int Count { get { return (int)_object.getTracksCount(); } }
            public bool IsReadOnly { get { return true; } }
            /// <summary>
            /// Casting both sides to object forces a reference comparison and bypasses any ==
            /// overload. It returns the first matching index, or -1 when no track is that same
            /// instance.
            /// </summary>
            public int IndexOf(TimelineTrack item) { for (int i = 0, length = (int)_object.getTracksCount(); i < length; i++) { if ((object)item == (object)_object.getTracks((ulong)i)) { return i; } } return -1; }
            public void Insert(int index, TimelineTrack item) { throw new System.NotSupportedException(); }
            public void RemoveAt(int index) { throw new System.NotSupportedException(); }
            /// <summary>
            /// Checks index against the current native count before calling getTracks. For example,
            /// with 4 tracks, an index of 4 or -1 throws ArgumentOutOfRangeException. The setter
            /// always throws.
            /// </summary>
            public TimelineTrack this[int index] { get { int count = (int)_object.getTracksCount(); if (index < 0 || index >= count) { throw new System.ArgumentOutOfRangeException(); } return _object.getTracks((ulong)index); } set { throw new System.NotSupportedException(); } }
        }
        /// <summary>
        /// Same read-only design as the Tracks view, built on getTrackGroupsCount and
        /// getTrackGroups(index).
        /// </summary>
        public class WrappedArrayContainer_TrackGroups : System.Collections.Generic.IList<TimelineTrackGroup>
        {
            private GameObjectClipPlayer _object;
            public WrappedArrayContainer_TrackGroups(GameObjectClipPlayer v) { _object = v; }
            public System.Collections.Generic.IEnumerator<TimelineTrackGroup> GetEnumerator() { for (int i = 0, length = (int)_object.getTrackGroupsCount(); i < length; i++) { yield return _object.getTrackGroups((ulong)i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(TimelineTrackGroup item) { throw new System.NotSupportedException(); }
            public void Clear() { throw new System.NotSupportedException(); }
            public bool Contains(TimelineTrackGroup item) { return IndexOf(item) != -1; }
            public void CopyTo(TimelineTrackGroup[] dst, int arrayIndex) { for (int j = 0, i = 0, length = (int)_object.getTrackGroupsCount(); i < length; i++, j++) { dst[arrayIndex + j] = _object.getTrackGroups((ulong)i); } }
            public bool Remove(TimelineTrackGroup item) { throw new System.NotSupportedException(); }
            public int Count { get { return (int)_object.getTrackGroupsCount(); } }
            public bool IsReadOnly { get { return true; } }
            public int IndexOf(TimelineTrackGroup item) { for (int i = 0, length = (int)_object.getTrackGroupsCount(); i < length; i++) { if ((object)item == (object)_object.getTrackGroups((ulong)i)) { return i; } } return -1; }
            public void Insert(int index, TimelineTrackGroup item) { throw new System.NotSupportedException(); }
            public void RemoveAt(int index) { throw new System.NotSupportedException(); }
            public TimelineTrackGroup this[int index] { get { int count = (int)_object.getTrackGroupsCount(); if (index < 0 || index >= count) { throw new System.ArgumentOutOfRangeException(); } return _object.getTrackGroups((ulong)index); } set { throw new System.NotSupportedException(); } }
        }
        }
    /// <summary>
    /// Mirrors GameObjectClipPlayer's bind, root-name, track-enable and frame members but derives
    /// from TimelineBase. It adds rebind and BindType and returns Tracks and TrackGroups as native
    /// arrays rather than wrapped views.
    /// </summary>
    [via.attribute.NativeType]
	public class Timeline : TimelineBase
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bind();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bind(GameObject rootGameObject);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void bind(Scene scene);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void clearReplaceRootInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void loaded();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void rebind();

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void replaceRootName(string src, string dst);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTrackEnable(string trackName, bool enable);

        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setTrackEnable(string groupName, string trackName, bool enable);

        /// <summary>
        /// Overrides an inherited parameterless update, unlike the player's update(delta_time).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
		public override extern void update();

		/// <summary>
		/// These arrays come straight from native getters, and each read is a separate native call.
		/// </summary>
		public extern TimelineTrack[] Tracks { get; }
		public extern TimelineTrackGroup[] TrackGroups { get; }
		public extern bool ValidTimeline { get; }
		public extern GameObject[] RootNodes { get; }
		public virtual extern float Frame { get; set; }
		public virtual extern float StartFrame { get; set; }
		public virtual extern float EndFrame { get; set; }
		public extern PlayState PlayState { get; set; }
		public extern float PlaySpeed { get; set; }
		public extern bool Loop { get; set; }
		public extern bool PlaySceneStart { get; set; }
		public extern bool Binded { get; }
		public extern BindType BindType { get; set; }
	}
}
