/*
 * Abstract base with no members; its protected constructor lets only subclasses create instances.
 */
using System;

namespace System
{
  [Serializable]
  public abstract class TimeZone
  {
    protected TimeZone()
    {
    }
  }
}
