/*
 * Behavior tree action whose start, update and end hooks are all native overrides of Action,
 * configured by Text, Color and Position. None of these properties has a managed backing field:
 * each read or write is a native call, and no C# code runs between setting a value and the next
 * hook call.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class DrawString : via.behaviortree.Action
{
    /// <summary>
    /// Actionの終了時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void end(via.behaviortree.ActionArg arg);

    public extern via.Color Color
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Actionの開始時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.ActionArg arg);

    /// <summary>
    /// Text is passed to native code as a managed string. No null or empty check happens in C#, so
    /// whatever is assigned reaches the native setter unchanged.
    /// </summary>
    public extern string Text
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public extern via.Point Position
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
