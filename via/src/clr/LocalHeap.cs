/*
 * Declares a native type carrying one constant, MaxAllocateSize, equal to 1024.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.clr
{
     [via.attribute.NativeType]
     public class LocalHeap
     {
          public const System.UInt32 MaxAllocateSize = 1024;
     }

}
