/*
 * Goal classes for the Em3600 creature's AI, each built on Base with a precondition, an
 * activateOwn that queues sub-goals on SubGoalUpdater, and a processOwn that watches for a mode
 * change. HideAndGenerate sends the creature into one hole and warps it out of another, setting
 * Context.currentMode to Generate when a free generate point exists or to Normal otherwise.
 * Genarate then runs in Generate mode, chaining a ground move, a turn, GenerateTargetJump,
 * Spawning and a fall, with GenerateCancel as an interrupt. Last drives the Last mode with
 * LastMoveToTarget and weighted four-leg attacks, and JumpGround jumps an airborne creature to the
 * terrain found below it.
 */
#pragma warning disable 0108
#pragma warning disable 0162

using via;
using via.timeline;
using via.physics;
using via.motion;
using via.navigation;
using via.render;
using System;
using System.Security;
using System.Timers;
using System.Collections.Generic;
using app.Command;
using app.Collision;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
using app.Em3600;
using app.Em3600.Action;
using app.Em3600.Goal;
using app.Em3600.Evaluator;

namespace app.Em3600.Goal{
    // <summary>
    /// 穴から出現・隠れるin, out
    /// </summary>
    public class HideAndGenerate : Base {

        /// <summary>
        /// Counts up from activation; the appear action keeps the motion paused until this timer
        /// reports that ActiveWaitTime (0.5 s) has passed.
        /// </summary>
        TinyTimer ActiveWaitTimer = new TinyTimer();

        static readonly float ActiveWaitTime = 0.5f;

        /// <summary>
        /// Set when no hole with a free generate point was found and the appear hole was picked
        /// only for having appear entries; the appear action's success then returns to Normal mode
        /// instead of Generate.
        /// </summary>
        private bool IsGenerateFaild = false;
        /// <summary>
        /// Hole to hide in; it must be set before activation, as precondition fails while it is
        /// null.
        /// </summary>
        public MotherHolePoint HideTargetHole {get; set;}
        /// <summary>
        /// Facing used while easing into the hole: world up as Y and the hole's -AxisZ as Z,
        /// computed in activateOwn.
        /// </summary>
        private via.Quaternion TargetRot;
        /// <summary>
        /// Horizontal goal of the hide lerp; its y is replaced by the creature's current height
        /// each frame.
        /// </summary>
        public via.vec3 LerpTargetPos {get; set;}


