/*
 * Declares a deprecated native base type whose type checks and string form come from internal
 * calls; the generic isSame overload only turns its type argument into a System.Type and forwards
 * to the Type overload.
 */
using System;
using System.Runtime.CompilerServices;

namespace via
{
     [via.attribute.NativeType]
     [System.ObsoleteAttribute("via.Object is deprecated.  Use \'object\' instead.")]
     public abstract class Object
     {
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern bool isSame(System.Type info);
          public bool isSame<T0>()
          {
               System.Type info = typeof(T0);
               return isSame(info);
          }
          [MethodImpl(MethodImplOptions.InternalCall)]
          public extern bool isSame(System.UInt32 type_id);
          [MethodImpl(MethodImplOptions.InternalCall)]
          public override extern System.String ToString();
          public virtual extern System.Type TypeInfo { get; }
     }

}
