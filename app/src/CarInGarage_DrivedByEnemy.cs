/*
 * Drives the garage car on the enemy's behalf as a per-frame state machine over Mode. onStart
 * caches player, enemy and car components, switches the car on and arms Timer. It leaves
 * CurrentMode at its default CrashInReverse, so the first pass waits SecWaitRevUpEngine before
 * choosing a forward destination. In Front and Reverse, onUpdate refreshes Car.EnemyDestination;
 * in those modes and in Damaged, the active DriveAction steers, and movePosition moves the car and
 * turns a wall crash into CrashInFront, CrashInReverse or Break with a random wait. When that wait
 * ends, the crash mode queues the next DriveAction in NextDriveAction, which updateDriveAction
 * swaps in on the next driving frame.
 */
using System.Collections.Generic;

namespace app
{
    public partial class CarInGarage
    {
        private class DrivedByEnemy : Action
        {
            /// <summary>
            /// Counts up to a wait time. onStart arms it with the engine rev-up wait, and each
            /// crash re-arms it with a random ForwardInterval value; only the two crash modes poll
            /// it.
            /// </summary>
            TinyTimer Timer = new TinyTimer();

            via.GameObject Player;
            via.motion.Motion PlayerMotion;
            via.physics.CharacterController PlayerCharaCtrl;

            IPlayerOrder PlayerOrder;
            MotionManager EnemyMotMgr;
            MotionManager CarMotMgr;
            LookAt EnemyLookAt;

            /// <summary>
            /// Defaults to CrashInReverse, the first enum value, so the rev-up wait set in onStart
            /// is spent in that mode's timer check before the first Front drive.
            /// </summary>
            Mode CurrentMode;
            bool IsAimPlayer = false;
            bool IsShowMessage = false;
            ObjectEffectManager ObjEffMgr;

            /// <summary>
            /// Counts the crashes seen by movePosition. Once it exceeds Car.HitCountForCrashEnemy,
            /// donut passes aim at a wall point from calcCrashPos instead of at the player; with a
            /// threshold of 2, the third crash switches the target.
            /// </summary>
            int HitCountForCrash = 0;
            Collision.CollisionSystem.HitResult HitResult = new Collision.CollisionSystem.HitResult();
            PosLerp PosLerpForCrash = new PosLerp();

            /// <summary>
            /// NextDriveAction is a queued request. updateDriveAction ends CurrentDriveAction, sets
            /// up the queued action and clears the queue, so a later assignment made before that
            /// call replaces an earlier one.
            /// </summary>
            DriveAction CurrentDriveAction;
            DriveAction NextDriveAction;

            bool IsNormalMove = false;

            /// <summary>
            /// Starts true, so the first pass out of CrashInReverse takes the wheel-spin branch;
            /// each later pass flips it, alternating wheel spin and donut.
            /// </summary>
            bool IsCurrentTryDonut = true;
            bool IsDisableCheckMovable = false;

            /// <summary>
            /// Counts forward passes since onStart: message 6010 is drawn on the first pass (count
            /// 0), 6020 on the third (count 2), and none on the others.
            /// </summary>
            int CountForMeassage = 0;

            /// <summary>
            /// IsEnemyDamaged makes setupDamaged run at most once per action. IsKindlyAttack, set
            /// there, swaps the forward and drift player-attack collisions for their Kindly
            /// variants.
            /// </summary>
            bool IsEnemyDamaged = false;
            bool IsKindlyAttack = false;

            /// <summary>
            /// The crash modes wait on Timer, while Front, Reverse and Damaged drive and check for
            /// walls. Break waits on the car motion. End has no case in onUpdate, so once it is
            /// reached only the body roll is still updated.
            /// </summary>
            private enum Mode
            {
                CrashInReverse,
                CrashInFront,
                Front,
                Reverse,
                Damaged,

                PrepareCrash,
                WaitCrash,

                Break,
                End,
            }

