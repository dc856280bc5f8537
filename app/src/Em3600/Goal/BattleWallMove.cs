/*
 * Drives wall-mode movement by hopping between wall points held in the shared MotherWallInfo.
 * activateOwn picks the nearest point in the current zone and starts a WallMoveToTarget toward it.
 * Each arrival then picks the next point, either from a high-priority link or from a fresh nearest
 * search. Interrupts for attacks, jumps, falls and climbing each clear or re-acquire the current
 * point and switch the collision filter depending on the body's up axis. processOwn fails the goal
 * on a mode change, and it shows a random wall message on a 15 to 20 timer while the enemy shares
 * the target's zone.
 */
using via;
using app.Collision;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;

namespace app.Em3600.Goal {
    /// <summary>
    /// 壁強攻戦(移動)ゴール
    /// </summary>
    public class BattleWallMove : Base {

        /// <summary>
        /// Paced by setWallMessageTimer. It is restarted on activation and again after each message
        /// attempt.
        /// </summary>
        TinyTimer WallMessageTimer = new TinyTimer();
        private float WallMessageTime;



        /// <summary>
        /// Bounds passed to Util.getRandF for the message interval.
        /// </summary>
        private static readonly float MessageTimeMin = 15.0f;
        private static readonly float MessageTimeMax = 20.0f;


        public override bool precondition() {

            return this.Context.currentMode == Em3600Think.Mode.Wall;
        }

