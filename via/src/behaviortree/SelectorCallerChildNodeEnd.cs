/*
 * Selector caller whose open hook (start) and child-transition check (evaluate) both run in native
 * code through InternalCall overrides of SelectorCaller. The only setting C# can reach is a
 * CheckType value, read through getCheckType and written through setCheckType, and neither call
 * keeps any managed state.
 */
namespace via.behaviortree;

[via.attribute.NativeType]
public class SelectorCallerChildNodeEnd : via.behaviortree.SelectorCaller
{
    /// <summary>
    /// Int-backed with pinned numbers, AnyNode 0 and AllNode 1. The integer, not the name, is what
    /// getCheckType and setCheckType pass across the native boundary, so renumbering changes what
    /// native code receives.
    /// </summary>
    [via.attribute.NativeType]
    public enum CheckType : int
    {
        AnyNode = 0,
        AllNode = 1,
    }

    /// <summary>
    /// 子ノードに移る条件をチェックして、満たしていればtrueを満たしていなければfalseを返します。
    /// </summary>
    /// <argument name="arg_ptr">コールバック関数ポインター(SelectorCallerの引数(4byte))</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override bool evaluate(via.behaviortree.SelectorCallerArg arg_ptr);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern SelectorCallerChildNodeEnd.CheckType getCheckType();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setCheckType(SelectorCallerChildNodeEnd.CheckType t);

    /// <summary>
    /// Selectorが開かれるタイミングで呼び出されます
    /// </summary>
    /// <argument name="arg_ptr">コールバック関数ポインター(SelectorCallerの引数(4byte))</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.SelectorCallerArg arg_ptr);
}
