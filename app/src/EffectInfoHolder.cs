/*
 * Behavior that only holds a settable creator game object.
 */
namespace app
{
    public class EffectInfoHolder : via.Behavior
    {
        // このエフェクトオブジェクト（エフェクトファイル）を生成したゲームオブジェクト
        public via.GameObject creator { get; set; }
    }
}