            protected override void onStart()
            {
                base.onStart();

                // Components are looked up once here and reused every frame. EnemyLookAt is given
                // the car's joint list only when present, and onEnd resets the table it fills.
                Player = GameManager.getPlayer();
                PlayerMotion = Player.getComponent<via.motion.Motion>();
                PlayerCharaCtrl = Player.getComponent<via.physics.CharacterController>();

                PlayerOrder = Player.getComponent(typeof(IPlayerOrder)) as IPlayerOrder;

                EnemyMotMgr = Car.Enemy.getComponent<MotionManager>();
                CarMotMgr = CarObj.getComponent<MotionManager>();
                EnemyLookAt = Car.Enemy.getComponent<LookAt>();
                if (EnemyLookAt != null)
                {
                    foreach (var info in Car.EnemyLookAtJointInfoList)
                    {
                        EnemyLookAt.setJointInfo(info);
                    }
                }

                // The car is made movable with lights on for the whole drive; the lights go off
                // again only on an aimed crash in movePosition.
                Car.setMovable(true);
                Car.setCarLights(true);
                if (!Car.IsPlayerStartEngine)
                {
                    Car.Wwise.trigger(618924437u);
                }

                // This step expects the enemy's motion layer 0 to have a JackFrom object when the
                // action starts; its MotionJackFsm is stored on Car for enemy-driven motion.
                via.motion.Motion CarMot = Car.Enemy.getComponent<via.motion.Motion>();
                via.GameObject Jack = CarMot.Layer[0].JackFrom;
                Car.MotionJackOfEnemyForEnemyDrive = Jack.getComponent<via.motion.MotionJackFsm>();

                via.motion.Motion CarMotion = CarObj.getComponent<via.motion.Motion>();

                ObjEffMgr = CarObj.getComponent<ObjectEffectManager>();

                // The first wait runs in the default CrashInReverse mode; when it elapses, the car
                // heads for the player.
                Timer.set(Car.SecWaitRevUpEngine, false, TinyTimer.Mode.Up);

                // IsEnemyDriving stays true until onEnd. CountForMeassage restarts, so the first
                // forward pass shows the first message again.
                Car.IsEnemyDriving = true;
                CountForMeassage = 0;
            }