        public override bool precondition(){
            if(HideTargetHole == null){
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks an appear hole, then queues an optional Turn, the hide action and the appear
        /// action in this order, with basic goals selected in Step mode.
        /// </summary>
        protected override void activateOwn(){
            base.activateOwn();
            ActiveWaitTimer.set(ActiveWaitTime, false, TinyTimer.Mode.Up);
            MotherHolePoint appearHole = null;

            IsGenerateFaild = false;

            var connectList = HideTargetHole.connectList;
            // First choice: holes connected to the hide hole that can appear, have appear entries,
            // use generate points and hold at least one point that is neither waiting to spawn nor
            // alive.
            if(connectList != null && connectList.Count != 0){//移動密度重視

                var checkCandidateList = connectList.FindAll((hole)=>{
                    if(hole.IsUseAppear == true && hole.AppearList.Count > 0 && hole.IsUseGeneratePoint && hole.generatePointList.Count > 0){
                        foreach (var point in hole.generatePointList) {
                            if (point.motherGeneratePoint.isSpawnWait == false && point.spawnInfo.IsAlive == false){
                                return true;
                            }
                        }
                    }
                    return false;
                });
                if(checkCandidateList.Count > 0){
                    appearHole = checkCandidateList[Util.getRandI(0, checkCandidateList.Count -1)];
                }
                
            }

            // Second choice: every hole of the current mother hole info, skipping the hide hole
            // itself and any hole whose AreaNo zone holds the target, with the same free-point
            // test.
            if(appearHole == null){//なければ全部から探す
                
                var holeList = Context.currentMotherHoleInfo.motherHoleList;
                if(holeList == null){
                    sendFailEvent();
                    return;
                }

                var checkCandidateList = new List<MotherHolePoint>();
                foreach (var hole in holeList) {
                    if(Context.currentExistZoneInfo.IsExistTargetInSpecifiedNoZone(hole.AreaNo) == false 
                        && hole != HideTargetHole 
                        && hole.IsUseAppear == true && hole.IsUseGeneratePoint && hole.AppearList.Count > 0 && hole.generatePointList.Count > 0){
                        foreach (var point in hole.generatePointList) {
                            if (point.motherGeneratePoint.isSpawnWait == false && point.spawnInfo.IsAlive == false){
                                checkCandidateList.Add(hole);
                                // break adds each hole once however many free points it has, so
                                // every qualifying hole has the same chance in the random pick.
                                break;
                            }
                        }
                    }
                }

                if (checkCandidateList.Count != 0) {
                    appearHole = checkCandidateList[Util.getRandI(0, checkCandidateList.Count - 1)];
                    // Only this branch records the chosen hole in currentAppearHole.
                    Context.currentMotherHoleInfo.currentAppearHole = appearHole;
                }else{//完全ランダム
                    // Last resort: any hole with appear enabled and entries, even the hide hole or
                    // one in the target's zone; no generation follows this choice.
                    IsGenerateFaild = true;
                    checkCandidateList = holeList.FindAll((hole)=>{
                        if(hole.IsUseAppear == true && hole.AppearList.Count > 0){
                            return true;
                        }
                        return false;
                    });

                    if (checkCandidateList.Count > 0) {
                        appearHole = checkCandidateList[Util.getRandI(0, checkCandidateList.Count - 1)];
                    }else{
                        // No hole at all can appear, so the goal fails here and queues nothing.
                        Context.currentMode = Em3600Think.Mode.Normal;
                        sendFailEvent();
                        //モードがもどる
                        return;
                    }
                }

            }

            TargetRot = MathEx.getRotation(MathEx.makeMatrixYZ(via.vec3.AxisY, -HideTargetHole.GameObject.Transform.AxisZ));

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            // Dot of the creature's forward with the direction into the hole; below zero means it
            // faces more than 90 degrees away, e.g. a hole straight behind gives -1, so a Turn is
            // queued before the hide action.
            var hideYRate = MathEx.clampedDot(Context.GameObject.Transform.AxisZ, -HideTargetHole.GameObject.Transform.AxisZ);
            if(hideYRate < 0){
                var turn = new Turn(-HideTargetHole.GameObject.Transform.AxisZ);
                SubGoalUpdater.addBasicGoal(turn);

            }

            var hideAction = new app.AI.CommonGoal.Action();
            hideAction.ActionCode = new ActionCode(ActionNo.Hide, (int)HideTargetHole.HideList[0]);
            // Both the request and execute handlers push the Hide command with the stick aimed
            // into the hole.
            hideAction.RequestHandler += (ActionCode code) => {
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Hide, 1.0f, -HideTargetHole.GameObject.Transform.AxisZ);
            };

            hideAction.ExecuteHandler += (ActionCode code) => {
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Hide, 1.0f, -HideTargetHole.GameObject.Transform.AxisZ);
                // During the common lerp window root-motion rotation is zeroed and the creature is
                // eased toward the hole by rate = (frame/40)^2 clamped to 0..1: frame 20 gives
                // 0.25, frame 40 or later gives 1. Each frame lerps from the already moved
                // transform, so the approach compounds.
                if(MyStatus.IsCommonLerp){
                    MyAction.movementController.RootRotationScaleZero = true;
                    float clampedFrame = MyAction.myMotionManager.getMotionFrame(0)/40.0f;
                    float rate = MathEx.clamp01(clampedFrame*clampedFrame);
                    var lerpPos = LerpTargetPos;
                    // Height is kept, so only the horizontal position is pulled toward
                    // LerpTargetPos.
                    lerpPos.y = Context.GameObject.Transform.Position.y;
                    Context.GameObject.Transform.Position = via.vector.lerp(Context.GameObject.Transform.Position, lerpPos, rate);
                    Context.GameObject.Transform.Rotation = via.quaternion.lerp(Context.GameObject.Transform.Rotation, TargetRot, rate);
                }else{
                    MyAction.movementController.RootRotationScaleZero = false;
                }
            };

            // Once hidden, the mother is deactivated, fire slip is reset and the creature is
            // warped to the appear hole's position and rotation, ready for the appear action.
            hideAction.SuccessHandler += () => {
                deActiveMother();
                MyAction.resetFireSlip();
                MyMovement.warp(appearHole.GameObject.Transform.Position, appearHole.GameObject.Transform.Rotation);
            };

            SubGoalUpdater.addBasicGoal(hideAction);

            var generateAction = new app.AI.CommonGoal.Action();
            generateAction.ActionCode = new ActionCode(ActionNo.Appear, (int)appearHole.AppearList[0]);
            generateAction.ExecuteHandler += (ActionCode code) => {
                // Motion stays paused until ActiveWaitTimer reports its time; from then on motion
                // plays and activeMother is called on each execute.
                if(!ActiveWaitTimer.checkUpdate(false)){
                    MyAction.myMotion.PlayState = via.motion.PlayState.Pause;
                }else{
                    MyAction.myMotion.PlayState = via.motion.PlayState.Play;
                    activeMother();
                }
            };

            generateAction.SuccessHandler += () => {
                // Normal path: a free generate point is chosen again at this moment from the
                // appear hole and stored for Genarate, which runs in Generate mode.
                if(IsGenerateFaild == false){
                    var candidateList = appearHole.generatePointList.FindAll((point)=>{
                        if (point.motherGeneratePoint.isSpawnWait == false && point.spawnInfo.IsAlive == false){
                            return true;
                        }
                        return false;
                    });
                    MyAction.currentGeneratePoint = candidateList[Util.getRandI(0, candidateList.Count -1)];

                    Context.currentMode = Em3600Think.Mode.Generate;
                    sendSuccessEvent();
                    return;
                }else{
                    Context.currentMode = Em3600Think.Mode.Normal;
                    sendSuccessEvent();
                }
            };
            SubGoalUpdater.addBasicGoal(generateAction);

        }

