/*
 * Enums for ending effects: how an effect ends, and what happens when its parent disappears or its
 * provider is destroyed.
 */
namespace app
{
    public class EffectCommonDefine
    {
        /// <summary>
        /// エフェクトの終了で使用する
        /// Killはすぐに削除する
        /// Finishは徐々に演出をフェードアウトさせて削除する
        /// </summary>
        public enum EffectEndType
        {
            Kill,
            Finish
        }

        public enum EffectActionOnParentDisappear
        {
            None,

            Finish,

            Kill,

            Unparent
        }

        /// <summary>
        /// Read in onDestroyForEffectSystem, where None leaves the effects running.
        /// </summary>
        public enum EffectActionOnProviderDestroy
        {
            None,

            Finish,

            Kill
        }
    }
}
