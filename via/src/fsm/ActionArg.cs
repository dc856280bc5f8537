/*
 * Extends ContentArg with three runtime calls, notifyActionEnd, notifyActionFailed and restartFsm,
 * which takes a RestartType, plus a read-only DoneAction flag.
 */
namespace via.fsm
{
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class ActionArg : ContentArg
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void notifyActionEnd();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void notifyActionFailed();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void restartFsm(RestartType type);

        // Properties
        public extern bool DoneAction { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
    }
}