        /// <summary>
        /// Only ends the goal itself on a mode change, turning drawing back on before failing;
        /// otherwise the queued sub-goals decide the end.
        /// </summary>
        protected override bool processOwn(){
            //ランダム配置から他には動かない
            if(Context.IsChangeMode){
                Context.GameObject.DrawSelf = true;
                sendFailEvent();
                return false;
            }

            return false;
        }

    }

    /// <summary>
    /// 上に飛ぶ
    /// </summary>
    public class JumpGround : Base {
        private bool HideActionFlag = false;

        /// <summary>
        /// Jumps up only when the creature is airborne, gravity is applied, and it is not in the
        /// fall action. Once Hide has been seen as the current action, HideActionFlag
        /// stays true for this instance.
        /// </summary>
        public override bool precondition(){
            //待機か出現からきたら
            if(MyAction.myCommandActionController.currentActionNo == (int)ActionNo.Hide){
                HideActionFlag = true;
            }

            if(MyStatus.IsGroundStay == false
               && MyAction.movementController.IsApplyGravity
               && !HideActionFlag
               && !MyAction.myCommandActionController.isCurrentAction((int)ActionNo.Fall)){
                return true;
            }
            
            return false;
        }

        protected override void activateOwn(){
            base.activateOwn();

            // The jump is chosen by first score and re-evaluated every frame.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            //レイ判定
            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            var filter = CollisionSystem.Filter.TerrainCheckDefault;

            // The ray starts 1 m along the creature's own up axis and runs 10 m straight down in
            // world space, so for an upright creature ground more than 9 m below its position is
            // not found and the goal fails.
            via.vec3 rayStart = Context.GameObject.Transform.Position + Context.GameObject.Transform.AxisY * 1.0f;
            via.vec3 rayDir = -via.vec3.AxisY;
            float rayDistance = 10.0f;
            if(SingletonBehavior<CollisionSystem>.Instance != null && SingletonBehavior<CollisionSystem>.Instance.castRay(rayStart, rayDir, rayDistance, ref hitResult, filter)){
                var hitPos = hitResult.Position;
                // Jump target is the hit point with world up as its normal and world Z as its
                // forward.
                var jumpTarget = new app.Em3600.Action.Jump.JumpTarget(hitPos, via.vec3.AxisY, via.vec3.AxisZ);

                var jump = new Jump(jumpTarget, app.Em3600.Action.Jump.Type.JumpS);
                jump.SuccessHandler += () => {
                    sendSuccessEvent();
                };
                SubGoalUpdater.addBasicGoal(jump);

            }else{
                sendFailEvent();
            }

        }

