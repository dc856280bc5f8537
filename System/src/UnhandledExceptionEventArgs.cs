/*
 * Event data carrying an exception as a plain object, so a value that is not an Exception can be
 * stored; ExceptionObject returns it as passed to the constructor.
 */
using System;

namespace System
{
public class UnhandledExceptionEventArgs : EventArgs
{
  object mException;

  public object ExceptionObject 
  {
    get 
    {
      return mException;
    } 
  }

  public bool IsTerminating 
  {
    get 
    {
      return false;
    }
  }

  public UnhandledExceptionEventArgs(object exception, bool isTerminating)
  {
    mException = exception;
  }
}
}
