/*
 * Static native type that exposes only its runtime type, through TypeInfo.
 */
using System;
using System.Runtime.CompilerServices;

namespace via.hid.detail
{
  [via.attribute.NativeType]
  public static class SceneObserver
  {
    public static extern Type TypeInfo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
