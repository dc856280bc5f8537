/*
 * Action and damage control for the Em8530 body. The action controller registers its command
 * actions and tweens the body's scale as a factor of the scale recorded at spawn. Each frame it
 * also updates every bustling tentacle. spawn shrinks the body to 5% and clears isAppeared, which
 * lets the Appear goal be chosen again. The damage controller sums the damage reported by all
 * tentacles each frame and hands the total to the think component.
 */
namespace app
{
    using System;
    using System.Runtime.CompilerServices;
    using via;
    using via.attribute;

    [MenuCategory("Behavior/Enemy/Em8530/")]
    public class Em8530ActionController : EnemyActionController
    {
        private TinyTimer AdjustScaleTimer = new TinyTimer();
        protected Em8530Think MyThink;
        protected Em8530Status MyStatus;
        private bool IsForbidDamageReaction;
        private float AdjustStartScale;
        private float TargetScale;

        protected override void doAwake()
        {
            base.doAwake();
            base.MyCommandActionContainer.add<Em8530.Action.Idle>();
            base.MyCommandActionContainer.add<Em8530.Action.Damage>();
            base.MyCommandActionContainer.add<Em8530.Action.Dead>();
            base.MyCommandActionContainer.add<Em8530.Action.Appear>();
            this.MyThink = base.GameObject.getComponent<Em8530Think>();
            this.MyStatus = Util.getCharacterStatus<Em8530Status>(base.GameObject);
            // Reference scale for the tween, taken at wake; spawn overwrites it from the spawned
            // object.
            this.originalScale = base.GameObject.Transform.LocalScale;
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            this.updateAdjustScale();
            this.MyThink.bustlingTentacleList.ForEach(tentacle => tentacle.updateAction());
        }

        public override bool finishDead(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            return base.finishDead(needChangeDeadbody, needOccludedCheck);
        }

        protected override bool isPossibleEnableDrawSelf()
        {
            bool isPossible = base.isPossibleEnableDrawSelf();
            // When the base allows drawing but no command action is running (currentActionNo is
            // -1), this returns false. If the base allows it and action 2 is running, it returns
            // true. If the base says false, the result stays false.
            return ((!isPossible || (base.myCommandActionController.currentActionNo != -1)) ? isPossible : false);
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            // Any damage plays action code 1 and the pending damage is forgotten immediately;
            // resultSet is not read.
            base.myCommandActionController.requestCommandAction(new ActionCode(1));
            base.forgetDamage();
        }

        protected override void requestDeadAction()
        {
            base.myCommandActionController.requestCommandAction(new ActionCode(2));
        }

        public override void spawn(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.spawn(info, option);
            this.originalScale = info.GameObject.Transform.LocalScale;
            // The body starts at 5% of its spawned scale: (2,2,2) becomes (0.1,0.1,0.1), which is
            // the same factor that setAdjustScaleMin targets.
            base.GameObject.Transform.LocalScale = this.originalScale * 0.05f;
            this.MyStatus.isAppeared = false;
        }

        public void setAdjustScale(float targetScale, float adjustTime)
        {
            this.TargetScale = targetScale;
            // The start factor is derived from the x axis only. With original (2,2,2) and current
            // (0.1,0.1,0.1), the start factor is 0.05.
            this.AdjustStartScale = base.GameObject.Transform.LocalScale.x / this.originalScale.x;
            this.AdjustScaleTimer.set(adjustTime, false, TinyTimer.Mode.Up);
        }

        public void setAdjustScaleMax(float adjustTime)
        {
            this.setAdjustScale(1f, adjustTime);
        }

        public void setAdjustScaleMin(float adjustTime)
        {
            this.setAdjustScale(0.05f, adjustTime);
        }

        public void requestManualBlowAttack()
        {
            base.hitController.addManualRequest(11);
        }

        private void updateAdjustScale()
        {
            if (this.AdjustScaleTimer.isSet)
            {
                if (this.AdjustScaleTimer.checkUpdate(false))
                {
                    // When the timer expires, the exact target scale is written and the timer is
                    // cleared, which ends the tween.
                    base.GameObject.Transform.LocalScale = this.originalScale * this.TargetScale;
                    this.AdjustScaleTimer.clear();
                }
                else
                {
                    // Interpolates the factor, not the vector. Going from 0.05 to 1, at timerRatio
                    // 0.5 the factor is 0.525, so an original of (2,2,2) gives (1.05,1.05,1.05).
                    base.GameObject.Transform.LocalScale = this.originalScale * math.lerp(this.AdjustStartScale, this.TargetScale, this.AdjustScaleTimer.timerRatio);
                }
            }
        }

        public vec3 originalScale { get; private set; }

        public override bool isForbidDamageReaction
        {
            get
            {
                return this.IsForbidDamageReaction;
            }
            set
            {
                this.IsForbidDamageReaction = value;
            }
        }
    }

    [MenuCategory("Behavior/Enemy/Em8530/")]
    public class Em8530DamageController : EnemyDamageController
    {
        private Em8530Think MyThink;
        private float CurrentFrameCollectiveDamage;

        protected override void doAwake()
        {
            base.doAwake();
            this.MyThink = base.GameObject.getComponent<Em8530Think>();
            this.CurrentFrameCollectiveDamage = 0f;
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            this.updateCollectiveDamage();
        }

        protected override void doDamage(DamageController.DamageRecord record)
        {
            base.doDamage(record);
            debug.traceLine("damage! " + record.DamageInfo.Damage);
        }

        protected override void doDie(DamageController.DamageRecord record)
        {
            base.doDie(record);
            debug.traceLine("die! " + record.DamageInfo.Damage);
        }

        private void updateCollectiveDamage()
        {
            // Reset before summing so the field holds only this frame's total. For example,
            // bustling tentacles reporting 3 and 0 plus 5 from the attack tentacle give 8.
            this.CurrentFrameCollectiveDamage = 0f;
            foreach (Em8530Think.BustlingTentacleInfo tentacle in this.MyThink.bustlingTentacleList)
            {
                this.CurrentFrameCollectiveDamage += tentacle.updateDamage();
            }
            this.CurrentFrameCollectiveDamage += this.MyThink.attackTentacle.updateDamage();
            this.MyThink.updateCollectiveDamage(this.CurrentFrameCollectiveDamage);
        }

        public float currentFrameCollectiveDamage
        {
            get
            {
                return this.CurrentFrameCollectiveDamage;
            }
        }
    }
}
