/*
 * Declares selector enums: query types All and Start, the single selector kind Graph, and
 * SelectTiming. In SelectTiming, Invalid = 0 keeps a zeroed value from reading as BeforeAction or
 * AfterAction.
 */
using System.Runtime.CompilerServices;

namespace via.fsm
{
    [via.attribute.NativeType]
    public enum StateQueryType
    {
        All = 0,
        Start,
    }

    [via.attribute.NativeType]
    public enum FsmSelectorType
    {
        Graph = 0
    }

    [via.attribute.NativeType]
    public enum SelectTiming
    {
        Invalid = 0,

        BeforeAction,
        AfterAction,
    }
}