            protected override void onUpdate()
            {
                base.onUpdate();

                // Accident flags are cleared at the start of every frame and movePosition sets one
                // on a crash, so each flag stays true only until the next onUpdate, acting as a
                // one-frame pulse to the motion FSMs.
                if (EnemyMotMgr != null)
                {
                    EnemyMotMgr.setBoolToMotionFsmVariable(
                        UserVariables.bAccidentFront, false, 0, true);
                    EnemyMotMgr.setBoolToMotionFsmVariable(
                        UserVariables.bAccidentBack, false, 0, true);
                }

                if (CarMotMgr != null)
                {
                    CarMotMgr.setBoolToMotionFsmVariable(
                        UserVariables.bAccidentFront, false, 0, false);
                    CarMotMgr.setBoolToMotionFsmVariable(
                        UserVariables.bAccidentBack, false, 0, false);
                }

                // Damage is checked before the mode switch, so setupDamaged's mode change and
                // queued action take effect in the same frame. Either enemy damage or a blown
                // wheel triggers it, but only while the car allows damage reactions.
                if (Car.IsDamageReactionEnable && !IsEnemyDamaged)
                {
                    if (Car.EnemyDamage.hasDamage ||
                        Car.IsTriggerAnyWheelBlownOut)
                    {
                        setupDamaged();
                    }
                }

                switch (CurrentMode)
                {
                    // After a reverse crash, the end of the timer wait aims the car at the player
                    // and returns it to Front.
                    case Mode.CrashInReverse:
                        requestCollision(CollisionID.PressNormal);

                        if (Timer.checkUpdate())
                        {
                            setNextFrontDestination();

                            // Turn-rate cap: the horizontal angle in degrees between the car's
                            // forward axis and the target direction, divided by the distance and
                            // multiplied by 4. Example: 90 degrees at 30 units gives 12, which is
                            // used if MaxRotSpeedWithEm is above 12; a zero distance or a larger
                            // result falls back to MaxRotSpeedWithEm.
                            via.vec3 forwardVec = CarObj.Transform.AxisZ;
                            forwardVec.y = 0f;
                            via.vec3 directVec = Car.EnemyDestination - CarObj.Transform.Position;
                            directVec.y = 0f;
                            float angle = via.math.rad2deg(MathEx.angle(forwardVec, directVec));
                            float distance = MathEx.length(directVec);
                            if ((distance > 0f) && (Car.MaxRotSpeedWithEm > (angle / distance * 4f)))
                            {
                                Car.MaxRotSpeedOnNormalMove = angle / distance * 4f;
                            }
                            else
                            {
                                Car.MaxRotSpeedOnNormalMove = Car.MaxRotSpeedWithEm;
                            }

                            CurrentMode = Mode.Front;
                            // Turning off player tracking keeps the destination fixed at the
                            // position set above in a wheel-spin pass; in a donut pass, the Front
                            // case overwrites the destination every frame anyway.
                            Car.IsUpdateDestinationToPlayer = false;

                            switch (CountForMeassage)
                            {
                                case 0:
                                    {
                                        var param = new DrawMessageParam(CarObj, null);
                                        SingletonBehavior<MessageSystem>.Instance.
                                            drawMessage(via.gui.MsgID.c31_em3050_6010, param);
                                        break;
                                    }
                                case 2:
                                    {
                                        var param = new DrawMessageParam(CarObj, null);
                                        SingletonBehavior<MessageSystem>.Instance.
                                            drawMessage(via.gui.MsgID.c31_em3050_6020, param);
                                        break;
                                    }
                            }
                            CountForMeassage++;

                            // Alternates passes. When the previous pass used wheel spin, this one
                            // does a donut of at least MinNumLapsOnEmDriveDonut laps; otherwise it
                            // does a wheel-spin start with forced look-at. Because the flag starts
                            // true, pass 1 is wheel spin and pass 2 is a donut.
                            if (!IsCurrentTryDonut)
                            {
                                Car.MinNumLapsOnDonut = Car.MinNumLapsOnEmDriveDonut;
                                NextDriveAction = new DonutToMoveFront();
                                IsCurrentTryDonut = true;
                            }
                            else
                            {
                                NextDriveAction = new WheelSpinToMoveFront();
                                IsCurrentTryDonut = false;
                                Car.EnemyOrder.setForceLookAtEnableOnDriving(true);
                            }

                            IsNormalMove = !IsNormalMove;
                        }
                        break;

                    // After a front crash, the car reverses toward a random reachable point behind
                    // it on the driving-area edge.
                    case Mode.CrashInFront:
                        requestCollision(CollisionID.PressNormal);

                        if (Timer.checkUpdate())
                        {
                            IsDisableCheckMovable = false;
                            // selectDestination(false) keeps only edge points behind the car; with
                            // none, it falls back to the area center.
                            Car.EnemyDestination = selectDestination(false);

                            via.vec3 forwardVec = CarObj.Transform.AxisZ;
                            forwardVec.y = 0f;
                            // The direction is reversed (car minus destination) because the car
                            // backs up, so its forward axis should line up with the direction away
                            // from the target. The angle cap is then computed as in
                            // CrashInReverse.
                            via.vec3 directVec = CarObj.Transform.Position - Car.EnemyDestination;
                            directVec.y = 0f;
                            float angle = via.math.rad2deg(MathEx.angle(forwardVec, directVec));
                            float distance = MathEx.length(directVec);
                            if ((distance > 0f) && (Car.MaxRotSpeedWithEm > (angle / distance * 4f)))
                            {
                                Car.MaxRotSpeedOnNormalMove = angle / distance * 4f;
                            }
                            else
                            {
                                Car.MaxRotSpeedOnNormalMove = Car.MaxRotSpeedWithEm;
                            }

                            CurrentMode = Mode.Reverse;
                            Car.IsUpdateDestinationToPlayer = false;
                            IsAimPlayer = false;
                            Car.IsRotationEnable = true;

                            // Message 6150 is drawn on the first front crash only; IsShowMessage
                            // is never reset within this action.
                            if (!IsShowMessage)
                            {
                                var param = new DrawMessageParam(CarObj, null);
                                SingletonBehavior<MessageSystem>.Instance.
                                    drawMessage(via.gui.MsgID.c31_em3050_6150, param);
                                IsShowMessage = true;
                            }

                            NextDriveAction = new MoveReverse();
                            Car.EnemyOrder.setForceLookAtEnableOnDriving(true);
                        }
                        break;

                    case Mode.Front:
                    case Mode.Reverse:
                        // In a donut pass, the destination is recomputed every frame: the player's
                        // position, or, after enough crashes, the wall point nearest the player
                        // from calcCrashPos. In a wheel-spin pass, it follows the player only
                        // while Car.IsUpdateDestinationToPlayer is set.
                        if (IsCurrentTryDonut)
                        {
                            if (HitCountForCrash > Car.HitCountForCrashEnemy)
                            {
                                Car.EnemyDestination = calcCrashPos(false);
                            }
                            else
                            {
                                Car.EnemyDestination = Car.Player.Transform.Position;
                            }
                        }
                        else
                        {
                            if (Car.IsUpdateDestinationToPlayer)
                            {
                                updateDestinationToPlayer();
                            }
                        }

                        // Order matters: the drive action sets steering and speed, drift is
                        // applied, then movePosition moves the car and may switch to a crash mode
                        // for the next frame.
                        updateDriveAction();
                        updateDrift();
                        movePosition();

                        // Once past the crash threshold, a donut pass that is no longer circling
                        // calls Car.notifyAimCrash; a later crash while Car.IsAimCrash is set ends
                        // in Break.
                        if (HitCountForCrash > Car.HitCountForCrashEnemy)
                        {
                            if (IsCurrentTryDonut && !Car.IsDoDonut)
                            {
                                Car.notifyAimCrash();
                            }
                        }
                        break;

                    // Damaged keeps driving toward the destination set in setupDamaged without
                    // updating it. isFront is false in this mode, so a crash that is not aimed
                    // leads to CrashInReverse.
                    case Mode.Damaged:
                        updateDriveAction();
                        updateDrift();
                        movePosition();
                        break;

                    // Break waits for the car's crash motion to end, then plays the EnemyCrash
                    // state and stays in End.
                    case Mode.Break:
                        if (CarMotMgr.isMotionEnd())
                        {
                            Car.Tracker.playImmediately(StateName.EnemyCrash);
                            CurrentMode = Mode.End;
                        }
                        break;
                }

                /* Roll */
                Car.CurrentBodyRoll = Car.RollRate * Car.DriveSpeed * Car.DriveSpeed * via.math.sin(via.math.deg2rad(Car.SteeringAngle));
                // Roll is computed in every mode, Break and End included: RollRate times speed
                // squared times the sine of the steering angle, plus the wheel-spin roll. For
                // example, zero steering leaves only WheelSpinBodyRoll, and reversing at the same
                // speed gives the same sign because speed is squared.
                Car.CurrentBodyRoll += Car.WheelSpinBodyRoll;
            }

