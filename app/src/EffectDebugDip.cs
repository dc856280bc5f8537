/*
 * Provides overridable switches for effect debug display. The effect sphere is drawn only in a
 * construct scene, while the icon and lighting switches return false. EffectDebugCustom inherits
 * all of them unchanged.
 */
namespace app
{
    /// <summary>
    /// エフェクトで使うデバッグ表示をまとめたやつ
    /// 
    /// </summary>
    public class EffectDebugDip
    {
        /// <summary>
        /// メインシーンでのアイコン表示
        /// </summary>
        public virtual bool isDrawIconOnMainScene
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// エフェクト範囲球
        /// </summary>
        public virtual bool isDrawEffectSphere
        {
            get
            {
                // Follows the current scene's Construct flag, read again on each access.
                return via.SceneManager.CurrentScene.Construct;
            }
        }

        /// <summary>
        /// ライティング切るか
        /// </summary>
        public virtual bool isLightDisable
        {
            get
            {
                return false;
            }
        }
    }

    public class EffectDebugCustom : EffectDebugDip
    {
    }



}
