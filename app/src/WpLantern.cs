/*
 * Lantern weapon that handles its effect, chain sway and ragdoll as it is held or dropped.
 * Equipping starts the use effect when none is running, enables the chain, and restarts a ragdoll
 * that had already started. Dropping disables the chain and starts the ragdoll. Unequipping and
 * destruction finish the effect. A TimeLineKickerContainer found among the children can be
 * triggered on request.
 */
using via;
using via.motion;

namespace app
{
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public class WpLantern : Weapon
    {
        #region 参照
        private app.Havok.RagdollProps RagdollProps;
        private via.motion.Chain Chain;
        private ObjectEffectManager ObjectEffectManager;
        #endregion
        #region Effect
        /// <summary>
        /// Effectのハンドル
        /// </summary>
        CreatedEffectContainer Effect;
        /// <summary>
        /// Effect呼び出し用　対応のAELが必要
        /// </summary>
        EffectID UseEffectID = new EffectID(0, 0);
        #endregion
        #region TimeLineKicker
        TimeLineKickerContainer MyTimeLineKickerContainer;
        #endregion

        protected override void doAwake()
        {
            base.doAwake();
            RagdollProps = GameObject.getComponent<app.Havok.RagdollProps>();
            Chain = GameObject.getComponent<via.motion.Chain>();
            ObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();
            // The container is searched through all descendants, not only direct children.
            MyTimeLineKickerContainer = Util.getComponentInChildrenRecursively<TimeLineKickerContainer>(GameObject);
        }

        protected override void doOnDestroy()
        {
            // The effect is finished before the base teardown runs.
            FinishEffect();
            base.doOnDestroy();
        }
        /// <summary>
        /// 主にEm2000が手に持ったときに呼ばれる
        /// </summary>
        public override void onEquip(GameObject owner, CharacterDefine.Hand hand)
        {
            base.onEquip(owner, hand);

            // A new effect is requested only when there is none or the previous one has stopped
            // emitting, so repeated equips do not stack effects.
            if (Effect == null || Effect.isFinishedEmitting)
            {
                Effect = ObjectEffectManager.requestEffect(UseEffectID);
            }

            ChainEnabled(true);

            // A ragdoll is restarted only when it was already started, e.g. after an earlier drop.
            if (RagdollProps != null && RagdollProps.isStarted)
            {
                RagdollProps.reStart();
            }
        }

        protected override void offEquip()
        {
            base.offEquip();
            FinishEffect();
        }
        /// <summary>
        /// 主にEm2000が手に放したときに呼ばれる
        /// </summary>
        public override void drop()
        {
            base.drop();
            ChainEnabled(false);
            if (RagdollProps != null)
            {
                RagdollProps.startRagdoll();
            }
        }

        /// <summary>
        /// Chainの揺れの有効状態
        /// </summary>
        public void ChainEnabled(bool flag)
        {
            if (Chain != null)
            {
                Chain.Enabled = flag;
            }
        }

        public void FinishEffect()
        {
            if (Effect != null)
            {
                // finishAll is skipped when emission has already finished.
                if (!Effect.isFinishedEmitting)
                {
                    Effect.finishAll();
                }
            }
        }
        /// <summary>
        /// 所持武器TimeLineKickerContainerの稼働を要求する
        /// </summary>
        public void RequestTimeLineKickerContainer()
        {
            // The container is tested through its conversion to bool, so kickAll runs only when
            // one was found.
            if (MyTimeLineKickerContainer)
            {
                MyTimeLineKickerContainer.kickAll();
            }
        }
    }

    /// <summary>
    /// Registered as a separate weapon behavior with the same behavior as WpLantern.
    /// </summary>
    [via.attribute.MenuCategoryAttribute("Behavior/Weapons")]
    public class WpLanternBar : WpLantern
    {
    }
}
