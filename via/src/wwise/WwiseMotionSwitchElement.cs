/*
 * Natively stored element whose setParentPtr links it to a WwiseMotionSwitchParam;
 * SwitchGroupIdName is get-only and cannot be set here.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseMotionSwitchElement
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setParentPtr(WwiseMotionSwitchParam parent);
        public extern string MotionName { get; set; }
        public extern string SwitchIdName { get; set; }
        public extern uint SwitchId { get; set; }
        public extern string SwitchGroupIdName { get; }
    }
}