        protected override bool processOwn(){
            return false;
        }

        protected override void terminateOwn(){
            base.terminateOwn();
            toSleep(3.0f);
        }

    }

    public class Genarate : Base{
        /// <summary>
        /// Started when the goals are queued; once it reports its 15 s, the move's end handler
        /// fails the goal and returns to Normal mode.
        /// </summary>
        TinyTimer FaildTimer = new TinyTimer();
        float FaildTime = 15.0f;

        /// <summary>
        /// Runs only with a target and in Generate mode, which HideAndGenerate sets after a
        /// successful appear.
        /// </summary>
        public override bool precondition(){
            return hasTarget() && Context.currentMode == Em3600Think.Mode.Generate;
        }


        protected override void activateOwn(){
            base.activateOwn();

            MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
            MyAction.requestResidentEffect();

            MyAction.finishSneakHintEffect();


            // The stored point must still be free; if it is missing, waiting to spawn or already
            // alive, Generate mode is dropped and the goal fails.
            if(MyAction.currentGeneratePoint == null || MyAction.currentGeneratePoint.motherGeneratePoint.isSpawnWait || MyAction.currentGeneratePoint.spawnInfo.IsAlive){
                Context.currentMode = Em3600Think.Mode.Normal;
                sendFailEvent();
                return;
            }

            var spawnInfo = MyAction.currentGeneratePoint.spawnInfo;

            //生成ポイントが変わってる
            if (SingletonBehavior<EnemyGeneratorManager>.Instance != null && !SingletonBehavior<EnemyGeneratorManager>.Instance.hasSpawanableInstance(spawnInfo)) {
                Context.currentMode = Em3600Think.Mode.Normal;
                sendFailEvent();
                return;
            }

            FaildTimer.set(FaildTime, false, TinyTimer.Mode.Up);

            // Ground position defaults to the spawn object's position and is replaced by the
            // terrain hit of a 10 m downward ray started 1 m along the spawn's up axis.
            var groundPos = spawnInfo.GameObject.Transform.Position;
            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            var filter = CollisionSystem.Filter.TerrainCheckDefault;

            via.vec3 rayStart = spawnInfo.GameObject.Transform.Position + spawnInfo.GameObject.Transform.AxisY * 1.0f;
            via.vec3 rayDir = -via.vec3.AxisY;
            float rayDistance = 10.0f;
            if(SingletonBehavior<CollisionSystem>.Instance != null && SingletonBehavior<CollisionSystem>.Instance.castRay(rayStart, rayDir, rayDistance, ref hitResult, filter)){
                groundPos = hitResult.Position;
            }

            bool wallFlag = false;

            //斜め判定がズレてるから・・
            var turnTargetVec = -spawnInfo.GameObject.Transform.AxisY;

            // Spawn up axis compared with world up: when the dot falls below CellCheckRate, the
            // turn aims along the spawn's AxisZ instead of its -AxisY and the final fall uses
            // GenerateCancelCell instead of GenerateCancelWall.
            var checkRate = MathEx.clampedDot(via.vec3.AxisY, spawnInfo.GameObject.Transform.AxisY);
            if(checkRate < Em3600ActionController.CellCheckRate){
                wallFlag = true;
                turnTargetVec = spawnInfo.GameObject.Transform.AxisZ;
            }

            // Basic goals are queued in this order: move to ground, turn, target jump, spawning,
            // cancel fall.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            var move = new DefaultMoveToPosition(groundPos, new FourLegMove());//自動回避で接続できず移動失敗しても行けなければ仕方なし
            // The end handler always returns false; it only fails the goal and restores Normal
            // mode once FaildTimer reports its time.
            move.EndHandler += (MoveInfo info) => {
                if(FaildTimer.checkUpdate(false)){
                    sendFailEvent();
                    Context.currentMode = Em3600Think.Mode.Normal;
                }
                return false;
            };

            SubGoalUpdater.addBasicGoal(move);

            var turn = new Turn(turnTargetVec);
            SubGoalUpdater.addBasicGoal(turn);

            var targetJump = new GenerateTargetJump(new app.Em3600.Action.Jump.JumpTarget(spawnInfo.GameObject));
            SubGoalUpdater.addBasicGoal(targetJump);

            var generate = new Spawning();
            SubGoalUpdater.addBasicGoal(generate);

            //壁抜け落下
            var fallType = app.Em3600.Action.Fall.Type.GenerateCancelWall;
            if(wallFlag){
                fallType = app.Em3600.Action.Fall.Type.GenerateCancelCell;
            }

            var cancelAction = new app.AI.CommonGoal.Action();
            cancelAction.ActionCode = new ActionCode(ActionNo.Fall, (int)fallType);
            // Success of the final fall ends this goal and returns to Normal mode.
            cancelAction.SuccessHandler += () => {
                sendSuccessEvent();
                Context.currentMode = Em3600Think.Mode.Normal;
            };
            SubGoalUpdater.addBasicGoal(cancelAction);
            
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            // GenerateCancel can cut into the chain as an interrupt chosen by first score; its
            // success ends this goal too.
            var cancel = new GenerateCancel();
            cancel.GroundTargetPos = groundPos;
            cancel.SuccessHandler += () => {
                sendSuccessEvent();
            };
            SubGoalUpdater.addInterruptGoal(cancel);

        }

