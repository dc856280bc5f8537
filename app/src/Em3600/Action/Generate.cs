/*
 * Runs a timed generation phase. start reads the duration from the current directive, starts an
 * up-counting timer, sets the legs to FourLeg and requests the Generate effect, which end finishes
 * again. In the loop state, the Run handler reacts when the timer completes: it sets bEnd,
 * activates the mother generate point, lists the current point as alive and spawns Em5400 near the
 * target. Before that, it sets bAttack when the target is close, the enemy ray check reports no
 * hit and the enemy is in camera view. The end and attack states close the action when their
 * motion finishes.
 */
using static app.Collision.CollisionSystem;
namespace app.Em3600.Action
{
    //Generate action
    public class Generate : Base
    {
        /// <summary>
        /// Compared in squared form, so 5 becomes 25 against the squared distance.
        /// </summary>
        private static readonly float SensedDist = 5f;
        private TinyTimer GenerateTimer = new TinyTimer();
        /// <summary>
        /// start overwrites this with GenerateModeParam.GenerateTime before the timer is set, so
        /// the initial 5 never reaches the timer.
        /// </summary>
        private float GenerateTime = 5f;
        private CreatedEffectContainer GenerateEffect;
        public override int ID
        {
            get
            {
                return 30;
            }
        }
        public override uint commandID
        {
            get
            {
                return Command.Em3600CommandID.Generate;
            }
        }



        public override bool isPermitToNext(ActionCode next)
        {
            // 29 is the ID that Jump returns, so a jump may always follow this action; other
            // requests fall to the base rule.
            if (next.No == 29)
                return true;

            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam = new CommandAction.RequestActionParam()
            {
                TagHash = Em3600ActionTag.Generate,
                CommandID = commandID,
            };
            return requestAction();
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, false);
            MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bAttack, false);
            IsAutoActionEnd = false;
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
            var direc = MyThink.currentDirective;

            GenerateTime = direc.GenerateModeParam.GenerateTime;
            // Counts up toward GenerateTime; the loop state polls it with checkUpdate to decide
            // between finishing and the attack check.
            GenerateTimer.set(GenerateTime, false, TinyTimer.Mode.Up);
            var effectID = Em3600Effect.IDHolder.getID(Em3600Effect.IDAlias.Generate);
            GenerateEffect = MyAction.objectEffectManager.requestEffect(effectID);
        }


        public override void end()
        {
            base.end();

            // The effect is finished only when start stored one; the legs are reset to FourLeg
            // however the action ended.
            if (GenerateEffect != null)
                GenerateEffect.finishAll();
            MyThink.currentLegState = Em3600Think.LegState.FourLeg;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3600ActionTag.Generate);
            param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateStart);
            param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateLoop);
            param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateEnd);
            param.Hashes.Add(Em3600Hash.MotionStateTag.GenerateAttack);

            param.Enter = (arg) =>
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.GenerateStart)
                {
                    // Entering the start state and the end state each picks a random message from
                    // its own list.
                    MyAction.setRandomMessage(ref MyAction.messageListPack.GenerateStartMessage, true);
                }

                if (arg.TagHash == Em3600Hash.MotionStateTag.GenerateEnd)
                {
                    MyAction.setRandomMessage(ref MyAction.messageListPack.GenerateSuccessMessage, true, true);
                }

            };

            param.Run = (arg) => 
            {
                if (arg.TagHash == Em3600Hash.MotionStateTag.GenerateLoop)
                {
                    if (GenerateTimer.checkUpdate())
                    {
                        MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bEnd, true);

                        // The point is recorded as alive only when a current point exists and its
                        // mother point evaluates true; the mother activates its spawn points
                        // first.
                        if (MyAction.currentGeneratePoint != null && MyAction.currentGeneratePoint.motherGeneratePoint)
                        {
                            var thisGeneratePoint = MyAction.currentGeneratePoint;
                            thisGeneratePoint.motherGeneratePoint.spawnPointActive();
                            MyAction.aliveGeneratePointList.Add(thisGeneratePoint);
                        }


                        if (SingletonBehavior<EnemyGeneratorManager>.Instance != null && MyAction.mySpawnManager != null)
                        {

                            via.vec3 searchDir = via.vec3.Zero;
                            if (SingletonBehavior<CameraManager>.Instance != null)
                            {
                                searchDir = CameraManager.getCameraForward(SingletonBehavior<CameraManager>.Instance.mainCamera);
                            }
                            // The search starts 2 units above the target and runs opposite the
                            // camera's forward vector, with radius 0.3; with no CameraManager the
                            // direction stays zero.
                            via.vec3 putPos = app.Collision.Space.findSafePosition(MyThink.Target.Transform.Position + via.vec3.AxisY * 2.0f, 0.3f, via.vec3.Zero, searchDir * (-1));
                            // The directive's GenerateSuccessSpawnEm5400 value is passed through
                            // unchanged with the found position.
                            MyAction.mySpawnManager.spawnEm5400(putPos, MyThink.currentDirective.GenerateModeParam.GenerateSuccessSpawnEm5400);
                        }
                    }

                    //Attack条件判定
                    else
                    {
                        // The squared distance avoids a square root: a target 4 away gives 16 < 25
                        // and is sensed, while one 6 away gives 36 and is not.
                        float distSq = MathEx.distanceSq(Owner.Transform.Position, MyThink.Target.Transform.Position);
                        if (distSq < MathEx.sq(SensedDist))
                        {
                            HitResult result = new HitResult();
                            // All conditions must hold. The raycast holder must report no hit for
                            // the Target ray under this spawner's GUID, and the enemy's position
                            // must be in camera view with 0.5 margins. A missing singleton blocks
                            // the attack.
                            if (SingletonBehavior<EnemyRayCastHolder>.Instance != null
                                && !SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref result)
                                && SingletonBehavior<CameraManager>.Instance != null
                                && SingletonBehavior<CameraManager>.Instance.isInCameraView(Owner.Transform.Position, 0.5f, 0.5f))
                            {
                                MotionMgr.setBoolToMotionFsmVariable(Em3600Hash.Variables.bAttack, true);
                            }
                        }
                    }
                    
                }
                else if (
                    arg.TagHash == Em3600Hash.MotionStateTag.GenerateEnd ||
                    arg.TagHash == Em3600Hash.MotionStateTag.GenerateAttack)
                {
                    // Automatic ending was turned off in start, so both states close the action
                    // only when layer 0's motion finishes.
                    if (MotionMgr.isMotionEnd(0))
                        isActionEnd = true;
                }
            };

        }
    }
}
