/*
 * Abstract base for GUI objects whose methods and properties are extern, implemented by the host
 * runtime rather than in C#, exposing visibility flags, a priority and links to a parent control
 * and neighbouring objects.
 */
namespace via.gui
{
    using System;

    [via.attribute.NativeType]
    public abstract class PlayObject
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void copyProperties(PlayObject obj);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void remove();

        protected PlayObject()
        {
        }

        /// <summary>
        /// Converts to true for any non-null reference, so callers can test an object directly in a
        /// condition.
        /// </summary>
        public static implicit operator bool(PlayObject obj)
        {
            return !(obj == null);
        }


        public extern String Name { get; }
        public extern bool Visible { get; set; }
        public extern bool HitVisible { get; set; }
        public extern bool DataBind { get; set; }
        public extern UInt16 Priority { get; set; }
        public extern Control Parent { get; }
        public extern PlayObject Next { get; }
        public extern PlayObject Prev { get; }
    }
}
