/*
 * Declares delegate types for callbacks with up to three arguments: Action returns nothing, Func
 * returns a result, and Comparison, Converter and AsyncCallback serve sorting, conversion and
 * async completion. The in and out markers make parameters contravariant and results covariant.
 */
namespace System
{
  public delegate void Action();
  public delegate void Action<in T>(T obj);
  public delegate void Action<in T1, in T2>(T1 arg1, T2 arg2);
  public delegate void Action<in T1, in T2, in T3>(T1 arg1, T2 arg2, T3 arg3);

  public delegate void AsyncCallback(IAsyncResult ar);

  public delegate int Comparison<in T>(T x, T y);

  public delegate TO Converter<in TI, out TO>(TI input);

  public delegate TResult Func<out TResult>();
  public delegate TResult Func<in T, out TResult>(T arg);
  public delegate TResult Func<in T1, in T2, out TResult>(T1 arg1, T2 arg2);
  public delegate TResult Func<in T1, in T2, in T3, out TResult>(T1 arg1, T2 arg2, T3 arg3);
}