        /// <summary>
        /// Fails on a mode change; otherwise the queued goals decide the end.
        /// </summary>
        protected override bool processOwn(){
            if(Context.IsChangeMode){
                sendFailEvent();
            }
            return false;
        }

    }

    public class GenerateTargetJump : Base {

        /// <summary>
        /// Target given at construction; Genarate passes the spawn object.
        /// </summary>
        app.Em3600.Action.Jump.JumpTarget JumpTarget;

        public GenerateTargetJump(app.Em3600.Action.Jump.JumpTarget currentTarget){
            JumpTarget = currentTarget;
        }

        public override bool precondition(){
            return Context.currentMode == Em3600Think.Mode.Generate;
        }


        protected override void activateOwn(){
            base.activateOwn();

            // A pending mode change fails the goal before any jump is queued.
            if(Context.IsChangeMode){
                sendFailEvent();
                return;
            }

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            var jump = new Jump(JumpTarget, app.Em3600.Action.Jump.Type.JumpM);
            jump.SuccessHandler += () => {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(jump);
        }

        protected override bool processOwn(){
            if(Context.IsChangeMode){
                // On a mode change navigation is suspended before failing.
                Context.navigation.suspend();
                sendFailEvent();
            }
            return false;

        }

    }

    public class Spawning : Base {

