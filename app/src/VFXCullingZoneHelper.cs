/*
 * Caches the EnvironmentEffectManager components found in the main scene for culling code that
 * needs the scene's initial effects. gatherInitialEffects fills the cache. doLateUpdate clears it
 * whenever neither this nor the previous late update was paused, so the cache only outlives paused
 * stretches of play.
 */
using via;

namespace app {
/** 
 * カリングゾーンに限らず、VFXカリングに関する機能を拡充する。
 * シーンに配置されたDirectionalLight、Volumetric、PostRemap、Decalsなどのエフェクトコンポーネントを、
 * カリングゾーン内部に補完するためにカリングを行う場合は、
 * 初回VFXカリング処理前に VFXCullingZoneHelper.Singleton.gatherInitialEffects() を呼び出すこと。
 */
public class VFXCullingZoneHelper : SingletonBehavior<VFXCullingZoneHelper>
{
    EnvironmentEffectManager[] InitialEnvironmentEffectManagers;

    bool IsOldPause;

    /// <summary>
    /// Null until gatherInitialEffects runs, and null again after doLateUpdate clears it.
    /// </summary>
    public EnvironmentEffectManager[] initialEnvironmentEffectManagers
    {
        get { return InitialEnvironmentEffectManagers; }
    }

    public void gatherInitialEffects()
    {
        InitialEnvironmentEffectManagers = via.SceneManager.MainScene.findComponents<EnvironmentEffectManager>();
    }

    protected override void doLateUpdate()
    {
        base.doLateUpdate();

        if (!SingletonBehavior<GameManager>.Instance.IsPause && !IsOldPause)
        {
            InitialEnvironmentEffectManagers = null;   // ポーズ中でなければ、配列をクリアして次回のカリング処理で再検索する
        }
        // Stored after the check so that the next frame compares against this frame's pause state.
        IsOldPause = SingletonBehavior<GameManager>.Instance.IsPause;
    }
}
}
