/*
 * Healing item that restores health on use and drives the looping effects tied to it. It
 * implements IWeaponItemUsable, so WeaponItem forwards isUsable and use to it. It also subscribes
 * to WeaponItem's start and end events to switch on the recovery effect and the player's own
 * recovery effect. Two leg-cure effects, long and short, are toggled by separate request calls.
 * All three loop controllers are ticked every update.
 */
using via;
using via.attribute;
using via.motion;
using via.navigation;
using via.physics;

namespace app
{
    /// <summary>
    /// 回復オーラとエフェクト
    /// </summary>
    public class WeaponRemedyAppend : DoomsBehavior, IWeaponItemUsable
    {
        //エフェクトID
        private static readonly EffectID RecoveryEffectID = new EffectID(0, 0);
        private static readonly EffectID CureLegLongEffectID = new EffectID(0, 1);
        private static readonly EffectID CureLegShortEffectID = new EffectID(0, 2);

        //回復量
        [DataMemberAttribute, DescriptionAttribute("回復量")]
        private float RecoveryValue;

        //参照
        private WeaponItem WeaponItem;
        private ObjectEffectManager ObjectEffectManager;
        private IPlayerOrder PlayerOrder;

        //Controller
        private PlayerUtil.LoopEffectController Recovery;
        private PlayerUtil.LoopEffectController CureLegLong;
        private PlayerUtil.LoopEffectController CureLegShort;

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();

            // The controllers are built after gatherComponents, so they receive the
            // ObjectEffectManager found on this object.
            Recovery = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, RecoveryEffectID);
            CureLegLong = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, CureLegLongEffectID);
            CureLegShort = new PlayerUtil.LoopEffectController(this.ObjectEffectManager, CureLegShortEffectID);

            if (WeaponItem != null)
            {
                // Without a WeaponItem the use events are never received, so the recovery effect
                // is never switched on by use.
                WeaponItem.UseStartHandler += onUseStart;
                WeaponItem.UseEndHandler += onUseEnd;
            }
        }

        public override void update()
        {
            base.update();

            // Ticking all three controllers every frame keeps their effects in step with their
            // activate and deactivate state.
            Recovery.update();
            CureLegLong.update();
            CureLegShort.update();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// 使用可能か
        /// </summary>
        public bool isUsable(GameObject user)
        {
            ICharacterStatus characterStatus = Util.getCharacterStatus<ICharacterStatus>(user);
            if (characterStatus == null)
            {
                return false;
            }
            // Usable only below full health; e.g. 100 of 100 is refused, 99 of 100 is allowed. A
            // user without a character status is refused.
            return characterStatus.health < characterStatus.maxHealth;
        }

        /// <summary>
        /// 使用
        /// </summary>
        public bool use(GameObject user)
        {
            ICharacterOrder characterOrder = Util.getCharacterOrder<ICharacterOrder>(user);
            if (characterOrder != null)
            {
                //回復
                characterOrder.recoveryHealth(RecoveryValue);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 足回復要求（始点）
        /// </summary>
        public void requestCureLegStart(bool isLong)
        {
            // Only one variant is activated per request, but requestCureLegEnd stops both.
            if (isLong)
            {
                CureLegLong.activate();
            } else
            {
                CureLegShort.activate();
            }
        }

        /// <summary>
        /// 足回復要求（終点）
        /// </summary>
        public void requestCureLegEnd()
        {
            CureLegLong.deactivate();
            CureLegShort.deactivate();
        }

        /// <summary>
        /// 使用開始時通知を受け取るハンドラ
        /// </summary>
        private void onUseStart(GameObject user)
        {
            Recovery.activate();

            // The order is cached so onUseEnd can switch off the effect on the same user; a
            // non-player user leaves it null.
            PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(user);
            if(PlayerOrder != null)
            {
                PlayerOrder.activateRecoveryEffect();
            }
        }

        /// <summary>
        /// 使用終了時通知を受け取るハンドラ
        /// </summary>
        private void onUseEnd()
        {
            Recovery.deactivate();

            if(PlayerOrder != null)
            {
                PlayerOrder.deactivateRecoveryEffect();
            }
        }

        /// <summary>
        /// コンポーネント参照取得
        /// </summary>
        private void gatherComponents()
        {
            WeaponItem = GameObject.getComponent<WeaponItem>();
            ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
        }

        /// <summary>
        /// コンポーネント参照開放
        /// </summary>
        private void releaseComponents()
        {
            WeaponItem = null;
            ObjectEffectManager = null;
            // Clearing PlayerOrder drops the cached user along with the components.
            PlayerOrder = null;
        }
    }
}