            /// <summary>
            /// Resets what this action set on the shared car: the look-at joint table, the body
            /// roll and the enemy-driving flag; it also ends the active drive action.
            /// </summary>
            protected override void onEnd()
            {
                base.onEnd();

                if (EnemyLookAt != null)
                {
                    EnemyLookAt.resetJointInfoTbl();
                }

                Car.CurrentBodyRoll = 0f;

                Car.IsEnemyDriving = false;

                if (CurrentDriveAction != null)
                {
                    CurrentDriveAction.end();
                }
            }

            /// <summary>
            /// Switches only a driving mode to Damaged; in a crash or Break mode, the mode is left
            /// for the timer or motion to change. It queues MoveFrontOnDamage toward the wall point
            /// farthest from the player and turns on the Kindly collisions.
            /// </summary>
            private void setupDamaged()
            {
                IsEnemyDamaged = true;
                if (CurrentMode == Mode.Front || CurrentMode == Mode.Reverse)
                {
                    CurrentMode = Mode.Damaged;
                }
                NextDriveAction = new MoveFrontOnDamage();
                Car.EnemyDestination = calcCrashPos(true);
                Car.notifyAimCrash();
                IsKindlyAttack = true;
            }

            /// <summary>
            /// The old action is ended before the new one is set up with CarObj and Car, so two
            /// actions never run at once; the new action's update runs in the same frame.
            /// </summary>
            private void updateDriveAction()
            {
                if (NextDriveAction != null)
                {
                    if (CurrentDriveAction != null)
                    {
                        CurrentDriveAction.end();
                    }

                    CurrentDriveAction = NextDriveAction;
                    CurrentDriveAction.setup(CarObj, Car);
                    NextDriveAction = null;
                }

                if (CurrentDriveAction != null)
                {
                    CurrentDriveAction.update();
                }
            }

            /// <summary>
            /// Shortens a planned move so it does not pass a collision hit at hitPos, measured from
            /// startPos. With isNeedSpace, the move points along collisionCheckVec and stops
            /// MinDesiredMoveSpace short of the hit, never going negative: a hit 5 away, a space of
            /// 1 and a planned move of 6 give 4, and a hit 0.5 away gives 0. Without isNeedSpace,
            /// the move becomes the vector to the hit itself. Moves that are already short enough
            /// are left unchanged.
            /// </summary>
            private void adjustMoveVec(via.vec3 hitPos, via.vec3 collisionCheckVec, bool isNeedSpace, via.vec3 startPos, ref via.vec3 moveVec, ref float moveVecLength)
            {
                if (isNeedSpace)
                {
                    via.vec3 unitVec = MathEx.normalize(collisionCheckVec);

                    float distance = MathEx.length(hitPos - startPos);
                    float reverseTmpLength = distance - MinDesiredMoveSpace;
                    reverseTmpLength = via.math.max(reverseTmpLength, 0f);

                    if (moveVecLength > reverseTmpLength)
                    {
                        moveVec = unitVec * reverseTmpLength;
                        moveVecLength = reverseTmpLength;
                    }
                }
                else
                {
                    via.vec3 diff = hitPos - startPos;
                    float length = MathEx.length(diff);
                    if (moveVecLength > length)
                    {
                        moveVec = diff;
                        moveVecLength = length;
                    }
                }
            }

