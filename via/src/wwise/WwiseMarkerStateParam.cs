/*
 * Holds, in native storage, a trigger, a state group and a state, each as a name string paired
 * with a uint id.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseMarkerStateParam
    {
        public extern string TriggerIdName { get; set; }
        public extern uint TriggerId { get; set; }
        public extern string StateGroupIdName { get; set; }
        public extern uint StateGroupId { get; set; }
        public extern string StateIdName { get; set; }
        public extern uint StateId { get; set; }
    }
}
