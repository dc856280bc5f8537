/*
 * Selector caller whose transition check and open hook are native InternalCall overrides of
 * SelectorCaller, configured from C# only through the IntervalTime float. The shown code attaches
 * no unit or range to that value, and nothing in C# validates it.
 */
namespace via.behaviortree;

[via.attribute.NativeType]
public class SelectorCallerInterval : via.behaviortree.SelectorCaller
{
    /// <summary>
    /// Both accessors are native calls, so every read or write of IntervalTime crosses into the
    /// engine instead of touching a managed field.
    /// </summary>
    public extern float IntervalTime
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// 子ノードに移る条件をチェックして、満たしていればtrueを満たしていなければfalseを返します。
    /// </summary>
    /// <argument name="arg_ptr">コールバック関数ポインター(SelectorCallerの引数(4byte))</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override bool evaluate(via.behaviortree.SelectorCallerArg arg_ptr);

    /// <summary>
    /// Selectorが開かれるタイミングで呼び出されます
    /// </summary>
    /// <argument name="arg_ptr">コールバック関数ポインター(SelectorCallerの引数(4byte))</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.SelectorCallerArg arg_ptr);
}
