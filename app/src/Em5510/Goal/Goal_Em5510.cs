/*
 * Em5510's AI goals. UnDiscovery idles until there is a target and then reports success.
 * Discovery, while there is a target in Normal mode, cycles an interval wait and a weighted random
 * birth of Em5400 or Em5520, and GenerateWait interrupts with a longer pause every
 * WaitChangeGenerateNum births. Passive, in Passive mode, births an Em5520 each time the enemy has
 * taken GenerateDamage since the last birth. Dead holds the dead action. Base caches the status
 * and action controller in doSetup, which subclass preconditions and activations rely on, and
 * goals end by sending a success or fail event from processOwn.
 */
using System;

namespace app.Em5510.Goal
{
    /// <summary>
    /// Em5510用のゴールオブジェクト群.
    /// Em5520と構造化により共通することをまとめたClass BaseGoal
    /// </summary>
    public abstract class Base : app.AI.AIGoal<Em5510Think>
    {
        /// <summary>
        /// Compared with Context.Target in isChangeTarget. It starts null, so while it is unset any
        /// non-null target counts as a change.
        /// </summary>
        protected via.GameObject _Target = null;
        protected IEm5510Status MyStatus = null;
        protected Em5510ActionController MyAction;
        /// <summary>
        /// Caches the status and the action controller from the context's GameObject. Subclass
        /// preconditions and activateOwn dereference MyStatus and MyAction, so setup has to run
        /// before either of them.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            this.MyStatus = Util.getCharacterStatus<IEm5510Status>(this.Context.GameObject);
            this.MyAction = this.Context.GameObject.getComponent<Em5510ActionController>();
        }

        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
        }

        protected bool hasTarget()
        {
            return (this.Context.Target != null);
        }
        protected bool isChangeTarget()
        {
            return (this._Target != this.Context.Target);
        }
    }

    /// <summary>
    /// 発見前ゴール
    /// プレイヤーを発見したら成功報告する
    /// </summary>
    public class UnDiscovery : Base
    {
        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            // The idle action is the only sub goal, so the selection mode has no choice to make
            // here.
            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;

            app.AI.CommonGoal.Action idleAction = new app.AI.CommonGoal.Action();
            idleAction.ActionCode = new ActionCode((int)Em5510.Action.ActionNo.Idle);
            this.SubGoalUpdater.addBasicGoal(idleAction);
        }
        protected override bool processOwn()
        {
            // 発見したら成功報告
            if (this.hasTarget())
            {
                // Returning true together with the success event ends this goal once a target
                // exists; returning false keeps it idling.
                this.sendSuccessEvent();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 発見ゴール
    /// プレイヤーが発見している時に、IntervalだけAIを止め、その後に生み出しGenerateを行う
    /// WaitChangeGenerateNum回生み出したら、生み出すときの間隔をWaitTime秒に変更する
    /// </summary>
    public class Discovery : Base
    {
        // プレイヤーを検出するまで進入しない
        public override bool precondition()
        {
            // Both checks must hold, so Discovery is never entered in Passive or NoThink mode,
            // even when a target exists.
            return this.hasTarget() && ( this.Context.thinkMode == Em5510Think.ThinkMode.Normal );
        }
        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            // Registration order matters here: the interval wait is added first and the generate
            // goal second.
            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.StepLoop;

            // Interval 設定値秒ウェイト
            IntervalGoal intervalGoal = new IntervalGoal();
            this.SubGoalUpdater.addBasicGoal(intervalGoal);

            // Interval経過後に配下ゴールをHold
            Generate generateGoal = new Generate();
            this.SubGoalUpdater.addBasicGoal(generateGoal);

            // 強制割込み
            this.SubGoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            // Interrupt goals are kept apart from the basic wait/generate pair; GenerateWait can
            // run whenever its precondition holds.
            GenerateWait generateWaitGoal = new GenerateWait();
            this.SubGoalUpdater.addInterruptGoal(generateWaitGoal);
        }
        protected override bool processOwn()
        {
            // Repeats the precondition. As soon as the target is lost or the mode leaves Normal,
            // the goal reports failure and ends.
            if (this.hasTarget() && ( this.Context.thinkMode == Em5510Think.ThinkMode.Normal ))
            {
                return false;
            }
            // 有効ターゲットを失ったので、失敗報告
            this.sendFailEvent();
            return true;
        }
    }

    /// <summary>
    /// 受動ゴール
    /// </summary>
    public class Passive : Base
    {
        public override bool precondition()
        {
            return ( this.Context.thinkMode == Em5510Think.ThinkMode.Passive );
        }

        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            // Health at activation becomes the first damage baseline for PassiveGenerate.
            float currentHealth = this.MyAction.enemyDamageController.health;
            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            PassiveGenerate passiveGenerateGoal = new PassiveGenerate(currentHealth);
            this.SubGoalUpdater.addBasicGoal(passiveGenerateGoal);
        }
        protected override bool processOwn()
        {

            if (this.Context.thinkMode == Em5510Think.ThinkMode.Passive)
            {
                return false;
            }
            // 受動でなくなったので、失敗報告
            this.sendFailEvent();
            return true;
        }
    }

    /// <summary>
    /// 受動の生み出し
    /// </summary>
    public class PassiveGenerate : Base
    {
        /// <summary>
        /// Health at the last birth, or at the moment Passive was activated; the precondition
        /// measures damage taken since then.
        /// </summary>
        private float BaseHealth;
        public PassiveGenerate(float currentHealth)
        {
            this.BaseHealth = currentHealth;
        }
        public override bool precondition()
        {
            Em5510UserData directive = this.Context.currentBattleDirective;
            float currnetHealth = this.MyAction.enemyDamageController.health;
            // Example: BaseHealth 100, GenerateDamage 20 and SpawnNum 3. The goal enters once
            // health is 80 or lower, checkUseSpawnInfoNum for Em5520 returns at most 2, and the
            // mode is still Passive.
            return (
                    ( ( this.BaseHealth - currnetHealth ) >= directive.MyPassiveParam.GenerateDamage ) &&
                    ( this.MyAction.checkUseSpawnInfoNum(Em5510.Action.Generate.Type.Em5520) <= ( directive.MyPassiveParam.SpawnNum - 1 ) ) &&
                    ( this.Context.thinkMode == Em5510Think.ThinkMode.Passive )
                    );
        }

        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();

            // When births are forbidden, the goal fails right away and adds no sub goal, so
            // BaseHealth is not reset.
            if (this.MyStatus.IsGenerateForbid)
            {
                // 生み禁止なら失敗を返してやり過ごす
                this.sendFailEvent();
                return;
            }

            // The baseline is reset at each birth attempt, so the next birth needs another full
            // GenerateDamage of fresh damage.
            this.BaseHealth = this.MyAction.enemyDamageController.health;

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            app.AI.CommonGoal.Action em5520Generate = new app.AI.CommonGoal.Action();
            em5520Generate.ActionCode = new ActionCode((int)Em5510.Action.ActionNo.Generate, (int)Em5510.Action.Generate.Type.Em5520);
            // processOwn never ends this goal; it ends through this success event or through the
            // fail event above.
            em5520Generate.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            this.SubGoalUpdater.addBasicGoal(em5520Generate);
        }
        protected override bool processOwn()
        {
            return false;
        }
    }
    /// <summary>
    /// 死亡ゴール
    /// </summary>
    public class Dead : Base
    {
        public override bool precondition()
        {
            // Checked on every evaluation; in Em5510Think this goal is registered as an interrupt.
            return this.MyStatus.IsDead;
        }


        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();

            // Dead確定
            // ActionWithPosision は ゴールが成功するまでHoldするので
            /// ActionCode.Move.Dead のスコアが一度取得されると変わらなくなる
            app.AI.CommonGoal.ActionWithStick actionDeadGoal = new app.AI.CommonGoal.ActionWithStick
            {
                ActionCode = new ActionCode((int)Em5510.Action.ActionNo.Dead)
            };
            this.SubGoalUpdater.addBasicGoal(actionDeadGoal);
        }
        protected override bool processOwn()
        {
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    /// 待ちGoal
    /// StepLoop時に Sequenceとして登録するGoal
    /// UserDataのIntervalTimeパラメーターに設定した時間待機する
    /// いかなる阻害も行わないので、割り込ませるGoalを使って、リズムを崩すことを行う
    public class IntervalGoal : Base
    {
        /// <summary>
        /// Restarted on every activation, so each pass through the loop waits the full interval
        /// again.
        /// </summary>
        private TinyTimer IntervalTimer = new TinyTimer();
        private float IntervalTime;
        public override bool precondition()
        {
            return true;
        }
        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            Em5510UserData.GenerateParam generateParam = Context.currentBattleDirective.MyGenerateParam;
            if (generateParam == null)
            {
                // Falls back to one second when the directive has no GenerateParam.
                IntervalTime = 1.0f;
            }
            else
            {
                this.IntervalTime = generateParam.IntervalTime;
            }
            this.IntervalTimer.set(this.IntervalTime, false, TinyTimer.Mode.Up);
        }
        protected override bool processOwn()
        {
            // The goal succeeds and ends as soon as the timer reports completion, which lets the
            // sequence move on to Generate.
            if (this.IntervalTimer.checkUpdate(true) == true)
            {
                // タイマを巻き戻されるまで、下位ゴールを阻害しない
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Em5510が次に誰を生み出すか
    /// </summary>
    public class Generate : Base
    {
        /// <summary>
        /// Both rates are re-read from the current directive at each activation, so a changed
        /// directive takes effect on the next birth.
        /// </summary>
        private float Em5400GenerateRate;
        private float Em5520GenerateRate;

        public override bool precondition()
        {
            return true;
        }

        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            // When births are forbidden, the goal fails without adding any sub goal.
            if (this.MyStatus.IsGenerateForbid)
            {
                // 生み禁止なら失敗を返してやり過ごす
                this.sendFailEvent();
                return;
            }

            Em5510UserData userData = Context.currentBattleDirective;
            this.Em5400GenerateRate = userData.MyGenerateParam.Em5400GenerateRate;
            this.Em5520GenerateRate = userData.MyGenerateParam.Em5520GenerateRate;


            // Under Random selection, the two configured rates become the scoreWeight values of
            // the Em5400 action and the Em5520 action.
            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Random;
            app.AI.CommonGoal.Action em5400Generate = new app.AI.CommonGoal.Action();
            em5400Generate.ActionCode = new ActionCode((int)Em5510.Action.ActionNo.Generate, (int)Em5510.Action.Generate.Type.Em5400);
            em5400Generate.scoreWeight = this.Em5400GenerateRate;
            this.SubGoalUpdater.addBasicGoal(em5400Generate);

            app.AI.CommonGoal.Action em5520Generate = new app.AI.CommonGoal.Action();
            em5520Generate.ActionCode = new ActionCode((int)Em5510.Action.ActionNo.Generate, (int)Em5510.Action.Generate.Type.Em5520);
            em5520Generate.scoreWeight = this.Em5520GenerateRate;
            this.SubGoalUpdater.addBasicGoal(em5520Generate);
        }
    }

    /// 待ちGoal
    /// 割り込みとして登録するGoal
    /// UserDataのWaitTimeパラメーターに設定した時間待機する
    public class GenerateWait : Base
    {


        private TinyTimer WaitTimer = new TinyTimer();
        private float WaitTime;
        /// <summary>
        /// generateNum at the last activation. Because it is recorded, the same birth count cannot
        /// trigger the wait twice.
        /// </summary>
        private int activateGenerateNum;
        public override bool precondition()
        {
            Em5510UserData userData = Context.currentBattleDirective;
            // Example: WaitChangeGenerateNum 3 triggers at generateNum 3, 6, 9 and so on, once
            // each. A value of 0 or less disables the wait, and generateNum 0 never triggers it.
            int wantWaitAtNum = userData.MyGenerateParam.WaitChangeGenerateNum;
            // 指定の回数（1回目のみ WaitTime秒間みんな生み出さなくなり）AI全体のリズムを修正される
            if (
                ( wantWaitAtNum > 0 ) &&
                ( this.MyAction.generateNum != 0 ) &&
                ( ( this.MyAction.generateNum % wantWaitAtNum ) == 0 ) &&
                ( this.MyAction.generateNum != this.activateGenerateNum )
                )
            {
                return true;
            }
            return false;
        }
        // プロセスとして活動(実行中)となるのに呼ばれる（初回のみ）
        protected override void activateOwn()
        {
            base.activateOwn();
            // Recorded before the wait starts, so the precondition turns false for this count
            // straight away.
            this.activateGenerateNum = this.MyAction.generateNum;
            Em5510UserData.GenerateParam generateParam = Context.currentBattleDirective.MyGenerateParam;
            this.WaitTime = generateParam.WaitTime;
            this.WaitTimer.set(this.WaitTime, false, TinyTimer.Mode.Up);
        }
        protected override bool processOwn()
        {
            if (this.WaitTimer.checkUpdate(true) == true)
            {
                // タイマを巻き戻されるまで、下位ゴールを阻害しない
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }
}
