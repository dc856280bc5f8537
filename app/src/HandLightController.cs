using via;
using via.attribute;
using via.render;
using app.Collision;
using app;

namespace app
{
public class HandLightController : DoomsBehavior
{
    /// <summary>
    /// ライト制御用コンポーネント
    /// </summary>
    private IESLight Light;

    /// <summary>
    /// ライトの初期輝度
    /// </summary>
    private float Intensity;

    /// <summary>
    /// ライトの参照有効距離
    /// </summary>
    private float ReferenceEffectiveRange;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doAwake()
    {
        base.doAwake();

        // ライト制御用コンポーネントの収集
        gatherComponents();
    }

    /// <summary>
    /// 開始
    /// </summary>
    protected override void doStart()
    {
        base.doStart();

        if (Light != null) {
            // Values read at start are the baseline that resetControl later restores; they stay
            // zero if no IESLight was found.
            Intensity = Light.Intensity;
            ReferenceEffectiveRange = Light.ReferenceEffectiveRange;
        }
    }

    /// <summary>
    /// 破棄時の処理
    /// </summary>
    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        // 保持している各コンポーネントの参照を解除
        releaseComponents();
    }

    /// <summary>
    /// Restores the brightness and range captured in doStart, undoing any change other code made to
    /// the light.
    /// </summary>
    public void resetControl()
    {
        // ライトのパラメータを設定データに合わせる
        applyData();
    }

    /// <summary>
    /// ライト制御用のコンポーネントの収集
    /// </summary>
    private void gatherComponents()
    {
        Light = GameObject.getComponent<IESLight>();
    }

    /// <summary>
    /// コンポーネントの参照を解除
    /// </summary>
    private void releaseComponents()
    {
        // Dropping the reference makes applyData a no-op after destruction.
        Light = null;
    }

    /// <summary>
    /// ライトに情報を反映
    /// </summary>
    private void applyData()
    {
        // With no IESLight on this object the reset does nothing.
        if (Light == null) {
            return;
        }
        Light.Intensity = Intensity;
        Light.ReferenceEffectiveRange = ReferenceEffectiveRange;
    }
}
} // namespace app