            /// <summary>
            /// Moves the car through updatePosition, handles a wall crash, then requests this
            /// frame's attack and press collisions based on speed and drift.
            /// </summary>
            private void movePosition()
            {
                // Captured before moving, so crash handling uses the mode the frame started in;
                // Reverse and Damaged both count as not front.
                bool isFront = CurrentMode == Mode.Front;

                WallHitStatus status = updatePosition();

                // An aimed crash (Car.IsAimCrash) is the final one: it sets the global jack-start
                // flag, turns the lights off, fires three sound events and leads to Break.
                if (status == WallHitStatus.Crash)
                {
                    Car.onEnemyCrash();

                    bool isCrashByAim = false;
                    if (Car.IsAimCrash)
                    {
                        GameManager.setFsmGlobalBoolValue(
                            GlobalVariables.c03_1_JackStartCrash, true);
                        isCrashByAim = true;
                        Car.setCarLights(false);

                        Car.Wwise.trigger(1520946489);
                        Car.Wwise.trigger(3164612113);
                        Car.Wwise.trigger(1685278077);
                    }
                    generateWallHitEffect(false);

                    // All motion values are zeroed so the car stands still through the crash wait.
                    Car.EnemyOrder.setForceLookAtEnableOnDriving(false);
                    Car.DriveSpeed = 0f;
                    Car.MaxAddAngle = 0f;
                    Car.RotationSpeed = 0f;
                    Car.RotationOffset = via.vec3.Zero;
                    Car.DriftRotationSpeed = 0f;

                    if (isCrashByAim)
                    {
                        CurrentMode = Mode.Break;
                    }
                    else if (isFront)
                    {
                        CurrentMode = Mode.CrashInFront;
                    }
                    else
                    {
                        CurrentMode = Mode.CrashInReverse;
                    }

                    // The wait length is taken from ForwardInterval at a random point in its
                    // range.
                    float time = Car.ForwardInterval.calcRange(via.random.genF32());
                    Timer.set(time, false, TinyTimer.Mode.Up);

                    // The steering action matches the direction the car was moving when it
                    // crashed, even on the aimed crash that goes to Break.
                    if (isFront)
                    {
                        NextDriveAction = new SteerForMoveFront();
                    }
                    else
                    {
                        NextDriveAction = new SteerForMoveReverse();
                    }
                    HitCountForCrash++;

                    // One accident variable per crash: bFinalAccident for an aimed crash,
                    // bAccidentBack for a crash that is not in front, otherwise bAccidentFront.
                    // onUpdate clears the front and back ones on the next frame.
                    uint varID = UserVariables.bAccidentFront;
                    if (isCrashByAim)
                    {
                        varID = UserVariables.bFinalAccident;
                    }
                    else if (!isFront)
                    {
                        varID = UserVariables.bAccidentBack;
                    }
                    if (EnemyMotMgr != null)
                    {
                        EnemyMotMgr.setBoolToMotionFsmVariable(varID, true, 0, true);
                    }
                    if (CarMotMgr != null)
                    {
                        CarMotMgr.setBoolToMotionFsmVariable(varID, true, 0, false);
                    }
                }

                // Reverse IDs are used only when moving backward faster than AttackSpeed, and
                // Kindly replaces only the forward player attack. With AttackSpeed 5, a DriveSpeed
                // of -6 uses reverse IDs, while -3 keeps forward IDs but falls under the speed
                // check below.
                CollisionID pressCollisionID = CollisionID.PressInForwardMove;
                CollisionID attackPlayerCollisionID = CollisionID.AttackPlayerInForwardMove;
                CollisionID attackOnlyPropsCollisionID = CollisionID.AttackOnlyPropsInForwardMove;
                if (Car.DriveSpeed < -Car.AttackSpeed)
                {
                    pressCollisionID = CollisionID.PressInReverseMove;
                    attackPlayerCollisionID = CollisionID.AttackPlayerInReverseMove;
                    attackOnlyPropsCollisionID = CollisionID.AttackOnlyPropsInReverseMove;
                }
                else if (IsKindlyAttack)
                {
                    attackPlayerCollisionID = CollisionID.AttackPlayerInForwardMoveKindly;
                }

                // Above AttackSpeed in either direction: press, player attack (skipped once the
                // player is already hit) and props attack. Slower but still moving: props attack
                // only. PressNormal is requested whenever speed is not above AttackSpeed,
                // including at a standstill.
                if (via.math.abs(Car.DriveSpeed) > Car.AttackSpeed)
                {
                    requestCollision(pressCollisionID);

                    if (!Car.IsHitPlayer)
                    {
                        requestCollision(attackPlayerCollisionID);
                    }

                    requestCollision(attackOnlyPropsCollisionID);
                }
                else
                {
                    if (via.math.abs(Car.DriveSpeed) > 0f)
                    {
                        requestCollision(attackOnlyPropsCollisionID);
                    }

                    requestCollision(CollisionID.PressNormal);
                }

                // Drift attacks follow the sign of DriftRotationSpeed: positive selects the
                // left-drift shape and negative the right, each in its Kindly form after damage.
                if (via.math.abs(Car.DriftRotationSpeed) > Car.AttackRotationSpeed)
                {
                    if (0f < Car.DriftRotationSpeed)
                    {
                        if (IsKindlyAttack)
                        {
                            requestCollision(CollisionID.AttackPlayerInLeftDriftKindly);
                        }
                        else
                        {
                            requestCollision(CollisionID.AttackPlayerInLeftDrift);
                        }
                    }
                    else
                    {
                        if (IsKindlyAttack)
                        {
                            requestCollision(CollisionID.AttackPlayerInRightDriftKindly);
                        }
                        else
                        {
                            requestCollision(CollisionID.AttackPlayerInRightDrift);
                        }
                    }
                }
            }

