/*
 * An abstract fsm action whose only member, the start override, is a native InternalCall.
 */
namespace via.wwise {
[via.attribute.NativeType]
public abstract class SetState : via.fsm.Action {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void start(via.fsm.ActionArg arg);
}
}
