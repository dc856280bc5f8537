/*
 * Action that carries a float Value together with a Guid, a DataSetOn SetMethod mode and a
 * NotifyNodeEnd flag, all stored natively and reached through extern properties. Its start,
 * update, end and onNodeEndNotified hooks are native overrides of Action. It has the same members
 * as SetInt, and only the value type differs: a float property here, an int property in SetInt,
 * and a Status enum with methods in SetBool.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class SetFloat : via.behaviortree.Action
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
    /// Value is a single-precision float, so not every integer above 2^24 (16777216) can be held
    /// exactly. For example, 16777217 assigned here is stored as 16777216 before it ever reaches
    /// native code.
    /// </summary>
    public extern float Value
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
