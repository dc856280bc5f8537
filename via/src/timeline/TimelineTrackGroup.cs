/*
 * A named group of timeline tracks. ChildTracks has only a getter, so callers cannot assign a new
 * array through this property.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.timeline
{
    [NativeType]
    public class TimelineTrackGroup
    {
        public extern string /* via::String */ Name { get; set; }
        public extern TimelineTrack[] /* via::Array<via::timeline::TimelineTrack> */ ChildTracks { get; }
    }
}