        protected override void activateOwn() {
            base.activateOwn();

            setWallMessageTimer();

            AITarget aitarget = new AITarget();
            aitarget.TargetObj = this.Context.Target;

            // Every handler below captures this same MotherWallInfo instance. Current point, old
            // point and link changes made during hops therefore persist in the context after this
            // goal ends.
            Em3600Think.MotherWallInfo wallInfo = this.Context.currentMotherWallInfo;

            //一旦リンクをクリア
            wallInfo.currentWallLinkInfo = null;

            // Without a reachable wall point the goal fails before any sub-goal is added. For
            // BattleWall that means switching to Escape mode.
            MotherWallPoint nearPoint = wallInfo.getNearWallPoint(this.Context.GameObject, this.Context.currentExistZoneInfo.currentMineExistZoneNo);
            if(nearPoint == null) {
                this.sendFailEvent();
                return;
            }
            else {
                wallInfo.currentWallTargetPoint = nearPoint;
            }


            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //間移動
            WallMoveToTarget moveTo = new WallMoveToTarget(wallInfo.currentWallTargetPoint.GameObject);
            moveTo.moveGoal = new FourLegMove();
            // On this first leg only endDistance comes from the point. The arrival offset is
            // applied from the second hop onward in the success handler.
            moveTo.endDistance = wallInfo.currentWallTargetPoint.arriveDist;
            // On arrival, the highest-priority link is taken given the previous point; otherwise
            // the nearest point is searched with the previous point passed in, and the goal fails
            // if none is found. In both cases the
            // old point rolls forward.
            moveTo.SuccessHandler += () => {

                // 高優先度のものがあれば、それを設定、そして旧を更新
                MotherWallPoint.LinkInfo link = wallInfo.currentWallTargetPoint.getHightPriorityLink(wallInfo.oldWallTargetPoint);
                // The link is chosen with the previous point passed in. The old point rolls
                // forward only when a new current point is actually set.
                if (link != null)
                {
                    wallInfo.oldWallTargetPoint = wallInfo.currentWallTargetPoint;
                    wallInfo.currentWallTargetPoint = link.linkPoint;

                    //壁リンク情報を追加
                    wallInfo.currentWallLinkInfo = link;
                }
                else {

                    // The fallback search passes the old point to getNearWallPoint. If it finds
                    // nothing, the handler fails the whole move goal and returns without touching
                    // the target.
                    MotherWallPoint nearPoint2 = wallInfo.getNearWallPoint(this.Context.GameObject, this.Context.currentExistZoneInfo.currentMineExistZoneNo, wallInfo.oldWallTargetPoint);
                    if (nearPoint2 == null) {
                        this.sendFailEvent();
                        return;
                    }

                    //探索して、旧を更新
                    wallInfo.oldWallTargetPoint = wallInfo.currentWallTargetPoint;
                    wallInfo.currentWallTargetPoint = nearPoint2;
                }

                // The same moveTo instance is retargeted in place rather than replaced, so it
                // keeps running toward the new point. Example: the next point's arriveDist becomes
                // its new end distance.
                moveTo.aiTarget.TargetObj = wallInfo.currentWallTargetPoint.GameObject;
                moveTo.aiTarget.OffsetPos = wallInfo.currentWallTargetPoint.arriveOffset;
                moveTo.endDistance = wallInfo.currentWallTargetPoint.arriveDist;
            };
            this.SubGoalUpdater.addBasicGoal(moveTo);


            //  割込み

            //エンドレススコア
            this.SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Interrupts are re-evaluated every frame, and FirstScore takes the first returned
            // score. The order of the addInterruptGoal calls below therefore matters.
            this.SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //移動キャンセル：何が何でもキャンセルするので、常に実行可能
            WallMoveCancel wallMoveCancel = new WallMoveCancel();
            this.SubGoalUpdater.addInterruptGoal(wallMoveCancel);

            //攻撃：スコア100
            WallModeFourLegAttack wallModeFourLegAttack = new WallModeFourLegAttack();
            // The attack is scored only when the target passes IsFront with 120, lies within
            // InRange 2.0, and the normal attack interval check passes.
            wallModeFourLegAttack.evaluation.addEvaluator(new IsFront(aitarget, 120.0f));
            wallModeFourLegAttack.evaluation.addEvaluator(new InRange(aitarget, 2.0f, false));
            wallModeFourLegAttack.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            this.SubGoalUpdater.addInterruptGoal(wallModeFourLegAttack);

            //距離が遠いとき
            WallExMove wallExMove = new WallExMove();
            // A successful long move invalidates the stored link, so the next arrival falls back
            // to the nearest-point search.
            wallExMove.SuccessHandler += () => {
                wallInfo.currentWallLinkInfo = null;
            };
            this.SubGoalUpdater.addInterruptGoal(wallExMove);


            //Cell
            CellFallAttack cellFall = new CellFallAttack();
            // Activation clears the link because the fall takes the body off its current wall leg.
            cellFall.ActivateHandler += () => {
                wallInfo.currentWallLinkInfo = null;
            };
            // After landing, the nearest point in the current zone is re-acquired without any
            // previous point. When one is found, moveTo is retargeted and navigation restarts. The
            // collision filter is recomputed even when no point is found.
            cellFall.SuccessHandler += () => {
                //新しい壁角度を取得
                MotherWallPoint newPoint = wallInfo.getNearWallPoint(this.Context.GameObject, this.Context.currentExistZoneInfo.currentMineExistZoneNo);
                if (newPoint)
                {
                    wallInfo.currentWallTargetPoint = newPoint;
                    wallInfo.currentWallLinkInfo = null;
                    moveTo.aiTarget.TargetObj = wallInfo.currentWallTargetPoint.GameObject;
                    this.Context.navigation.restartNavi();
                }

                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(cellFall);


            //壁面で落下攻撃
            WallFallAttack wallFallAttack = new WallFallAttack();
            wallFallAttack.ActivateHandler += () => {
                wallInfo.currentWallLinkInfo = null;
            };
            // Same re-acquire, retarget and restart sequence as the cell fall, applied after the
            // wall fall.
            wallFallAttack.SuccessHandler += () => {
                //新しい壁角度を取得
                MotherWallPoint newPoint = wallInfo.getNearWallPoint(this.Context.GameObject, this.Context.currentExistZoneInfo.currentMineExistZoneNo);
                if (newPoint)
                {
                    wallInfo.currentWallTargetPoint = newPoint;
                    wallInfo.currentWallLinkInfo = null;
                    moveTo.aiTarget.TargetObj = wallInfo.currentWallTargetPoint.GameObject;
                    this.Context.navigation.restartNavi();
                }

                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallFallAttack);


            //近距離撃波：ターゲットの範囲に入ると自動で出す
            //左右ターン→近接攻撃→撃波
            WallJumpAttack wallJumpAttack = new WallJumpAttack();
            wallJumpAttack.evaluation.addEvaluator(new IsFront(aitarget, 180.0f));
            wallJumpAttack.evaluation.addEvaluator(new IsWallStay());
            wallJumpAttack.ActivateHandler += () => {
                wallInfo.currentWallLinkInfo = null;
            };
            // Same re-acquire, retarget and restart sequence, applied after the jump attack.
            wallJumpAttack.SuccessHandler += () => {
                //新しい壁角度を取得
                MotherWallPoint newPoint = wallInfo.getNearWallPoint(this.Context.GameObject, this.Context.currentExistZoneInfo.currentMineExistZoneNo);
                if (newPoint)
                {
                    wallInfo.currentWallTargetPoint = newPoint;
                    wallInfo.currentWallLinkInfo = null;
                    moveTo.aiTarget.TargetObj = wallInfo.currentWallTargetPoint.GameObject;
                    this.Context.navigation.restartNavi();
                }

                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallJumpAttack);

            //離脱撃波：移動自体を強制打ち切りしないのが条件
            WallJump wallJump = new WallJump();
            // Only the collision filter is recomputed here. The wall point and the link stay as
            // they were.
            wallJump.SuccessHandler += () => {
                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallJump);


            //上昇開始：強制打ち切りがある
            WallUp wallUp = new WallUp();
            // Climbing is considered only when IsWallUp holds and no attack is running. On
            // activation the enemy filter is forced for the transition, and on success the filter
            // is chosen from the new orientation.
            wallUp.evaluation.addEvaluator(new IsWallUp());
            wallUp.evaluation.addEvaluator(new IsNotAttack());
            wallUp.ActivateHandler += () => {
                //衝突フィルタリング
                this.MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);
            };
            wallUp.SuccessHandler += () => {
                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallUp);

            //下降開始：強制打ち切りがある
            WallDown wallDown = new WallDown();
            // Mirrors wallUp, with IsWallDown in place of IsWallUp.
            wallDown.evaluation.addEvaluator(new IsWallDown());
            wallDown.evaluation.addEvaluator(new IsNotAttack());
            wallDown.ActivateHandler += () => {
                //衝突フィルタリング
                this.MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);
            };
            wallDown.SuccessHandler += () => {
                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallDown);

