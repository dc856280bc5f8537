/*
 * Action that holds a bool status, a Guid, a DataSetOn SetMethod mode and a NotifyNodeEnd flag,
 * all stored natively. Its start, update, end and onNodeEndNotified hooks are native overrides of
 * Action. Status is reached through getStatus and setStatus, while the other settings are extern
 * properties, so every read and write crosses into native code.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class SetBool : via.behaviortree.Action
{
    /// <summary>
    /// Mirrors a bool as an int, with False 0 and True 1. setStatus passes the integer through as
    /// is, so a value such as (Status)2 is not rejected in C#.
    /// </summary>
    [via.attribute.NativeType]
    public enum Status : int
    {
        False = 0,
        True = 1,
    }

    /// <summary>
    /// Actionの終了時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void end(via.behaviortree.ActionArg arg);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern SetBool.Status getStatus();

    /// <summary>
    /// The type is written as global::System.Guid so the name binds to the framework type even if a
    /// member named System exists in an enclosing via namespace.
    /// </summary>
    public extern global::System.Guid Guid
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void onNodeEndNotified(via.behaviortree.ActionArg arg);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setStatus(SetBool.Status s);

    /// <summary>
    /// Actionの開始時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.ActionArg arg);

    public extern bool NotifyNodeEnd
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// 値の代入方法を指定
    /// </summary>
    public extern DataSetOn SetMethod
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
