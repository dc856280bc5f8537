/*
 * Groups an event id, a request id, two GameObject references, a position, a Tracking flag and a
 * FreeAreaInfo instance, all as extern properties.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class PostedEventInfo {
        public extern uint EventId { get; set; }
        public extern uint RequestId { get; set; }
        public extern GameObject Target { get; set; }
        public extern GameObject GameObject { get; set; }
        public extern via.vec3 Position { get; set; }
        public extern bool Tracking { get; set; }
        public extern FreeAreaInfo FreeAreaInfo { get; set; }
    }
}