        public override bool precondition(){
            return Context.currentMode == Em3600Think.Mode.Generate;
        }

        protected override void activateOwn(){
            base.activateOwn();

            if(Context.IsChangeMode){
                sendFailEvent();
                return;
            }

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // Generate action with DoWaitPermitted set; its success ends this goal.
            var generate = new app.AI.CommonGoal.Action(){DoWaitPermitted = true};
            generate.ActionCode = new ActionCode((int)ActionNo.Generate);
            generate.SuccessHandler += () => {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(generate);

        }

        protected override bool processOwn(){
            if(Context.IsChangeMode){
                // Same exit as GenerateTargetJump: navigation is suspended, then the goal fails.
                Context.navigation.suspend();
                sendFailEvent();
            }
            return false;
        }

    }

    public class GenerateCancel : Base {

        /// <summary>
        /// Ground position set by Genarate before the goal is added.
        /// </summary>
        public via.vec3 GroundTargetPos;

        /// <summary>
        /// True with a target when its vision node reports it in sight while the current action is
        /// not Generate, or when the hit controller forecasts damage; with no vision node, only the
        /// damage check can pass.
        /// </summary>
        public override bool precondition(){
            if(hasTarget()){
                bool targetInsight = false;
                var visionNode = Context.visionSensor.findNode(Context.Target);
                if(visionNode != null){
                    targetInsight = visionNode.IsInsight;
                }
                //まだスポーン中に見つかったら・・
                if(targetInsight && MyAction.myCommandActionController.currentActionNo != (int)ActionNo.Generate){
                    return true;
                }

                if(MyAction.hitController.isForecastDamage()){
                    return true;
                }
            }

            return false;
        }


        protected override void activateOwn(){
            // DoSomething is queued in Step mode; its handler ends the goal and sets Normal mode.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            var doSomething = new DoSomething();
            doSomething.DoSomethingHandler += () => {
                sendSuccessEvent();
                Context.currentMode = Em3600Think.Mode.Normal;
            };
            SubGoalUpdater.addBasicGoal(doSomething);
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            var fallType = app.Em3600.Action.Fall.Type.GenerateCancelWall;
            // Fall type from the creature's own up axis: a dot with world up below CellCheckRate
            // picks GenerateCancelCell, otherwise GenerateCancelWall.
            var checkRate = MathEx.clampedDot(via.vec3.AxisY, Context.GameObject.Transform.AxisY);
            if(checkRate < Em3600ActionController.CellCheckRate){
                fallType = app.Em3600.Action.Fall.Type.GenerateCancelCell;
            }

            var cancelAction = new app.AI.CommonGoal.Action();
            cancelAction.ActionCode = new ActionCode(ActionNo.Fall, (int)fallType);
            // The inverted IsAxisYUp evaluator gates this fall interrupt on the opposite of that
            // evaluator's result.
            cancelAction.evaluation.addEvaluator(new IsAxisYUp{IsInverse = true});
            SubGoalUpdater.addInterruptGoal(cancelAction);

        }

        protected override bool processOwn(){
            return false;
        }
    }

    public class Last : Base{

        /// <summary>
        /// Drives the high tension message; it is rerolled to a random 15 to 20 s each time it
        /// reports.
        /// </summary>
        TinyTimer HighTensionMessageTimer = new TinyTimer();
        float HighTensionMessageTime = 0.0f;

        static readonly float MessageTimeMin = 15.0f;
        static readonly float MessageTimeMax = 20.0f;


        /// <summary>
        /// Enters Last mode from Normal when grounded and the status reports last mode; this switch
        /// happens on every precondition check, even without a target.
        /// </summary>
        public override bool precondition(){
            if(MyStatus.IsGroundStay && MyStatus.IsLastMode && Context.currentMode == Em3600Think.Mode.Normal){
                Context.currentMode = Em3600Think.Mode.Last;
            }
            return hasTarget() && Context.currentMode == Em3600Think.Mode.Last;
        }


