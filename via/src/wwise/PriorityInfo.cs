/*
 * Bundles three short ids, two short timers and a short release time with a byte global id, limit
 * and priority, and a PriorityMode value.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class PriorityInfo {
        public extern short Id1 { get; set; }
        public extern short Id2 { get; set; }
        public extern short Id3 { get; set; }
        public extern short BookingTimer { get; set; }
        public extern short FlangingTimer { get; set; }
        public extern byte GlobalId { get; set; }
        public extern byte Limit { get; set; }
        public extern byte Priority { get; set; }
        public extern PriorityMode Mode { get; set; }
        public extern short ReleaseTime { get; set; }
    }
}
