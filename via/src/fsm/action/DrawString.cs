/*
 * Declares a native-backed FSM action whose start, update and end lifecycle overrides are internal
 * calls; its Text, Position and Color properties are extern and read and written in the engine.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class DrawString : via.fsm.Action
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern string Text { get; set; }

        public extern via.Point Position { get; set; }

        public extern via.Color Color { get; set; }
    }
    
}
