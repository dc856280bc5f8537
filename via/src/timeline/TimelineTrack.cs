/*
 * Native timeline track with read-only Name and GroupName, a settable Enable flag, and
 * setParentGroup to attach it to a TimelineTrackGroup.
 */
using System.Runtime.CompilerServices;

namespace via.timeline
{
	[via.attribute.NativeType]
	public class TimelineTrack
	{
        [MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setParentGroup(TimelineTrackGroup group);

		public extern string Name { get; }
		public extern string GroupName { get; }
		public extern bool Enable { get; set; }
	}
}
