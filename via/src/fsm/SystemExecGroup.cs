/*
 * Declares two system execution groups, Fsm 0 and MotionFsm 1; SystemExecGroupNum equals 2, their
 * count.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public enum SystemExecGroup
    {
        Fsm = 0,
        MotionFsm,
        SystemExecGroupNum,
    }
}
