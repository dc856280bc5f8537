/*
 * Holds runtime-side uint data reached by int index through getData and setData, with a read-write
 * DataSize; setData takes the value before the index.
 */
namespace via.fsm
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class CoreSyncHandle
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern uint getData(int index);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setData(uint datumn, int index);

        // Properties
        public extern int DataSize { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
