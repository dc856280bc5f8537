/*
 * Em5520's action controller. doAwake registers its command actions, turns gravity off and caches
 * the order, think and status. Each frame, doUpdate ends the fire effect after its timer, advances
 * the attack timer and, outside damage wait, advances the damage slowdown timer. A damage request
 * sets the wait flag, starts the slowdown and the fire effect, and requests Leave unless Damage is
 * already running. Death stops both navigations, ends the fire effect and sends battle end. Spawn,
 * suspend and safe-zone calls change the suspend flags under LockObject, and getDamageSpeedRate
 * brings the slowdown back toward 1.
 */
using System;
using via;
using app.AI;
using app;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5520/")]
    public class Em5520ActionController : app.EnemyActionController
    {
        private Em5520Order MyOrder;
        private Em5520Think MyThink;
        private app.IEm5520Status MyStatus;

        /// <summary>
        /// Handle to the current burning effect. A new one is requested only when a fire hit
        /// arrives while FireHitTimer is not running.
        /// </summary>
        private CreatedEffectContainer FireEffect = null;

        public bool IsIdle
        {
            get
            {
                return this.MyCommandActionContainer.isActive((int)Em5520.Action.ActionNo.Idle);
            }
        }
        public bool IsMove
        {
            get
            {
                return this.MyCommandActionContainer.isActive((int)Em5520.Action.ActionNo.Move);
            }
        }
        public bool IsAttack
        {
            get
            {
                // Compares the controller's current action number, whereas IsIdle and IsMove ask
                // the container whether their action is active.
                return this.myCommandActionController.currentActionNo == (int)Em5520.Action.ActionNo.Attack;
            }
        }
        public override bool isForbidDamageReaction
        {
            get
            {
                return false;
            }
        }

        public bool IsAttackHit
        {
            get
            {
                // True only while the window started by setAttackHitTimer is set and still
                // running.
                if (this.AttackTimer.isSet && this.AttackTimer.isMove)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Set true by every damage request. While it is true, the slowdown timer is frozen in
        /// doUpdate and getDamageSpeedRate returns 1.
        /// </summary>
        public bool IsDamageWait { get; set; } = false;
        public bool IsCompletedSuspend { get; set; } = false;
        public bool IsBeginSuspend { get; set; } = false;

        private TinyTimer FireHitTimer = new TinyTimer();
        /// <summary>
        /// The fire effect lasts this many seconds after the most recent fire hit, because each
        /// fire hit restarts the timer.
        /// </summary>
        private float FireHitTime = 1.0f;

        private TinyTimer AttackTimer = new TinyTimer();
        private float AttackCheckInterval = 1.0f;

        private TinyTimer DamageSpeedRateEnableTimer = new TinyTimer();
        /// <summary>
        /// Speed multiplier after damage. Each hit sets it to DamageMoveSpeedRate, and
        /// getDamageSpeedRate raises it back to 1.
        /// </summary>
        private float CurrentDamageSpeedRate = 1.0f;

        /// <summary>
        /// Guards the suspend flags and the navigation stops shared by the spawn, suspend, death
        /// and safe-zone paths.
        /// </summary>
        private readonly object LockObject = new object();

        protected override void doAwake()
        {
            base.doAwake();
            this.MyCommandActionContainer.add<Em5520.Action.Dead>();
            this.MyCommandActionContainer.add<Em5520.Action.Suspend>();
            this.MyCommandActionContainer.add<Em5520.Action.Damage>();
            this.MyCommandActionContainer.add<Em5520.Action.Appear>();
            this.MyCommandActionContainer.add<Em5520.Action.Leave>();
            this.MyCommandActionContainer.add<Em5520.Action.Attack>();
            this.MyCommandActionContainer.add<Em5520.Action.Move>();
            this.MyCommandActionContainer.add<Em5520.Action.Idle>();

            // Gravity is turned off for this enemy's movement.
            this.movementController.IsUseGravity = false;

            this.MyOrder = Util.getCharacterOrder<Em5520Order>(this.GameObject);
            this.MyThink = this.GameObject.getComponent<Em5520Think>();
            this.MyStatus = Util.getInterface<IEm5520Status>(this.GameObject);
        }
        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // The effect is finished only when the fire timer reports done and an effect exists.
            if (this.FireHitTimer.checkUpdate(false) && this.FireEffect != null)
            {
                this.FireEffect.finishAll();
            }

            this.AttackTimer.update();

            // ダメージを受けた時およびその後のアニメーション速度減加を
            // ここまで残っているタイマーで行う
            if (!this.IsDamageWait)
            {
                this.DamageSpeedRateEnableTimer.update();
            }
        }

        protected override void doOnDisable()
        {
            base.doOnDisable();
            // Both navigations are stopped on disable so no path keeps running while the object is
            // off.
            this.MyThink.navigation.stop();
            this.MyThink.volumeSpaceNavigation.stop();
        }

        public override void recoveryAll()
        {
            base.recoveryAll();
            lock (LockObject)
            {
                this.FireHitTimer.clear();

                // ターゲットを null
                this.MyThink.setTarget(null, EnemyThinkBase.ReasonType.Outer);

                this.wwiseContainerApp.trigger(1268197211);
            }
        }

        public override void setSpawnInfo(EnemySpawnInfo info, EnemySpawnInfoOptionBase option)
        {
            base.setSpawnInfo(info, option);
            lock (LockObject)
            {
                // プレイヤーターゲットゴール
                if (info.isPlayerTargetingAtStart)
                {
                    this.MyThink.isBattle = true;
                    this.MyThink.moveDesire.add(100.0f);
                }

                // Appear types are matched by enum name against the option's appear name. Gather
                // and Call skip the attack collider; every other appear clears all skip ids.
                if (
                    ( option.thinkAppearSet.getAppearName() == Em5520Order.Appear.Type.Gather.ToString() ) ||
                    ( option.thinkAppearSet.getAppearName() == Em5520Order.Appear.Type.Call.ToString() )
                    )
                {
                    this.clearAttackCollider();
                }
                else
                {
                    // あらゆる方向からの攻撃に対応するように
                    this.hitController.clrRequestSkipId();
                }

                // 棲家に帰るなどシチュエーションのための座標を設定する
                var stayPos = info.GameObject.Transform.Position;
                // 親がいるタイプのときは、GoalのprocessOwnだけでは帰ってこられない
                if ((info.GameObject.Transform.Parent != null) && (info.GameObject.Transform.Parent.GameObject.Tag == "Enemy"))
                {
                    // numNがnullだったら情報を反映しておかない
                    var numN = ObjectManager.getEnemyID( info.GameObject.Transform.Parent.GameObject );
                    // Em5510に遊ばれている
                    if ((numN == EnemyID.Em5510) && ( numN != null ))
                    {
                        // Example: with the parent upright and the spawn at y 5, stayPos becomes y
                        // 7, and is then passed through findSafePosition with radius 0.3.
                        stayPos += info.GameObject.Transform.Parent.GameObject.Transform.AxisY * 2.0f;

                        stayPos = app.Collision.Space.findSafePosition(stayPos, 0.3f, vec3.Zero, vec3.Zero, -1.0f);
                    }
                }
                this.MyThink.stayPos = stayPos;
                // The follow state is reset to the spawn position itself, not to the adjusted
                // stayPos.
                this.MyThink.resetFollowBug(info.GameObject.Transform.Position);

                // Each new spawn starts with both suspend flags cleared.
                this.IsBeginSuspend = false;
                this.IsCompletedSuspend = false;

                this.movementController.changeCharacterControllerShape(2.0f, movementController.OriginalControllerRadius, movementController.OriginalControllerHeight,0.1f, 0.1f);
            }
        }

        public override bool beginSuspend(EnemySpawnInfoOptionBase option, via.GameObject targetPoint)
        {
            lock (LockObject)
            {
                // The flag is set and navigation stopped under the lock before the base begins the
                // suspend.
                this.IsBeginSuspend = true;
                this.MyThink.navigation.stop();
                this.MyThink.volumeSpaceNavigation.stop();
            }
            return base.beginSuspend(option, targetPoint);
        }

        public override bool isCompletedSuspend(EnemySpawnInfoOptionBase option)
        {
            return this.IsCompletedSuspend;
        }

        /// <summary>
        /// 戻ってきた時の設定
        /// </summary>
        public override bool suspend(EnemySpawnInfoOptionBase option)
        {
            lock (LockObject)
            {
                // Returning from a suspend clears both flags, as a fresh spawn does.
                this.IsBeginSuspend = false;
                this.IsCompletedSuspend = false;
            }
            return base.suspend(option);
        }

        /// <summary>
        /// Generatorからの操作を受ける（Deadなら死亡させる）
        /// </summary>
        protected override void setOperationFromGenerator(EnemyGenerator.Operation operation)
        {
            base.setOperationFromGenerator(operation);
            switch (operation)
            {
                // Health is set to zero first and the dead action requested afterward; any other
                // operation only goes through the base.
                case EnemyGenerator.Operation.Dead:
                    this.enemyDamageController.setHealth(0.0f, -1.0f);
                    this.requestDeadAction();
                    break;
            }
        }

        /// <summary>
        /// Em5520 numbers its damage action by ActionNo (3), not the base's 1 (its Move).
        /// </summary>
        protected override void requestDamageAction(app.EnemyActionController.ResistResultSet resultSet, int type)
        {
            this.myCommandActionController.requestCommandAction(new ActionCode((int)Em5520.Action.ActionNo.Damage, type));
        }

        /// \brief ダメージを受けるときに呼ばれる
        protected override void requestDamageAction(app.EnemyActionController.ResistResultSet resultSet)
        {
            base.requestDamageAction(resultSet);

            this.IsDamageWait = true;
            // The slowdown duration and rate are re-read from the current directive on every hit.
            Em5520Directive.DamageWaitParam diseceParam = this.MyThink.CurrentDirective.MyDamageWaitParam;

            float damageWaitSecond = diseceParam.DamageMoveSpeedRateEnableSec;
            this.DamageSpeedRateEnableTimer.set(damageWaitSecond, false, TinyTimer.Mode.Up);
            this.CurrentDamageSpeedRate = diseceParam.DamageMoveSpeedRate;

            if (this.damageAttribute == DamageAttribute.Fire)
            {
                // for 燃え上がり対応
                if (!this.FireHitTimer.isMove)
                {
                    if (this.FireEffect != null && this.FireEffect.isFinishedEmitting)
                    {
                        this.FireEffect.killAll();
                    }
                    EffectID effectID_Fire = Em5520Effect.IDHolder.getID(Em5520Effect.IDAlias.Fire);
                    this.FireEffect = this.objectEffectManager.requestEffect(effectID_Fire);
                }
                this.FireHitTimer.set(this.FireHitTime, false, TinyTimer.Mode.Up);
            }


            // Leave is requested unless the Damage action is already the current one.
            if (this.myCommandActionController.currentActionNo != (int)Em5520.Action.ActionNo.Damage)
            {
                ActionCode actionCode = new ActionCode((int)Em5520.Action.ActionNo.Leave);
                this.myCommandActionController.requestCommandAction(actionCode);
            }


        }
        /// <summary>
        /// 死亡時のアニメーションを実行する。
        /// </summary>
        protected override void requestDeadAction()
        {
            base.requestDeadAction();

            // Navigation is stopped and the fire effect finished before the battle-end notice is
            // sent at the end.
            this.MyThink.navigation.stop();
            this.MyThink.volumeSpaceNavigation.stop();

            if (this.FireEffect != null)
            {
                this.FireEffect.finishAll();
            }
            // isMove の代わり
            this.wwiseContainerApp.trigger(2976264964);
            if (this.IsAttack)
            {
                // 止めるだけなのは IsAttackでハマる可能性がある
                this.wwiseContainerApp.trigger(2897037160);
            }

            sendBattleEnded();
        }

        protected override bool finishDeadImplement(bool needChangeDeadbody = true, bool needOccludedCheck = true)
        {
            lock (LockObject)
            {
                this.MyThink.navigation.stop();
                this.MyThink.volumeSpaceNavigation.stop();

                // Finishing death clears IsBeginSuspend, as spawn and suspend do.
                this.IsBeginSuspend = false;

                // isMove の代わり
                this.wwiseContainerApp.trigger(2976264964);
                if (this.IsAttack)
                {
                    // 止めるだけなのは IsAttackでハマる可能性がある
                    this.wwiseContainerApp.trigger(2897037160);
                }
            }
            return base.finishDeadImplement(needChangeDeadbody, needOccludedCheck);
        }

        /// <summary>
        /// プレイヤーの存在がなくなった時になる状態の扱いを見直すもの
        /// </summary>
        public override void requestSafeZoneSituation()
        {
            base.requestSafeZoneSituation();
            lock (this.LockObject)
            {
                // Sets the same flag as beginSuspend, but leaves navigation running.
                this.IsBeginSuspend = true;
            }
        }

        /// <summary>
        /// While IsDamageWait is true, returns 1 and leaves the stored rate unchanged. Otherwise,
        /// once the timer is unset or over, adds the elapsed seconds, clamps to 0..1 and stores the
        /// result; while the timer is still running, returns the stored rate as is. Example: 0.4
        /// with a 0.1 s frame gives 0.5, reaching 1 after 0.6 s in total. Recovery only advances
        /// when this method is called.
        /// </summary>
        public float getDamageSpeedRate()
        {
            float speedRate = this.CurrentDamageSpeedRate;
            if (!IsDamageWait)
            {
                if (!this.DamageSpeedRateEnableTimer.isSet || this.DamageSpeedRateEnableTimer.isOver)
                {
                    float addScaler = 1.0f;
                    speedRate = MathEx.clamp01(speedRate + addScaler * via.Application.ElapsedSecond);
                    this.CurrentDamageSpeedRate = speedRate;
                }
            }
            else
            {
                speedRate = 1.0f;
            }
            return speedRate;
        }
        /// <summary>
        /// 壊れたタイミングで、趣味部分のコライダーがオブジェクトと重なって、おかしな動きになるのを防ぐため、
        /// Attackのときに、Colliderを一時的に消すのに使う
        /// </summary>
        public void clearAttackCollider()
        {
            // Skip id 0 is added to the hit controller; setSpawnInfo calls this for Gather and
            // Call appears.
            this.hitController.addRequestSkipId(0);
        }
        /// <summary>
        /// 攻撃を行う時間の調整（破壊子など、変化が蓄積していくタイプの危険）
        /// </summary>
        public void setAttackHitTimer()
        {
            // Starts the window during which IsAttackHit reports true; calling it again restarts
            // the window.
            AttackTimer.set(AttackCheckInterval, false, TinyTimer.Mode.Up);
        }
    }
}
