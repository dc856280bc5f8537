/*
 * Action that holds a Text message and a TraceType severity, both stored natively, with start,
 * update and end implemented as native overrides of Action. Nothing in C# formats or emits the
 * text; the properties only carry it to the native side.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class Trace : via.behaviortree.Action
{
    /// <summary>
    /// Severities are numbered Info 0, Warning 1 and Error 2. The Type setter passes the integer
    /// through, so an out-of-range cast such as (TraceType)3 is not rejected in C#.
    /// </summary>
    [via.attribute.NativeType]
    public enum TraceType : int
    {
        Info = 0,
        Warning = 1,
        Error = 2,
    }

    /// <summary>
    /// Actionの終了時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void end(via.behaviortree.ActionArg arg);

    /// <summary>
    /// Actionの開始時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.ActionArg arg);

    public extern string Text
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public extern Trace.TraceType Type
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Actionの更新時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void update(via.behaviortree.ActionArg arg);
}
