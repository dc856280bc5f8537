/*
 * Derives a deprecated class from via.Object and redeclares ToString as an internal call, so the
 * runtime produces its text.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.clr
{
     [via.attribute.NativeType]
     [System.ObsoleteAttribute("via.clr.ManagedObject is deprecated.  Use \'object\' instead.")]
     public class ManagedObject : via.Object
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public override extern System.String ToString();
     }

}
