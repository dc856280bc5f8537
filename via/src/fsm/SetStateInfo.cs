/*
 * Read-write record whose values are held by the runtime host through InternalCall accessors. It
 * holds a state Name, a CoreID and four bool options: Immediate, ForceExecute, PassSelect and
 * ClearQueue. Each property has both a getter and a setter, so a caller fills one in field by
 * field.
 */
namespace via.fsm
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class SetStateInfo
    {
        // Properties
        public extern string Name { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern uint CoreID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool Immediate { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool ForceExecute { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool PassSelect { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool ClearQueue { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