            //喰らい保険撃波：これは低スコアから
            WallModeInsuranceJump wallModeInsurance = new WallModeInsuranceJump();
            // Like wallJump, success only updates the collision filter.
            wallModeInsurance.SuccessHandler += () => {
                //衝突フィルタリング
                changeCollisionFilter();
            };
            this.SubGoalUpdater.addInterruptGoal(wallModeInsurance);
        }

        protected override bool processOwn() {

            // Navigation is suspended here rather than stopped, unlike in BattleWall. The goal
            // returns true after reporting failure.
            if (this.Context.IsChangeMode) {
                this.Context.navigation.suspend();
                this.sendFailEvent();
                return true;
            }


            //強攻戦フェーズでターゲットと同じ場所にいるとき
            if (this.Context.currentExistZoneInfo.IsSameTargetExistZone(this.Context.Target)) {
                if (WallMessageTimer.checkUpdate()) {
                    setWallMessageTimer();
                    // The timer is reset before the attempt, so the next try comes one full random
                    // interval later whether or not a message was set. If no wall message is set,
                    // one from LMFAOMessage is tried instead.
                    if (this.MyAction.setRandomMessage(ref this.MyAction.messageListPack.WallMoveMessage) == false) {
                        this.MyAction.setRandomMessage(ref this.MyAction.messageListPack.LMFAOMessage, false, false);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 壁メッセージのタイマーをセットする
        /// </summary>
        private void setWallMessageTimer() {
            // Example: getRandF returns 17.3, and the up-counting timer is set to fire after that
            // span.
            WallMessageTime = Util.getRandF(MessageTimeMin, MessageTimeMax);
            WallMessageTimer.set(WallMessageTime, false, TinyTimer.Mode.Up);
        }

        /// <summary>
        /// 衝突フィルタリング切替
        /// </summary>
        private void changeCollisionFilter() {

            // An upright body gives a dot near 1, and one clinging to a vertical wall gives about
            // 0. Only values above GroundCheckRate count as floor and get the boss terrain filter.
            // Anything else gets the enemy filter.
            float toAxisYDot = MathEx.clampedDot(this.Context.GameObject.Transform.AxisY, vec3.AxisY);
            //壁に張り付いている壁面Aがほぼ誤差範囲内で床（接地）と捉えられる場合
            if (toAxisYDot > Em3600ActionController.GroundCheckRate) {
                //衝突フィルタリング
                this.MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
            }
            else {

                //衝突フィルタリング
                this.MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);
            }
        }
    }
}
