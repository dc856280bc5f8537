/*
 * Holds a draw flag and a target screen position that other code sets; each update calls
 * drawTargetPoint, which returns at once when DrawFlag is false.
 */
namespace app;

using via;
using via.attribute;

/// <summary>
/// コンポーネント:[プレイヤー]ターゲットポイント
/// </summary>
[UpdateOrder(0)]
[MenuCategory("Behavior/Player/")]
public class TargetPoint : DoomsBehavior
{
    /// <summary>
    /// Backing field for DrawFlag; it starts false, so nothing passes the draw check until the flag
    /// is set.
    /// </summary>
    private bool _DrawFlag = false;
    [Description("描画フラグ")]
    public bool DrawFlag
    {
        get
        {
            return _DrawFlag;
        }
        set
        {
            _DrawFlag = value;
        }
    }
    [Description("対象座標")]
    public vec3 TargetScreenPos { get; set; }

    protected override void doAwake()
    {
        base.doAwake();
    }

    protected override void doStart()
    {
        base.doStart();
    }
    public override void update()
    {
        drawTargetPoint();
    }

    /// <summary>
    /// ターゲットポイント描画
    /// </summary>
    private void drawTargetPoint()
    {
        if (!DrawFlag)
        {
            return;
        }
    }
}
