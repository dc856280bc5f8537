/*
 * Defines an FSM action with no managed logic: start, update and end run in the engine, and the
 * vec3 Addtion property is stored on the native side.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class AddRotation : via.fsm.Action
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern via.vec3 Addtion { get; set; }
    }
    
}