            /// <summary>
            /// Used when a reverse-crash wait ends: aims at the player's current position and
            /// enables rotation, with IsAimPlayer recording this target.
            /// </summary>
            private void setNextFrontDestination()
            {
                IsAimPlayer = true;
                Car.IsRotationEnable = true;
                Car.EnemyDestination = Player.Transform.Position;
            }

            /// <summary>
            /// Corners of the area's box in the XZ plane, built from Position and Extent: (+x,+z),
            /// (+x,-z), (-x,-z), (-x,+z). Consecutive entries share an edge, and callers pair entry
            /// i with i+1 modulo 4 to walk the perimeter. The y values differ, so callers flatten
            /// them.
            /// </summary>
            private via.vec3[] getVerticesOfDrivingArea()
            {
                via.vec3 origin = Car.EnemyDrivingArea.Position;
                via.vec3 extent = Car.EnemyDrivingArea.Extent;

                via.vec3 northVertex = origin + extent;
                via.vec3 eastVertex = origin;
                eastVertex.x += extent.x;
                eastVertex.z -= extent.z;
                via.vec3 southVertex = origin - extent;
                via.vec3 westVertex = origin;
                westVertex.x -= extent.x;
                westVertex.z += extent.z;

                return new via.vec3[] { northVertex, eastVertex, southVertex, westVertex };
            }

            /// <summary>
            /// 領域の中心から指定位置にベクトルを伸ばしたとき
            /// 領域の縁にぶつかる点を計算する。
            /// </summary>
            private via.vec3? calcContactPos(via.vec3 playerPos, via.vec3 areaCenter, params via.vec3[] areaVertices)
            {
                // Starting bound on squared distance; crossings farther than 10000 units from the
                // center are never chosen.
                float distanceSq = 100000000f;
                via.vec2 playerPos2D = new via.vec2(playerPos.x, playerPos.z);
                via.vec2 areaCenter2D = new via.vec2(areaCenter.x, areaCenter.z);
                // Runs from the player to the center; crossings are measured along it starting at
                // the player.
                via.vec2 centerToPlayer = areaCenter2D - playerPos2D;

                via.vec3? contactPos = null;
                int numVertex = areaVertices.Length;
                for (int i = 0; i < numVertex; ++i)
                {
                    via.vec3 vertexA = areaVertices[i];
                    via.vec3 vertexB = areaVertices[(i + 1) % numVertex];

                    via.vec2 area2DStart = new via.vec2(vertexA.x, vertexA.z);
                    via.vec2 area2DEnd = new via.vec2(vertexB.x, vertexB.z);
                    via.vec2 areaEdge = area2DEnd - area2DStart;

                    // 2D cross product of the sight line and the edge; a value near zero means
                    // they are parallel and have no single crossing.
                    float dot = via.vector.cross(
                        areaCenter2D - playerPos2D, area2DEnd - area2DStart);
                    if (via.math.abs(dot) < 0.0001f)
                    {
                        // 平行
                        continue;
                    }

                    // Line-line intersection: t = a / b gives how far along the player-to-center
                    // line the edge line is crossed, with t = 1 at the center. Edges are treated
                    // as infinite lines here.
                    via.vec2 startToPlayer = area2DStart - playerPos2D;
                    float a = via.vector.cross(areaEdge, startToPlayer);
                    float b = via.vector.cross(areaEdge, centerToPlayer);

                    via.vec2 hitPos2D = playerPos2D + centerToPlayer * (a / b);
                    // Crossings beyond the center are dropped.
                    if (via.vector.lengthSq(hitPos2D - playerPos2D) > via.vector.lengthSq(centerToPlayer))
                    {
                        continue;
                    }

                    // Of the remaining crossings, the one closest to the center is kept; for a
                    // convex area around the center, that is its own boundary, because the sight
                    // line from the center meets it first. The result takes the player's height,
                    // and it is null when no edge qualifies.
                    float tempDistanceSq = via.vector.lengthSq(areaCenter2D - hitPos2D);
                    if (tempDistanceSq < distanceSq)
                    {
                        distanceSq = tempDistanceSq;
                        contactPos = new via.vec3(hitPos2D.x, playerPos.y, hitPos2D.y);
                    }
                }

                return contactPos;
            }

