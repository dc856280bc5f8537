/*
 * Executes the SneakSet think order at battle start. It places the enemy at the order's sneak
 * hole, switches to Sneak mode, and targets the player. It then waits, using a grapple attack and
 * a ToGrapple interrupt that both move the think state to BattleDefault. That state gates a final
 * action, which clears the order, picks another sneak hole and succeeds. processOwn also succeeds
 * once the order is no longer present. terminateOwn restores occludee updates, reports the result
 * and always clears the order.
 */
using app.AI.CommonGoal;
using app;
using app.AI;
using app.Em3600.Evaluator;

using via;
using via.motion;
using via.navigation;

namespace app.Em3600.Goal {
    /// <summary>
    /// 命令：隠密モードセットゴール
    /// </summary>
    public class OrderSneakSet : OrderExecute {

        /// <summary>
        /// Em3600用にキャスト
        /// </summary>
        private Em3600Think MyThink = null;
        /// <summary>
        /// Cached in doSetup so the handlers below can reach the concrete controller and the order
        /// component.
        /// </summary>
        private Em3600ActionController MyAction = null;
        private Em3600Order MyOrder = null;

        protected override void doSetup() {
            base.doSetup();

            // The cast assumes the think context is an Em3600Think. Any other type throws here.
            this.MyThink = (Em3600Think)this.Context;
            this.MyAction = this.Context.GameObject.getComponent<Em3600ActionController>();
            this.MyOrder = this.Context.GameObject.getComponent<Em3600Order>();
        }

        public override bool precondition() {
            // All three must hold: a valid order, SneakSet being the order, and the BattleStart
            // think state.
            return this.Context.thinkOrder.isValid && this.Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.SneakSet) && this.MyThink.currentThinkState == ThinkState.BattleStart;
        }


        protected override void activateOwn() {
            base.activateOwn();

            // Turned off for the whole goal. terminateOwn turns it back on, even after the early
            // failure below.
            this.MyAction.setVolumeOccludeeUpdate(false);

            //配置座標を取得
            SneakPointSetParam param = this.MyOrder.getSneakPointParam();
            // A missing placement parameter fails the goal before mode, target or hole are
            // changed.
            if(param == null) {
                this.sendFailEvent();
                return;
            }

            MyAction.finishResidentEffect();

            //マザー拠点情報
            MotherHolePoint sneakHole = param.sneakPoint;
            this.MyThink.currentMotherHoleInfo.currentSneakHole = sneakHole;

            //モードを変更
            MyThink.currentMode = Em3600Think.Mode.Sneak;

            //プレイヤーをターゲットに決定
            GameObject player = GameManager.getPlayer();
            // The player becomes the target with the Outer reason. The aitarget below tracks the
            // same object for the interrupts.
            this.MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);


            AITarget aitarget = new AITarget();
            aitarget.TargetObj = player;


            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            //ターゲット待機
            SneakWait wait = new SneakWait();
            this.SubGoalUpdater.addBasicGoal(wait);

            //近接攻撃スコア
            this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;

            SneakGrappleStartAttack sneakGrappleAttack = new SneakGrappleStartAttack();
            // The grapple type is computed from the target, the hole, the goal itself and the
            // current directive before the goal is added.
            sneakGrappleAttack.GrappleType = SneakGrappleStartAttack.GrappleAttackSet(aitarget, sneakHole, sneakGrappleAttack, MyThink.currentDirective);


            sneakGrappleAttack.evaluation.addEvaluator(new IsNotGrapple());
            sneakGrappleAttack.evaluation.addEvaluator(new ThinkTypeCheck(ThinkState.BattleStart));


            sneakGrappleAttack.ActivateHandler += () =>
            {
                // This zeroes the weight of this OrderSneakSet goal, not the attack's.
                this.scoreWeight = 0;

                //ボスの攻撃判定を有効
                MyAction.hitController.RequestEnabled = true;

                // The window swap and effects are skipped entirely if no ObjectManager instance
                // exists.
                if(SingletonBehavior<ObjectManager>.Instance != null) {
                    //白色の窓(ボスが入って出てくる窓ガラス)を非表示にする
                    GameObject windowGameObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9313_GhBreakableWindow"), null);

                    //白色の窓が割れる
                    GameObject windowBreakGameObject = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9313_GhBreakableWindow_Break"), null);


                    GameObject bossSpotLight = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, "sm9313_LightShaft_Off"), null);



