/*
 * Exposes a name and an integer value whose getters and setters are all extern InternalCall
 * members, so every read and write goes straight to native code.
 */
using System.Runtime.CompilerServices;
using System;

namespace via.wwise
{
    [via.attribute.NativeType]
    public class WwiseFreeAreaElement
    {
        public extern System.String Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern System.Int32 Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