            /// <summary>
            /// Reachability test at the tightest turn, with radius 1 / deg2rad(MaxRotSpeedWithEm);
            /// for example, 57.3 degrees gives about 1 unit. pos is reachable when it lies on or
            /// outside the turning circle on the side where it sits. IsDisableCheckMovable bypasses
            /// the test.
            /// </summary>
            private bool isMovableTo(via.vec3 pos)
            {
                if (IsDisableCheckMovable)
                {
                    return true;
                }

                via.mat4 inverseMatrix = MathEx.inverse(CarObj.Transform.WorldMatrix);
                via.vec3 localPos = MathEx.multiply(inverseMatrix, pos);
                // The sign of local x tells which side of the car the destination lies on.
                bool isPositiveDest = (localPos.x >= 0f);

                via.vec3 carPos = CarObj.Transform.Position;
                via.vec3 carFrontVec = CarObj.Transform.AxisZ;
                via.vec2 carPosXZ = new via.vec2(carPos.x, carPos.z);
                via.vec2 carFrontVecXZ = new via.vec2(carFrontVec.x, carFrontVec.z);

                float valueRadOfMaxRotSpeed = 1f / via.math.deg2rad(
                    Car.MaxRotSpeedWithEm);
                // With g = x/z of the forward axis, (-1, g) / sqrt(1 + g^2) is a unit vector
                // perpendicular to it in XZ, so the turning center sits one radius to the side of
                // the car.
                float gradientRateOfCarFront = carFrontVecXZ.x / carFrontVecXZ.y;
                float tmp = via.math.sqrt(1f + gradientRateOfCarFront * gradientRateOfCarFront);
                via.vec2 turningCenter = new via.vec2();
                turningCenter.x = carPosXZ.x - valueRadOfMaxRotSpeed / tmp;
                turningCenter.y = carPosXZ.y + valueRadOfMaxRotSpeed * gradientRateOfCarFront / tmp;
                via.vec3 tmpCenter = new via.vec3(turningCenter.x, carPos.y, turningCenter.y);

                via.vec3 localCenter = MathEx.multiply(inverseMatrix, tmpCenter);

                // If that center lies on the opposite side from the destination in local x, the
                // mirror point on the other side is used instead.
                if ((isPositiveDest && (localCenter.x < 0f)) ||
                    (!isPositiveDest && (localCenter.x >= 0f)))
                {
                    turningCenter.x = carPosXZ.x + valueRadOfMaxRotSpeed / tmp;
                    turningCenter.y = carPosXZ.y - valueRadOfMaxRotSpeed * gradientRateOfCarFront / tmp;
                }

                via.vec2 posXZ = new via.vec2(pos.x, pos.z);

                // Squared distances are compared, so this value is the radius squared, and a pos
                // exactly on the circle counts as reachable.
                float diameter = valueRadOfMaxRotSpeed * valueRadOfMaxRotSpeed;
                return (via.vector.lengthSq(turningCenter - posXZ) >= diameter);
            }

            /// <summary>
            /// Samples each driving-area edge at 0, 1/3, 2/3 and 1 of its length at the car's
            /// height. It keeps points in front of the car (isForward) or behind it (!isForward)
            /// that pass isMovableTo and picks one at random; with none, it returns the area
            /// center.
            /// </summary>
            private via.vec3 selectDestination(bool isForward)
            {
                via.mat4 inverseMatrix = MathEx.inverse(CarObj.Transform.WorldMatrix);

                // Line-sementのサイズがゼロだと、SphereとLine-Sementの交差判定がinvalidになる。
                via.Sphere carPosSphere = new via.Sphere(
                    CarObj.Transform.Position, 1f);

                via.vec3[] areaVertices = getVerticesOfDrivingArea();
                int numVertex = areaVertices.Length;
                // isOnEdge decides whether an edge's start point is sampled. It is true for the
                // first edge and right after a skipped edge; otherwise it is false, because the
                // previous edge's end point already covered that corner. With no edge skipped,
                // that gives 4 + 3 + 3 + 3 = 13 samples, with the first corner appearing twice.
                bool isOnEdge = true;
                List<via.vec3> destCandidates = new List<via.vec3>();
                for (int i = 0; i < numVertex; ++i)
                {
                    via.vec3 vertexA = areaVertices[i];
                    via.vec3 vertexB = areaVertices[(i + 1) % numVertex];

                    via.LineSegment lineSeg = new via.LineSegment(vertexA, vertexB);
                    // Edges touching the 1-unit sphere around the car are skipped, so no candidate
                    // lies on an edge within 1 unit of the car.
                    if (via.collision.intersect(carPosSphere, lineSeg))
                    {
                        isOnEdge = true;
                        continue;
                    }

                    for (int divcNum = (isOnEdge) ? 0 : 1; divcNum <= 3; ++divcNum)
                    {
                        float valueAtoB = divcNum / 3f;
                        via.vec3 tmpPos = vertexA + (vertexB - vertexA) * valueAtoB;
                        bool isAppearStick = Car.IsAppearStick;
                        tmpPos.y = CarObj.Transform.Position.y;
                        via.vec3 localTmpPos = MathEx.multiply(inverseMatrix, tmpPos);

                        // Points with a local z of exactly 0 pass both tests.
                        if (isForward)
                        {
                            if (localTmpPos.z < 0f)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (localTmpPos.z > 0f)
                            {
                                continue;
                            }
                        }

                        if (isMovableTo(tmpPos))
                        {
                            destCandidates.Add(tmpPos);
                        }
                    }
                    isOnEdge = false;
                }

                if (destCandidates.Count == 0)
                {
                    return Car.EnemyDrivingArea.Position;
                }

                int candidateNum = destCandidates.Count;
                // Uniform choice among the candidates; genU32 modulo the count keeps the index in
                // range.
                int index = (int)(via.random.genU32() % candidateNum);
                return destCandidates[index];
            }