        protected override void activateOwn(){
            base.activateOwn();

            var aiTarget = new AITarget(){TargetObj = Context.Target};

            var directive = Context.currentDirective;

            MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
            MyAction.ResistReset();
            MyAction.requestResidentEffect();

            MyAction.finishSneakHintEffect();

            setHighTensionTimer();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            var basicMoveCondition = new FourLegMove();
            basicMoveCondition.evaluation.addEvaluator(new IsNavUpdate());
            
            // The move stops at 0.1 m and is blocked by the grapple and attack evaluators.
            var move = new LastMoveToTarget(Context.Target, basicMoveCondition, 0.1f);
            move.evaluation.addEvaluator(new IsNotGrapple());
            move.evaluation.addEvaluator(new IsNotAttack());
            SubGoalUpdater.addBasicGoal(move);

            // Interrupts are chosen by highest score; grapple, fall and ladder weigh 100, menace
            // and the hit interval 50, and the rest keep their default weight.
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
            const float lastModeScoreWeight = 100.0f;
            const float interruptScoreWeigth = 50.0f;

            var toGrapple = new ToGrapple();
            toGrapple.scoreWeight = lastModeScoreWeight;
            SubGoalUpdater.addInterruptGoal(toGrapple);

            var fall = new Fall();
            fall.scoreWeight = lastModeScoreWeight;
            SubGoalUpdater.addInterruptGoal(fall);

            var menace = new Menace();
            menace.scoreWeight = interruptScoreWeigth;
            SubGoalUpdater.addInterruptGoal(menace);

            var ladder = new TargetLadder(aiTarget);
            ladder.scoreWeight = lastModeScoreWeight;
            SubGoalUpdater.addInterruptGoal(ladder);

            var fourLegHit = new FourLegAttackHitInterval();
            fourLegHit.scoreWeight = interruptScoreWeigth;
            SubGoalUpdater.addInterruptGoal(fourLegHit);

            var side = new SideStep();
            side.evaluation.addEvaluator(new IsNotGrapple());
            side.evaluation.addEvaluator(new IsNotAttack());
            side.evaluation.addEvaluator(new IsFourLegMode());
            SubGoalUpdater.addInterruptGoal(side);


            // The back step uses LastModeParam.BackStep with a four-leg step goal and no interval
            // gate.
            var back = new FourLegAttack(aiTarget, directive.LastModeParam.BackStep){MyGoal = new Step(){StepType = app.Em3600.Action.Step.Type.StepBFourLeg}};
            SubGoalUpdater.addInterruptGoal(back);

            var lpunchl = new FourLegAttack(aiTarget, directive.LastModeParam.LeftPunchL);
            lpunchl.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.LPunchLFourLeg};
            // Each punch and the stand-up upper is blocked while fourLegHit is active and also
            // waits for the normal attack interval.
            lpunchl.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            lpunchl.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(lpunchl);

            var lpunchr = new FourLegAttack(aiTarget, directive.LastModeParam.LeftPunchR);
            lpunchr.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.LPunchRFourLeg};
            lpunchr.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            lpunchr.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(lpunchr);

            var lpunchd = new FourLegAttack(aiTarget, directive.LastModeParam.LeftPunchDown);
            lpunchd.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.LPunchDownFourLeg};
            lpunchd.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            lpunchd.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(lpunchd);

