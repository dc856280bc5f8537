/*
 * Em8520's action controller. Awake registers eleven command actions and captures the starting
 * scale. A scale animation, started with setAdjustScale or its Min and Max shortcuts, is advanced
 * in doUpdate, and the timer is cleared once it completes. Damage plays the Damage action, drops
 * the pending damage and resets the resist controller. Resist only drops damage, and death
 * requests the Dead action. onAppear clears the appeared flag, and calcDamageRate logs the scaled
 * damage while returning the base rate.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.wwise;
using System.Runtime.CompilerServices;

namespace app
{
    [MenuCategoryAttribute("Behavior/Enemy/Em8520/")]
    public class Em8520ActionController : EnemyActionController
    {
        protected Em8520Status MyStatus;
        bool IsForbidDamageReaction;
        public vec3 originalScale { get; private set; }
        public Quaternion originalRotation { get; set; }
        public override bool isForbidDamageReaction { get { return IsForbidDamageReaction; } set { IsForbidDamageReaction = value; } }

        float AdjustStartScale;
        float TargetScale;
        TinyTimer AdjustScaleTimer = new TinyTimer();

        protected override void doAwake()
        {
            base.doAwake();

            MyCommandActionContainer.add<Em8520.Action.Idle>();
            MyCommandActionContainer.add<Em8520.Action.Damage>();
            MyCommandActionContainer.add<Em8520.Action.Dead>();
            MyCommandActionContainer.add<Em8520.Action.Appear>();
            MyCommandActionContainer.add<Em8520.Action.KnockAttack>();
            MyCommandActionContainer.add<Em8520.Action.BiteAttack>();
            MyCommandActionContainer.add<Em8520.Action.BiteAttackReady>();
            MyCommandActionContainer.add<Em8520.Action.StraightAttack>();
            MyCommandActionContainer.add<Em8520.Action.StraightAttackLong>();
            MyCommandActionContainer.add<Em8520.Action.StraightAttackReady>();
            MyCommandActionContainer.add<Em8520.Action.StraightAttackLongReady>();

            MyStatus = GameObject.getCharacterStatus<Em8520Status>();
            // Base for all scale adjustments; TargetScale and AdjustStartScale are ratios of this
            // value.
            originalScale = GameObject.Transform.LocalScale;
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            updateAdjustScale();
        }

        public override void onAppear(int appearType)
        {
            base.onAppear(appearType);
            // Clears the appeared flag after the base appear handling, so each appear starts
            // unappeared.
            MyStatus.isAppeared = false;
        }

        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        public void setAdjustScale(float targetScale, float adjustTime)
        {
            TargetScale = targetScale;
            // The start ratio comes from the x axis only, which assumes uniform scale. For
            // example, a current x of 0.6 against an original of 1.2 gives 0.5.
            AdjustStartScale = GameObject.Transform.LocalScale.x / originalScale.x;
            AdjustScaleTimer.set(adjustTime, false, TinyTimer.Mode.Up);
        }

        public void setAdjustScaleMin(float adjustTime)
        {
            // Shrinks to 5% of the original scale rather than to zero.
            setAdjustScale(0.05f, adjustTime);
        }

        public void setAdjustScaleMax(float adjustTime)
        {
            setAdjustScale(1.0f, adjustTime);
        }

        public override float calcDamageRate(Collision.HitController.DamageInfo damageInfo)
        {
            float damageRate = base.calcDamageRate(damageInfo);
            // Logs the damage after the rate is applied; the rate itself is returned unchanged.
            via.debug.infoLine("Damage: " + (damageInfo.Damage * damageRate));
            return damageRate;
        }

        protected override void requestResistAction(ResistResultSet resultSet)
        {
            forgetDamage();
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            myCommandActionController.requestCommandAction(new ActionCode((int)Em8520.Action.ActionNo.Damage));
            forgetDamage();
            // Resist state is reset only after a damage action. The resist-only path in
            // requestResistAction just drops the damage.
            enemyResistController.resetAll(true, true);
        }

        protected override void requestDeadAction()
        {
            myCommandActionController.requestCommandAction(new ActionCode((int)Em8520.Action.ActionNo.Dead));
        }

        void updateAdjustScale()
        {
            // Once cleared after completion, the timer reports unset and this method stops writing
            // the scale until the next setAdjustScale.
            if (AdjustScaleTimer.isSet)
            {
                if (AdjustScaleTimer.checkUpdate())
                {
                    GameObject.Transform.LocalScale = originalScale * TargetScale;
                    AdjustScaleTimer.clear();
                }
                else
                {
                    // Interpolates the ratio linearly. For example, from 0.5 toward 1.0 at timer
                    // ratio 0.4 gives 0.7 of the original scale.
                    GameObject.Transform.LocalScale = originalScale * math.lerp(AdjustStartScale, TargetScale, AdjustScaleTimer.timerRatio);
                }
            }
        }

    }

}
