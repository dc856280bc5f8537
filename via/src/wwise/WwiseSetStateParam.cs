/*
 * Native record holding a state group and a state, each as a name string plus a uint id, with no
 * managed logic.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseSetStateParam
    {
        public extern string StateGroupIdName { get; set; }
        public extern uint StateGroupId { get; set; }
        public extern string StateIdName { get; set; }
        public extern uint StateId { get; set; }
    }
}
