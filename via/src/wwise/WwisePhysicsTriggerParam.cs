/*
 * Holds a float Threshold and a trigger given both as a string name and a uint id.
 */
namespace via.wwise {
    [via.attribute.NativeType]
    public class WwisePhysicsTriggerParam {
        public extern float Threshold { get; set; }
        public extern string TriggerIdName { get; set; }
        public extern uint TriggerId { get; set; }
    }
}
