/*
 * Declares a native FSM action whose lifecycle overrides and Status accessors are internal calls.
 * Its Variable name, Guid and ActionEnd flag are extern properties kept on the native side.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class SetBool : via.fsm.Action
    {
        /// <summary>
        /// Backed by int with explicit values 0 and 1, which fixes the numbers passed through
        /// getStatus and setStatus.
        /// </summary>
        [NativeType()]
        public enum Status : int
        {
            False = 0,
            True = 1,
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern via.fsm.action.SetBool.Status getStatus(  );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setStatus( via.fsm.action.SetBool.Status s );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern string Variable { get; set; }

        public extern System.Guid Guid { get; set; }

        public extern bool ActionEnd { get; set; }
    }
    
}
