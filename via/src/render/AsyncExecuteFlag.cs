/*
 * Execution modes: Disable 0, CommandPriorityWait 1, NoWait 2.
 */
namespace via.render
{
    [via.attribute.NativeType]
    public enum AsyncExecuteFlag : int
    {
        Disable = 0,
        CommandPriorityWait,
        NoWait,
    }
}
