/*
 * Action that carries an int Value together with a Guid, a DataSetOn SetMethod mode and a
 * NotifyNodeEnd flag, all stored natively and reached through extern properties. Its start,
 * update, end and onNodeEndNotified hooks are native overrides of Action. It has the same members
 * as SetFloat and differs only in the type of Value.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class SetInt : via.behaviortree.Action
{
    /// <summary>
    /// Actionの終了時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void end(via.behaviortree.ActionArg arg);

    /// <summary>
    /// global:: keeps Guid bound to the framework type rather than to any System member in an
    /// enclosing via namespace.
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
    /// Value is a 32-bit int. The setter accepts anything from -2147483648 to 2147483647 and does
    /// no range check in C#, so any limit is applied only by native code.
    /// </summary>
    public extern int Value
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
