using via;
using via.attribute;
using via.render;
using app.Collision;
using app;

namespace app
{
[MenuCategoryAttribute("Behavior/Weapons")]
/// <summary>
/// ハンドライトの電源の制御をおこなう Behavior
/// </summary>
public class HandLightPowerController : DoomsBehavior
{
    /// <summary>
    /// ライト制御用コンポーネント
    /// </summary>
    private Light _Light;

    /// <summary>
    /// 点灯/消灯状態
    /// </summary>
    private bool _Power;

    /// <summary>
    /// 点灯/消灯状態
    /// </summary>
    public bool Power { get => _Power; set => _Power = value; }

    /// <summary>
    /// ライト制御用コンポーネント
    /// </summary>
    public Light Light { get => _Light; set => _Light = value; }

    /// <summary>
    /// 点灯状態の切替を行う。
    /// </summary>
    public void Switch()
    {
        Power = !Power;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();

        // ライト制御用コンポーネントの収集
        gatherComponents();

        // 最初は消灯しておく
        Power = false;
    }

    /// <summary>
    /// 遅延更新。
    /// 行列計算で親が起動した後に実行されます
    /// </summary>
    public override void lateUpdate()
    {
        // Power is applied every frame, so setting the property alone takes effect at the next
        // lateUpdate.
        updatePower();
    }

    /// <summary>
    /// ライト制御用のコンポーネントの収集
    /// </summary>
    private void gatherComponents()
    {
        Light = GameObject.getComponent<Light>();
    }

    /// <summary>
    /// 点灯状態をライトに反映
    /// </summary>
    private void updatePower()
    {
        if (Light == null) {
            return;
        }
        Light.Enabled = Power;
        // Drawing is toggled with the light so any visible mesh on the object turns off with the
        // beam.
        Light.GameObject.DrawSelf = Power;
    }
}
} // namespace app
