/*
 * Read-only record of four uint ids, CoreID, OwnerID, ActionID and ActionIndex, whose values come
 * from the runtime host; Action.getActionInfo returns one.
 */
namespace via.fsm
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class ActionInfo
    {
        // Properties
        public extern uint CoreID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern uint OwnerID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern uint ActionID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        public extern uint ActionIndex { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
    }
}
