/*
 * Serializable class with no state and only a parameterless constructor.
 */
using System;

namespace System
{
  [Serializable]
  public class WeakReference : Object
  {
    public WeakReference()
    {
    }
  }
}
