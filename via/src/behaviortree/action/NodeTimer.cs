/*
 * Timer action whose lifecycle hooks run natively, configured by a Time float and a Unit chosen
 * through getUnit and setUnit. The same Time value is read in seconds or in frames depending on
 * Unit, so the two settings must be set together to mean what is intended.
 */
namespace via.behaviortree.action;

[via.attribute.NativeType]
public class NodeTimer : via.behaviortree.Action
{
    /// <summary>
    /// Int-backed, with Second 0 and Frame 1. setUnit passes that integer to native code, so a cast
    /// value outside 0 to 1 is not rejected in C#.
    /// </summary>
    [via.attribute.NativeType]
    public enum Unit : int
    {
        Second = 0,
        Frame = 1,
    }

    /// <summary>
    /// 秒単位またはフレーム単位で指定した時間が経つとtrueを返します
    /// </summary>
    public extern float Time
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Actionの終了時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void end(via.behaviortree.ActionArg arg);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern NodeTimer.Unit getUnit();

    /// <summary>
    /// Changing the unit does not rescale Time in C#. For example, after setUnit(Unit.Frame) a Time
    /// of 2 stays 2, but it is now counted in frames instead of seconds.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setUnit(NodeTimer.Unit u);

    /// <summary>
    /// Actionの開始時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern override void start(via.behaviortree.ActionArg arg);

    /// <summary>
    /// Actionの更新時に呼び出されます
    /// </summary>
    /// <argument name="arg">アクションの引数(4byte * 8)</argument>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public override extern void update(via.behaviortree.ActionArg arg);
}
