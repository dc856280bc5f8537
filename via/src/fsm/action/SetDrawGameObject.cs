/*
 * Declares an FSM action whose start, update and end run natively; it is configured by a Draw
 * property of type Action.SwitchSetting and a GameObject property of type GameObjectRef, both
 * extern.
 */
using System;
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.action
{
    [NativeType()]
    public class SetDrawGameObject : via.fsm.Action
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void end( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void start( via.fsm.ActionArg arg );

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern void update( via.fsm.ActionArg arg );

        public extern via.fsm.Action.SwitchSetting Draw { get; set; }

        public extern via.GameObjectRef GameObject { get; set; }
    }
    
}
