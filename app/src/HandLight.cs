/*
 * Plays a sound on the hand light each time the player's equip manager reports that the light
 * power changed. doStart subscribes to the manager's event, and doOnDestroy unsubscribes.
 */
using via;
using via.render;
using via.attribute;

using app.Collision;
using app.Havok;


namespace app
{
    // ハンドライト
    [MenuCategory("Behavior/Weapons")]
    public class HandLight : Weapon
    {
        /// <summary>
        /// Null when no player or no EquipManager was found; then no light-change sounds ever play.
        /// </summary>
        private EquipManager _PlayerEquipManager = null;
        
        // WwiseContainerApp.
        private WwiseContainerApp _WwiseContainerApp = null;

        //--------------------------------.
        // 標準機能
        //--------------------------------.
        #region 標準機能
        protected override void doStart()
        {
            base.doStart();
            // Looks up the player once at start, so a player added later is not picked up.
            GameObject playerGO = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if (playerGO)
            {
                _PlayerEquipManager = playerGO.getComponent<EquipManager>();
                if(_PlayerEquipManager)
                {
                    _PlayerEquipManager.OnLightPowerChanged += onLightStatusChanged;
                }
            }

            _WwiseContainerApp = GameObject.getComponent<WwiseContainerApp>();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            // Unsubscribes so the manager does not keep calling a destroyed light.
            if (_PlayerEquipManager) _PlayerEquipManager.OnLightPowerChanged -= onLightStatusChanged;
        }
        #endregion
        //--------------------------------.
        // 標準機能
        //--------------------------------.


        #region 自作処理
        // ライトの状態が変更されたら音を鳴らす.
        private void onLightStatusChanged(bool flag)
        {
            // One trigger plays when the flag is true and the other when it is false.
            triggerSE(flag ? 2271336152u : 2045940251u);
        }


        // サウンドトリガー.
        private void triggerSE(uint hash)
        {
            // Skips the sound when the object has no WwiseContainerApp.
            if (!_WwiseContainerApp) return;

            _WwiseContainerApp.trigger(hash);
        }


        #endregion
        // 自作処理
        //--------------------------------.
    }
}