            private void updateDestinationToPlayer()
            {
                Car.EnemyDestination = Player.Transform.Position;
            }

            /// <summary>
            /// For the north, west and south walls, takes the point of each crash span nearest the
            /// player, then returns the one closest to the player, or with isFarest the one
            /// farthest. The first branch tracks the running largest squared distance and the
            /// second the smallest; comparisons are strict, so ties keep the earlier wall in north,
            /// west, south order. The east wall is never a candidate.
            /// </summary>
            private via.vec3 calcCrashPos(bool isFarest)
            {
                // Calc posision for North wall
                via.vec3 startNorth = new via.vec3(Car.StartNorthPosForEnemyCrash, 0f, CarInGarage.NorthWallPos);
                via.vec3 endNorth = new via.vec3(Car.EndNorthPosForEnemyCrash, 0f, CarInGarage.NorthWallPos);
                via.vec3 posNorthWallNearest = calcNearestCrashPos(startNorth, endNorth);

                // Calc posision for West wall
                via.vec3 startWest = new via.vec3(CarInGarage.WestWallPos, 0f, Car.StartWestPosForEnemyCrash);
                via.vec3 endWest = new via.vec3(CarInGarage.WestWallPos, 0f, Car.EndWestPosForEnemyCrash);
                via.vec3 posWestWallNearest = calcNearestCrashPos(startWest, endWest);

                // Calc posision for South wall
                via.vec3 startSouth = new via.vec3(Car.StartSouthPosForEnemyCrash, 0f, CarInGarage.SouthWallPos);
                via.vec3 endSouth = new via.vec3(Car.EndSouthPosForEnemyCrash, 0f, CarInGarage.SouthWallPos);
                via.vec3 posSouthWallNearest = calcNearestCrashPos(startSouth, endSouth);

                via.vec3 playerPos = Car.Player.Transform.Position;
                via.vec3 result = posNorthWallNearest;
                float northWallDistanceSquared = MathEx.lengthSq(result - playerPos);
                float westWallDistanceSquared = MathEx.lengthSq(posWestWallNearest - playerPos);
                float southWallDistanceSquared = MathEx.lengthSq(posSouthWallNearest - playerPos);
                if (isFarest)
                {
                    float minDistanceSquared = northWallDistanceSquared;
                    if (minDistanceSquared < westWallDistanceSquared)
                    {
                        minDistanceSquared = westWallDistanceSquared;
                        result = posWestWallNearest;
                    }

                    if (minDistanceSquared < southWallDistanceSquared)
                    {
                        minDistanceSquared = southWallDistanceSquared;
                        result = posSouthWallNearest;
                    }
                }
                else
                {
                    float maxDistanceSquared = northWallDistanceSquared;
                    if (maxDistanceSquared > westWallDistanceSquared)
                    {
                        maxDistanceSquared = westWallDistanceSquared;
                        result = posWestWallNearest;
                    }

                    if (maxDistanceSquared > southWallDistanceSquared)
                    {
                        maxDistanceSquared = southWallDistanceSquared;
                        result = posSouthWallNearest;
                    }
                }

                return result;
            }

            /// <summary>
            /// Clamped projection of the player onto the segment from start to end, at the player's
            /// height. Example: start (0,y,10) and end (10,y,10) with the player at x 4 give
            /// (4,y,10); x -3 gives start and x 15 gives end. A zero-length segment returns start.
            /// </summary>
            private via.vec3 calcNearestCrashPos(via.vec3 start, via.vec3 end)
            {
                via.vec3 playerPos = Car.Player.Transform.Position;
                start.y = playerPos.y;
                end.y = playerPos.y;
                via.vec3 initPlayerPos = playerPos - start;
                via.vec3 tmpVec = end - start;

                float tmpLen = MathEx.length(tmpVec);
                if (tmpLen <= 0f)
                {
                    return start;
                }

                via.vec3 tmpUnitVec = MathEx.normalize(tmpVec);
                float projectedLen = via.vector.dot(tmpUnitVec, initPlayerPos);

                via.vec3 result;
                if (projectedLen <= 0f)
                {
                    result = start;
                }
                else if (projectedLen >= tmpLen)
                {
                    result = end;
                }
                else
                {
                    result = (tmpUnitVec * projectedLen) + start;
                }

                return result;
            }

            void appearStickIfEnable()
            {
            }
        }
    }
}
