/*
 * Rendering component whose only managed member is a native Enabled flag.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class FXAA : Component
    {
        public extern Boolean Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
