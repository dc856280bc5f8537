/*
 * Base of ActionArg, ConditionArg and SelectorArg. It carries the owner Component and GameObject
 * plus two uint handle fields, and it can look up another component by System.Type through the
 * runtime host.
 */
namespace via.fsm
{
    using System;
    using System.Runtime.CompilerServices;
    using via;

    [via.attribute.NativeType]
    public class ContentArg
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern Component getComponent(Type typeinfo);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public extern void setOwnerComponentPtr(Component component_ptr);

        // Properties
        public extern Component OwnerComponent { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern GameObject OwnerGameObject { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern uint HandleID { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern uint HandleAttribute { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed wrapper over getComponent(Type). It passes typeof(T) and casts with as, so both a
        /// null result and a component that is not a T come back as null instead of throwing.
        /// </summary>
        public T getComponent<T>() where T: Component
        {
            Component component = this.getComponent(typeof(T));
            return (component as T);
        }
    }
}
