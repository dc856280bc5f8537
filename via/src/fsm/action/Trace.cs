/*
 * Declares a native-backed FSM action whose lifecycle overrides are internal calls, configured by
 * an extern Text string and a Type drawn from the nested TraceType enum.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class Trace : via.fsm.Action
    {
        /// <summary>
        /// Backed by int with explicit values 0, 1 and 2, the numbers exchanged with the native
        /// side through the Type property.
        /// </summary>
        [NativeType()]
        public enum TraceType : int
        {
            Info = 0,
            Warning = 1,
            Error = 2,
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern string Text { get; set; }

        public extern via.fsm.action.Trace.TraceType Type { get; set; }
    }
    
}
