/*
 * Declares a state machine condition backed by the runtime host. evaluate takes a ConditionArg and
 * returns a bool, clearCondition takes any ContentArg, and getCondition and setCondition read and
 * write a stored bool. evaluate and clearCondition are virtual, so a C# subclass can replace them.
 * The expression is referred to by a Guid together with an ExpressionReferenceType.
 */
namespace via.fsm
{
    using System;
    using System.Runtime.CompilerServices;

    [via.attribute.NativeType]
    public class Condition
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void clearCondition(ContentArg arg);
        /// <summary>
        /// Takes the narrower ConditionArg, while clearCondition accepts any ContentArg.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool evaluate(ConditionArg arg_ptr);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern bool getCondition();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setCondition(bool cond);

        // Properties
        public extern uint UID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get;[MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern bool Enabled { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern Guid Expression { [MethodImplAttribute(MethodImplOptions.InternalCall)] get;[MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern ExpressionReferenceType ExpressionReferenceType { [MethodImplAttribute(MethodImplOptions.InternalCall)] get;[MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern string Name { [MethodImplAttribute(MethodImplOptions.InternalCall)] get;[MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
