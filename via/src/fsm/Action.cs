/*
 * Declares a state machine action as a class whose members all run in the runtime host through
 * InternalCall. The five lifecycle hooks are prestart, start, preupdate, update and end, and each
 * takes an ActionArg. The hooks are virtual, so a C# subclass can override them. Enabled,
 * Modified, UID and ListNo can be read and written, and getActionInfo turns an ActionArg into an
 * ActionInfo of ids.
 */
namespace via.fsm
{
    using System;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class Action
    {
        /// <summary>
        /// Takes another Action as its source and, unlike the hooks, is not virtual, so subclasses
        /// cannot replace it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void copy(Action source_ptr);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void end(ActionArg arg);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern ActionInfo getActionInfo(ActionArg arg);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void prestart(ActionArg arg);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void preupdate(ActionArg arg);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void start(ActionArg arg);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void update(ActionArg arg);

        // Properties
        public extern bool Enabled { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool Modified { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern uint UID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern byte ListNo { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Two-valued switch: Off is 0 and On is 1.
        /// </summary>
        [via.attribute.NativeType]
        public enum SwitchSetting
        {
            Off,
            On = 1
        }
    }
}
