/*
 * Handles this enemy's stagger as a tree of goals. Damage runs while the mode is Damage and queues
 * WallDamage ahead of NormalDamage. WallDamage applies when the previous mode was Wall and
 * switches to Escape when its action ends. NormalDamage plays the stagger, lets
 * DamageBackMoveChoice probe the navigation map and collision away from the target to weight a
 * back walk, back jump or cell jump, then runs a wall-stick choice. Results flow upward through
 * success and fail events, and several handlers also set the think's mode, which parent goals
 * watch in processOwn to end themselves.
 */
using app.Collision;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 怯み
    /// </summary>
    public class Damage : Base
    {
        /// <summary>
        /// Active only while the think is in Damage mode; processOwn repeats the check so the goal
        /// ends once the mode moves on.
        /// </summary>
        public override bool precondition()
        {
            return (Context.currentMode == Em3600Think.Mode.Damage);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Boss terrain filter is set on entering stagger, before the sub goals are added.
            MyAction.setFilterInfo(app.Collision.CollisionSystem.Filter.TerrainCheckBoss);
            // 常駐エフェクト要求
            MyAction.requestResidentEffect();
            // 潜み解除エフェクト終了
            MyAction.finishSneakHintEffect();
            // 怯み耐性をリセット
            MyAction.ResistReset();
            // 壁怯みのコマンドは優先的に処理される必要が有るため、FirstScoreにしています
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

            // 壁怯み
            var wall = new WallDamage();
            // WallDamage is queued before NormalDamage, and NormalDamage's precondition always
            // holds, so the ordinary stagger remains available whenever the previous mode was not
            // Wall.
            SubGoalUpdater.addBasicGoal(wall);
            // 通常怯み
            var normal = new NormalDamage();
            SubGoalUpdater.addBasicGoal(normal);
        }

        /// <summary>
        /// 毎フレームの処理
        /// </summary>
        protected override bool processOwn()
        {
            if (Context.currentMode != Em3600Think.Mode.Damage)
            {
                // 怯みから通常、または怯み継続条件を外れたら
                // 失敗イベント
                sendFailEvent();
                // Returning true ends the goal at once when the mode leaves Damage.
                return (true);
            }

            // While the mode stays Damage the goal keeps running.
            return (false);
        }
    }

    /// <summary>
    /// 壁怯み
    /// </summary>
    public class WallDamage : Base
    {
        public override bool precondition()
        {
            // Chosen only when the mode just before Damage was Wall, so a stagger taken on a wall
            // is handled apart from the ordinary one.
            return (Context.beforeMode == Em3600Think.Mode.Wall);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            // Setting Escape in the terminate handler also takes the think out of Damage, so the
            // parent Damage goal fails on its next processOwn.
            var wallDamage = new app.AI.CommonGoal.Action
            {
                // 怯み行動コード
                ActionCode = MyAction.damageActionCode,
                // 根絶終了を許可
                CancelableEnd = true
            };
            // 怯みが終了した時
            wallDamage.TerminateHandler += () =>
            {
                // 逃走状態に変更
                Context.currentMode = Em3600Think.Mode.Escape;
                // 成功イベント
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(wallDamage);
        }
    }

    /// <summary>
    /// 通常怯み
    /// </summary>
    public class NormalDamage : Base
    {
        public override bool precondition()
        {
            // Always eligible, so it serves as the fallback when WallDamage's precondition fails.
            return (true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // 怯みの壁を計算
            var point = Context.currentMotherWallInfo.getNearWallPoint(Context.GameObject, Context.currentExistZoneInfo.currentMineExistZoneNo, null);
            // The wall point above is looked up once at activation and captured by the terminate
            // handler, so a null there means no wall was found when the stagger began. Step mode
            // then runs the stagger, the back move choice and the wall-stick choice in the order
            // they are added.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            // 怯み
            var normalDamage = new app.AI.CommonGoal.Action
            {
                // 怯み行動コード
                ActionCode = MyAction.damageActionCode,
                // 根絶終了を許可
                CancelableEnd = true
            };
            // 怯みが終了した時
            normalDamage.TerminateHandler += () =>
            {
                // 壁を確認できていないなら
                if (point == null)
                {
                    // 逃走状態に変更
                    Context.currentMode = Em3600Think.Mode.Escape;
                    // 失敗イベント
                    sendFailEvent();
                }
            };
            // When the stagger ends with no wall point, the think goes to Escape and this goal
            // fails; with a wall point the handler does nothing and the sequence goes on to the
            // back move choice.
            SubGoalUpdater.addBasicGoal(normalDamage);

            // 移動方向判断
            var choice = new DamageBackMoveChoice();
            // If no way to back off is found, the think falls back to Wall mode.
            choice.FailHandler += () =>
            {
                // 壁状態に移行する
                Context.currentMode = Em3600Think.Mode.Wall;
                // 失敗イベント
                sendFailEvent();
            };
            SubGoalUpdater.addBasicGoal(choice);

            // 着地時アクション
            var land = new WallStickActionChoice();
            // 成功時
            land.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            // Only the wall-stick choice's success completes this goal.
            SubGoalUpdater.addBasicGoal(land);
            // Interrupt mode is set, but no interrupt goal is added here.
            SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
        }

        /// <summary>
        /// Any mode change fails and ends this goal at once.
        /// </summary>
        protected override bool processOwn()
        {
            // モードが変更されていたら
            if (Context.IsChangeMode)
            {
                // 失敗イベント
                sendFailEvent();
                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// ノーマルダメージ後の移動
    /// </summary>
    public class DamageBackMoveChoice : Base
    {
        /// <summary>
        /// 壁判定チェック距離
        /// </summary>
        private static readonly float WallCheckDist = 10.0f;

        /// <summary>
        /// 床判定チェック距離
        /// </summary>
        private static readonly float FloorCheckDist = 10.0f;

        /// <summary>
        /// 判定球の半径
        /// </summary>
        private static readonly float CheckRadius = 0.3f;

        public override bool precondition()
        {
            return (true);
        }

        /// <summary>
        /// Probes about 10 away from the target to decide how to back off. Walk and jump get
        /// weights of 10 or 0 from the wall and floor test, the cell jump from the slope of the
        /// surface overhead, and the goal fails if neither a back move nor a cell jump is possible.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();
            // 判定情報が計算できていないなら
            if (SingletonBehavior<CollisionSystem>.Instance == null)
            {
                // 失敗イベント
                sendFailEvent();
                return;
            }

            // 次の移動が可能かどうか
            bool canNextMove = true;
            // ジャンプが必要か
            bool needJump = false;

            // The wall-mode navigation map serves both node queries below.
            var map = Context.currentAIMap.findMapHandle(Context.wallModeMapName);
            var currentPos = Context.GameObject.Transform.Position;
            // A target is required; the direction to it decides which way is back.
            var targetPos = Context.Target.Transform.Position;
            // Y is cleared before normalising, so a target above or below still gives a horizontal
            // vector of length 1.
            var targetDir = targetPos - currentPos;
            // Y要素なしベクトルとする
            targetDir.y = 0;
            targetDir = MathEx.normalizeFast(targetDir);
            // 判定位置を少し高さに上げる
            // 後の移動(DamageBackWalkとDamageBackJump)で下にレイを飛ばして高さ位置合わせ処理があり
            // 下にレイを飛ばす際に現在位置のすぐ下に壁判定があると着地時の様にレイ判定したときの
            // 位置をとってしまうため、この後の判定も少し上にずらすことで対策
            var height = 0.8f;
            currentPos += via.vec3.AxisY * height;
            // A 10 long capsule of radius 0.3 is tested straight away from the target.
            var targetMove = currentPos + -targetDir * WallCheckDist;
            var checkRad = CheckRadius;
            var info = new via.navigation.NodeQueryInfo();
            info.setRegion(new via.Capsule(currentPos, targetMove, checkRad));
            // With no node in the capsule, or no intersection on the segment, backing off counts
            // as impossible and canNextMove turns false.
            var node = map.queryClosestNode(currentPos, info);
            // 壁の衝突点計算(無いと初期値)
            var pos = via.vec3.Zero;
            var hit = new app.Collision.CollisionSystem.HitResult();
            if (node != null)
            {
                // 移動方向で壁があるなら
                if (node.findIntersection(ref pos, new via.LineSegment(currentPos, targetMove)))
                {
                    // The sphere is swept from the raised position to the navigation wall point to
                    // find where the body would actually stop.
                    var filter = app.Collision.CollisionSystem.Filter.TerrainCheckBoss;
                    // 球状の衝突判定
                    if (CollisionSystem.Instance.castSphere(checkRad, currentPos, pos, ref hit, filter, false))
                    {
                        // 目標地点衝突点間距離
                        var pointVec = pos - currentPos;
                        // ナビゲーションの衝突位置を押し出した位置と球衝突位置から移動可能か判定する
                        var backDist = via.vector.dot(-targetDir, pointVec);
                        // backDist and movedist project the navigation wall point and the sphere
                        // hit onto the away direction. With backDist 5 and movedist 4.8 the gap is
                        // 0.2, under 0.35, and 4.8 is below 5, so canNextMove stays true and the
                        // floor beyond is checked; with movedist 4.5 the gap of 0.5 is too large
                        // and canNextMove turns false.
                        var movedist = via.vector.dot(
                                        -targetDir,
                                        (hit.Position - currentPos)
                                        );
                        // Movement counts as blocked by this wall only when the sphere hit lies
                        // within radius + 0.05 = 0.35 of the navigation wall point and in front of
                        // it.
                        var hitdist = via.math.abs(backDist - movedist);
                        var correction = 0.05f;
                        // 移動不可能
                        if (hitdist < checkRad + correction && movedist < backDist)
                        {
                            // The ray starts 0.2 out from the sphere hit along the node normal and
                            // casts 10 straight down.
                            var rayDist = FloorCheckDist;
                            // マージン
                            correction = 0.2f;
                            var rayhit = new app.Collision.CollisionSystem.HitResult();
                            // 下にレイを飛ばす
                            if (CollisionSystem.Instance.castRay(hit.Position + node.Normal * correction, -via.vec3.AxisY, rayDist, ref rayhit, filter, false))
                            {
                                // 移動先の床判定と現在位置の床判定の高さを判定
                                var checkHeightMin = -2.0f;
                                // Compared against the unraised position, so the 0.8 lift does not
                                // count. A floor 3 below gives -3, under -2, so a jump is needed;
                                // a ray that misses leaves needJump false.
                                var checkHeightDiff = rayhit.Position.y - Context.GameObject.Transform.Position.y;
                                // 移動できるだけの高さがある場合はジャンプの必要がある
                                if (checkHeightDiff < checkHeightMin)
                                {
                                    needJump = true;
                                }
                            }
                        }
                        else
                        {
                            canNextMove = false;
                        }
                    }
                    else
                    {
                        canNextMove = false;
                    }
                }
                else
                {
                    canNextMove = false;
                }
            }
            else
            {
                canNextMove = false;
            }

            // If no sphere hit was made, hit.Position keeps its default value, so this distance is
            // not a real wall distance.
            var forwardDist = MathEx.distanceXZSq(hit.Position, currentPos);
            // Both back moves are built in every case that reaches here and receive the target
            // direction and the sphere hit result.
            var walk = new DamageBackWalk(targetDir, hit);
            walk.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            var jump = new DamageBackJump(targetDir, hit);
            jump.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            // currentDirective supplies BackJumpDist, squared to match the squared horizontal
            // forwardDist.
            var param = Context.currentDirective;
            var needJumpDist = MathEx.sq(param.MyDamageParam.BackJumpDist);
            // Back jump is used when a drop is needed or the wall is farther than BackJumpDist;
            // BackJumpDist 4 compares against 16.
            if (needJump || forwardDist > needJumpDist)
            {
                jump.scoreWeight = 10.0f;
                walk.scoreWeight = 0.0f;
            }
            else
            {
                walk.scoreWeight = 10.0f;
                jump.scoreWeight = 0.0f;
            }

            // どちらの移動すも判定上移動できないなら
            if (canNextMove == false)
            {
                // A blocked back move zeroes both weights, whatever the distance test chose.
                jump.scoreWeight = 0.0f;
                walk.scoreWeight = 0.0f;
            }

            var canCellJump = false;
            var cellJump = new DamageCellJump();
            cellJump.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            // A capsule 3 tall above the current position finds the surface this enemy is standing
            // on.
            var checkCellJumpDist = 3.0f;
            // currentPos is still the raised position, so this capsule spans from 0.8 to 3.8 above
            // the feet.
            targetMove = currentPos + via.vec3.AxisY * checkCellJumpDist;
            info = new via.navigation.NodeQueryInfo();
            info.setRegion(new via.Capsule(currentPos, targetMove, checkRad));
            node = map.queryClosestNode(currentPos, info);
            // The dot of the node normal with world up measures how level that surface is; a level
            // floor gives 1, and a value below CellCheckRate allows the cell jump.
            if (node != null)
            {
                // 現在位置の壁の法線を判定
                var normal = MathEx.clampedDot(node.Normal, via.vec3.AxisY);
                // セルジャンプが可能か
                if (normal < Em3600ActionController.CellCheckRate)
                {
                    canCellJump = true;
                }
                else
                {
                    canCellJump = false;
                }
            }
            else
            {
                canCellJump = false;
            }

            if (canCellJump)
            {
                cellJump.scoreWeight = 10.0f;
            }
            else
            {
                cellJump.scoreWeight = 0.0f;
            }

            // Failing needs both a blocked back move and no cell jump; either one alone still
            // queues all three goals.
            if (canNextMove == false)
            {
                // どちらも移動できないなら失敗
                if (canCellJump == false)
                {
                    // Failing here sends the parent goal to Wall mode.
                    sendFailEvent();
                    return;
                }
            }
            // Random selection among the three; a goal with weight 0 is still added.
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Random;
            SubGoalUpdater.addBasicGoal(walk);
            SubGoalUpdater.addBasicGoal(jump);
            SubGoalUpdater.addBasicGoal(cellJump);
        }
    }

    /// <summary>
    /// 壁落下ジャンプ
    /// </summary>
    public class DamageCellJump : Base
    {
        public override bool precondition()
        {
            return (true);
        }

        /// <summary>
        /// Plays action 34 as its only sub goal; processOwn returns false, so the goal ends only
        /// through the success event.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
            var action = new app.AI.CommonGoal.Action
            {
                ActionCode = new ActionCode(34),
                CancelableEnd = true
            };
            action.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            return (false);
        }
    }

    /// <summary>
    /// ダメージ時の移動
    /// </summary>
    public abstract class DamageBack : Base
    {
        /// <summary>
        /// 飛ばされる方向
        /// </summary>
        protected via.vec3 TargetDir;

        /// <summary>
        /// 壁判定情報
        /// </summary>
        protected CollisionSystem.HitResult WallInfo;

        /// <summary>
        /// Stores the direction to the target and the wall hit result for subclasses to steer by.
        /// </summary>
        public DamageBack(via.vec3 targetDir, CollisionSystem.HitResult info)
        {
            TargetDir = targetDir;
            WallInfo = info;
        }
    }

    /// <summary>
    /// ダメージ時歩き
    /// </summary>
    public class DamageBackWalk : DamageBack
    {
        public DamageBackWalk(via.vec3 targetDir, CollisionSystem.HitResult info)
            : base(targetDir, info)
        {
        }

        public override bool precondition()
        {
            return (true);
        }

        /// <summary>
        /// Step mode runs a slow back move, a slow move along the wall normal, then a four-leg
        /// stand goal; the stand goal's success completes the walk.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;

            // 低速バックモーション
            var back = new app.AI.CommonGoal.Action
            {
                ActionCode = new ActionCode(4)
            };
            back.ExecuteHandler += (ActionCode code) =>
            {
                // The direction is copied once per execute call; the action ends as soon as the
                // movement controller reports a wall.
                var targetDir = TargetDir;
                // On each execute call the two-leg back move is requested together with a full
                // stick input along the target direction.
                MyAction.myCommandRequester.addRequest(Command.Em3600CommandID.TwoLegMoveBack);
                // 移動方向に向かって移動リクエスト
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Command.CommonID.MoveDirection, 1.0f, targetDir);
                // 壁に当たったら
                if (MyAction.movementController.IsWall)
                {
                    // アクション中断
                    MyAction.myCommandActionController.currentAction.end();
                }
            };
            SubGoalUpdater.addBasicGoal(back);

            // 低速移動
            var slow = new app.AI.CommonGoal.Action
            {
                ActionCode = new ActionCode(9)
            };
            // Steers with full stick input along the wall normal taken from the sphere hit.
            slow.ExecuteHandler += (ActionCode code) =>
            {
                // 壁の法線方向に移動リクエスト
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Command.CommonID.MoveDirection, 1.0f, WallInfo.Normal);
            };
            SubGoalUpdater.addBasicGoal(slow);

            // 待機
            var stand = new FourLegRevMoveUp(Context.GameObject.Transform.Position);
            stand.SuccessHandler += () =>
            {
                // 成功イベント
                sendSuccessEvent();
            };
            // The stand goal holds the position from activation, taken before the two moves above
            // run.
            SubGoalUpdater.addBasicGoal(stand);
        }

        /// <summary>
        /// Returns false, so the walk ends only through the stand goal's success.
        /// </summary>
        protected override bool processOwn()
        {
            return (false);
        }
    }
}
