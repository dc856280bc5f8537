/*
 * Defines a native-backed FSM action: its start, update and end overrides are internal calls, and
 * its Variable name, Guid, float Value and ActionEnd flag are extern properties stored in the
 * engine.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class SetFloat : via.fsm.Action
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern string Variable { get; set; }

        public extern System.Guid Guid { get; set; }

        public extern float Value { get; set; }

        public extern bool ActionEnd { get; set; }
    }
    
}
