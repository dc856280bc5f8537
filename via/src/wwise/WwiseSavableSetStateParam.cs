/*
 * Native record holding only a state group id and a state id.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseSavableSetStateParam
    {
        public extern uint StateGroupId { get; set; }
        public extern uint StateId { get; set; }
    }
}
