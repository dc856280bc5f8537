/*
 * Extends ContentArg with a TransitionID and four bool flags named for node work ending or
 * failing, either for one node or for all action nodes. Each flag has a setter as well as a
 * getter.
 */
namespace via.fsm
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class ConditionArg : ContentArg
    {
        // Properties
        public extern uint TransitionID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool NodeWorkEnd { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool AllActionNodeWorkEnd { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool NodeWorkFailed { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool AllActionNodeWorkFailed { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