                    // Both window objects must be found. The spotlight kick is nested inside this
                    // check, so it runs only when the swap happens.
                    if(windowGameObject != null && windowBreakGameObject != null) {
                        Util.setActive(windowGameObject, false);

                        //壊れた窓を表示
                        Util.setActive(windowBreakGameObject, true);


                        //ガラスが破片飛び散らせる演出
                        MyAction.requestWindowBrakeEffect();

                        //破片が壁から徐々に離れていく演出
                        MotionDestruct breakController = windowBreakGameObject.getComponent<MotionDestruct>();
                        if(breakController) {
                            breakController.setBreak(this.Context.GameObject, 0.0f);
                        }

                        if(bossSpotLight) {
                            TimeLineKicker tlk = bossSpotLight.getComponent<TimeLineKicker>();
                            if(tlk) {
                                tlk.requestKick();
                            }
                        }
                    }


                }

                //ボス吹き出し演出開始
                MyAction.setAppearGlobalFlag(true);

                //ここからエントランスハイエリア
                MyAction.setMessage(Em3600Message.MessageTag.BossRoomEnter, true);

            };

            // Reaching BattleDefault is what enables the final action, which is gated by
            // ThinkTypeCheck(BattleDefault).
            sneakGrappleAttack.SuccessHandler += () =>
            {
                //強攻戦遷移
                MyThink.currentThinkState = ThinkState.BattleDefault;
            };
            this.SubGoalUpdater.addInterruptGoal(sneakGrappleAttack);




            // 撃波
            ToGrapple toGrapple = new ToGrapple();
            // Weighted at 100 against the grapple attack under HighScore selection.
            toGrapple.scoreWeight = 100;

            //出現演出開始
            toGrapple.ActivateHandler += () => 
            {

                MyThink.currentMotherHoleInfo.currentSneakAttackHole = sneakHole;

                //これ以降近接攻撃できないようスリープさせちゃお
                sneakGrappleAttack.toSleep(999);

                //スコア停止
                scoreWeight = 0;
            };

            toGrapple.SuccessHandler += () => 
            {

                // ToGrapple's success reaches the same BattleDefault state as the grapple attack's
                // success.
                this.MyThink.currentThinkState = ThinkState.BattleDefault;

            };
            this.SubGoalUpdater.addInterruptGoal(toGrapple);




            AI.CommonGoal.Action action = new AI.CommonGoal.Action();
            // Reads SneakList[0] of the hole captured at activation, so that list must be
            // non-empty.
            action.ActionCode = new ActionCode(26, (int)sneakHole.SneakList[0]);
            action.evaluation.addEvaluator(new ThinkTypeCheck(ThinkState.BattleDefault));

            action.SuccessHandler += () => {
                // Clearing the order also makes processOwn's isOrdered check false on later
                // frames.
                this.Context.thinkOrder.clearOrder();

                // The hole just used is passed to the random pick, and the result replaces
                // currentSneakHole for later goals such as SneakCancel.
                MotherHolePoint motherHole = this.MyThink.currentMotherHoleInfo.getSelectTypeRandomHole(Em3600Think.MotherHoleInfo.HoleType.Sneak, sneakHole);
                this.MyThink.currentMotherHoleInfo.currentSneakHole = motherHole;

                this.sendSuccessEvent();
            };
            this.SubGoalUpdater.addInterruptGoal(action);


        }


        protected override bool processOwn() {
            // While command action 24 is current, the hit controller enabled in the grapple
            // activation is switched off again.
            if(this.Context.commandAction.currentActionNo == 24) {
                if(this.MyAction.hitController.Enabled) {
                    this.MyAction.hitController.RequestEnabled = false;
                }
            }

            //いずれかのゴールが成功したら、発注を達成する
            if(this.Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.SneakSet) == false) {
                // Returns true after success so no further processing runs this frame.
                this.sendSuccessEvent();
                return true;
            }

            return false;
        }

        protected override void terminateOwn() {
            base.terminateOwn();

            this.MyAction.setVolumeOccludeeUpdate(true);

            //完了報告
            if(this.isSuccess) {
                // Success or failure is reported from isSuccess. clearOrder then runs in both
                // cases, so an order never outlives this goal.
                this.Context.thinkOrder.sendResult(this.Context.GameObject, true);
            } else {
                this.Context.thinkOrder.sendResult(this.Context.GameObject, false);
            }

            //発注の達成/未達
            this.Context.thinkOrder.clearOrder();
        }

    }

}