            var rpunchl = new FourLegAttack(aiTarget, directive.LastModeParam.RightPunchL);
            rpunchl.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.RPunchLFourLeg};
            rpunchl.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            rpunchl.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rpunchl);

            var rpunchr = new FourLegAttack(aiTarget, directive.LastModeParam.RightPunchR);
            rpunchr.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.RPunchRFourLeg};
            rpunchr.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            rpunchr.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rpunchr);

            var rpunchd = new FourLegAttack(aiTarget, directive.LastModeParam.RightPunchDown);
            rpunchd.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.RPunchDownFourLeg};
            rpunchd.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            rpunchd.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(rpunchd);

            var bothupper = new FourLegAttack(aiTarget, directive.LastModeParam.BothUpperStandUp);
            bothupper.MyGoal = new Attack(){AttackType = app.Em3600.Action.Attack.Type.BUpperStandUp};
            bothupper.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            bothupper.evaluation.addEvaluator(new IsCheckNormalAttackInterval());
            SubGoalUpdater.addInterruptGoal(bothupper);

            var mountFourLeg = new FourLegAttack(aiTarget, directive.LastModeParam.MountFourLeg);
            mountFourLeg.MyGoal = new GrappleAttack(){AttackType = app.Em3600.Action.GrappleAttack.Type.MountFourLeg};
            // The mount grapple is also blocked while fourLegHit is active but waits on the
            // grapple attack interval instead.
            mountFourLeg.evaluation.addEvaluator(new IsTargetGoalActive(fourLegHit){IsInverse = true});
            mountFourLeg.evaluation.addEvaluator(new IsCheckGrappleAttackInterval());
            SubGoalUpdater.addInterruptGoal(mountFourLeg);

        }

        protected override bool processOwn(){

            // Leaving Last mode suspends navigation and fails; this is the only path that returns
            // true.
            if(Context.IsChangeMode || !MyStatus.IsLastMode){
                Context.navigation.suspend();
                sendFailEvent();
                return true;
            }

            // A message is shown only when the target shares the creature's zone and the timer has
            // run out; the timer is rerolled first.
            if(Context.currentExistZoneInfo.IsSameTargetExistZone(Context.Target) && HighTensionMessageTimer.checkUpdate(false)){
                setHighTensionTimer();
                MyAction.setRandomMessage(ref MyAction.messageListPack.HightTensionMessage);
            }

            return false;
        }

        void setHighTensionTimer(){
            // Draws a time between 15 and 20 seconds and restarts the count-up timer with it.
            HighTensionMessageTime = Util.getRandF(MessageTimeMin, MessageTimeMax);
            HighTensionMessageTimer.set(HighTensionMessageTime, false, TinyTimer.Mode.Up);

        }
    }

    public class LastMoveToTarget: DefaultMoveToTarget{

        /// <summary>
        /// Holds the move target position for the IsBack check; refreshed each frame in processOwn.
        /// </summary>
        AITarget TurnTarget;

        /// <summary>
        /// endDistance defaults to 1.0; Last passes 0.1.
        /// </summary>
        public LastMoveToTarget(GameObject target, MoveBehaviorBase moveGoal, float endDistance = 1.0f) : base(target, moveGoal, endDistance){
        }

        protected override void activateOwn(){
            base.activateOwn();

            TurnTarget = new AITarget(){TargetPos = Context.moveTargetPos};

            // Turn interrupt in four-leg mode, gated by IsBack with TurnTarget and 60.0; after
            // each success it sleeps for 1 s.
            var turn = new FourLegMoveTurn();
            turn.evaluation.addEvaluator(new IsFourLegMode());
            turn.evaluation.addEvaluator(new IsBack(TurnTarget, 60.0f));



            turn.SuccessHandler += () => {
                turn.toSleep(1.0f);//方向転換ばっかりだと間が変
            };
            SubGoalUpdater.addInterruptGoal(turn);

            var target = new AITarget(){TargetObj = Target};

            // Side move only in four-leg mode, gated by InRange on the target with 4.0 and false.
            var side = new FourLegSideMove();
            side.evaluation.addEvaluator(new IsFourLegMode());
            side.evaluation.addEvaluator(new InRange(target, 4.0f, false));
            SubGoalUpdater.addInterruptGoal(side);


        }

        protected override bool processOwn(){
            // Copies the current move target position into TurnTarget before the base move update
            // runs.
            TurnTarget.TargetPos = Context.moveTargetPos;
            return base.processOwn();
        }

    }


}
