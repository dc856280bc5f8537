/*
 * Registers the handlers that run the car's reactions while an enemy hijacks or climbs into it,
 * while the player drives, and when the car escapes a prohibited area. State-tracker handlers use
 * Enter/Run/Exit callbacks to choose NextAction, set door and roof states on MotionFsm, and shrink
 * or grow the enemy. Motion-delegate handlers reparent the player, detach and push the broken left
 * door, and reshape capsule collidables. The phases pass data through shared fields. The hijack
 * event callback sets IsWaitDriverChange for Run to consume, PlayerDrive captures the offsets that
 * PlayerHitEnemy reuses, IsCrashed limits crash actions to one, and IsDoorBroken from the get-into
 * sequence suppresses the crash door-open animation.
 */
using via;
using via.attribute;
using via.behaviortree;
using via.fsm;
using via.hid;
using via.motion;
using via.physics;
using via.wwise;
using app.Havok;
using via.havok;
using app.SequenceTrackObject;
#pragma warning disable 1591

namespace app
{
    public partial class CarInGarage : DoomsBehavior
    {
        /// <summary>
        /// Handles the EnemyHijack tag. Enter subscribes to the enemy's event-motion starts and
        /// caches its Motion. Run polls the CarJack track each tick and switches NextAction to
        /// HijackedByEnemy only after the hijack event motion has started and a track object
        /// reports a car jack.
        /// </summary>
        private void processEnemyHijack(FsmStateTracker.TagHandler handler) {
            handler.Hashes.Add(StateTag.EnemyHijack);
            handler.Enter = delegate(FsmStateTracker.TagHandler.Arg arg) {
                EnemyEventActionController = Enemy.getSameComponent<GameEventActionController>();
                if (EnemyEventActionController != null) {
                    EnemyEventActionController.StartEventMotionHandler += processEnemyHijack_StartEventMotionHandler;
                }
                EnemyMotion = Enemy.getComponent<Motion>();
                IsCheckBreakCarWindowTrack = true;
                IsEnableIKOnHijack = true;
            };
            handler.Run = delegate(FsmStateTracker.TagHandler.Arg arg) {
                if (EnemySequence != null) {
                    // Every set track object overwrites IKEnemyRightHandTransition, so the last
                    // one visited in this pass decides the value.
                    EnemySequence.foreachTrackObj(0, CarJackTrack, delegate(CarJack obj) {
                        if (!obj.IsSet) {
                            return;
                        }
                        IKEnemyRightHandTransition = obj.iKEnemyRightHandTransition;
                        // IsWaitDriverChange is set only by the event-motion callback below, and
                        // it is cleared here, so HijackedByEnemy is assigned once per started
                        // hijack event.
                        if (IsWaitDriverChange && obj.isCarJack) {
                            NextAction = new HijackedByEnemy();
                            IsWaitDriverChange = false;
                        }
                    });
                }
                if (EnemyMotion != null) {
                    TreeLayer torso = EnemyMotion.getLayerApp(0);
                    // When the enemy's first layer starts looping, EnemyMotion is nulled. This
                    // makes the roof switch one-shot and stops further layer checks in this state.
                    if (torso.Loop) {
                        IsCheckBreakCarWindowTrack = false;
                        EnemyMotion = null;
                        if (MotionFsm != null) {
                            MotionFsm.setCurrentState(MotionFsmStateName.BreakRoofLoop, MotionLayer.Roof);
                        }
                    }
                }
            };
        }
        /// <summary>
        /// Event-motion start callback. It ignores events other than EnemyHijack, then unsubscribes
        /// itself so it reacts once per subscription made in Enter.
        /// </summary>
        private void processEnemyHijack_StartEventMotionHandler(EventActionTask task, MotionManager.TaskChangeArg arg) {
            if (task.name != EventName.EnemyHijack) {
                return;
            }
            EnemyEventActionController.StartEventMotionHandler -= processEnemyHijack_StartEventMotionHandler;
            IsWaitDriverChange = true;
            EnemyEventActionController = null;
        }
        /// <summary>
        /// State-tracker overload for the EnemyGetInto tag. Enter starts the enemy at
        /// EnemyMaxScale. While the enemy's first layer reports Jacked, Run blends its position and
        /// scale over a frame window, and it snaps to the final state when the motion ends or
        /// loops.
        /// </summary>
        private void processEnemyGetInto(FsmStateTracker.TagHandler handler) {
            handler.Hashes.Add(StateTag.EnemyGetInto);
            handler.Enter = delegate(FsmStateTracker.TagHandler.Arg arg) {
                gatherEnemyObject();
                EnemyMotion = Enemy.getComponent<Motion>();
                EnemyScale = EnemyMaxScale;
                IsCheckBreakCarWindowTrack = true;
            };
            handler.Run = delegate(FsmStateTracker.TagHandler.Arg arg) {
                if (EnemyMotion != null) {
                    TreeLayer torso = EnemyMotion.getLayerApp(0);
                    if (torso.Jacked) {
                        if (torso.StateEndOfMotion || torso.Loop) {
                            // Nulling EnemyMotion makes this completion branch run once; later Run
                            // calls skip the layer checks.
                            EnemyMotion = null;
                            NextAction = new DrivedByEnemy();
                            if (MotionFsm != null) {
                                MotionFsm.setCurrentState(MotionFsmStateName.BreakRoofAndDoorLoop, MotionLayer.Door);
                                MotionFsm.setCurrentState(MotionFsmStateName.BreakRoofAndDoorLoop, MotionLayer.Roof);
                            }
                            IsDoorBroken = true;
                            // The door joint pose is stored when the door becomes broken.
                            // IsDoorBroken also stops processCrashOnEnemyDrive from playing its
                            // door-open animation.
                            PositionBrokenDoor = LeftDoorJoint.Position;
                            RotationBrokenDoor = LeftDoorJoint.Rotation;
                            // Final values are written directly, so the end pose does not depend
                            // on the t reached on the last blended tick.
                            Enemy.Transform.LocalPosition = InterpEndPosOnEnemyGetInto;
                            Enemy.Transform.LocalScale = new vec3(EnemyMinScale, EnemyMinScale, EnemyMinScale);
                            if (EnemyOrder != null) {
                                EnemyOrder.setFlagEnemyGetIntoEnd();
                            }
                        } else {
                            // Example: with start frame 10 and length 20, frame 20 gives t = 0.5,
                            // so scale is halfway between max and min. Frames before 10 clamp to
                            // 0, and frames after 30 clamp to 1.
                            float t = (torso.Frame - FrameInterpStartOnEnemyGetInto) / FrameInterpOnEnemyGetInto;
                            t = MathEx.clamp01(t);
                            // While t is still 0, the start position is re-sampled every tick, so
                            // the blend begins from wherever the enemy stands when the window
                            // opens.
                            if (t <= 0f) {
                                InterpStartPosOnEnemyGetInto = Enemy.Transform.LocalPosition;
                            }
                            float scale = math.lerp(EnemyMaxScale, EnemyMinScale, t);
                            vec3 pos = vector.lerp(InterpStartPosOnEnemyGetInto, InterpEndPosOnEnemyGetInto, t);
                            Enemy.Transform.LocalPosition = pos;
                            Enemy.Transform.LocalScale = new vec3(scale, scale, scale);
                        }
                    }
                }
            };
            // Exit drops the cached Motion and stops the window-track check, whichever way the
            // state was left.
            handler.Exit = delegate(FsmStateTracker.TagHandler.Arg arg) {
                EnemyMotion = null;
                IsCheckBreakCarWindowTrack = false;
            };
        }
        /// <summary>
        /// Handles CrashOnEnemyDrive. IsCrashed is shared with processCrashOnHijack, so whichever
        /// crash tag enters first sets the crash action. The door-open state is played only if the
        /// get-into sequence did not already break the door. The enemy is reset to min scale and
        /// regrown in Run.
        /// </summary>
        private void processCrashOnEnemyDrive(FsmStateTracker.TagHandler handler) {
            handler.Hashes.Add(StateTag.CrashOnEnemyDrive);
            handler.Enter = delegate(FsmStateTracker.TagHandler.Arg arg) {
                if (!IsCrashed) {
                    NextAction = new CrashOnEnemyDrive();
                    IsCrashed = true;
                    if (MotionFsm != null && !IsDoorBroken) {
                        MotionFsm.setCurrentState(MotionFsmStateName.OpenDoorOnEnemyCrash, MotionLayer.Door, 0f, 20f, InterpolationMode.Curve, InterpolationCurve.Smooth);
                    }
                }
                EnemyScale = EnemyMinScale;
            };
            handler.Run = delegate(FsmStateTracker.TagHandler.Arg arg) {
                if (EnemyScale != EnemyMaxScale) {
                    if (EnemyScale < EnemyMaxScale) {
                        // Grows 0.001 per Run call. Going from 0.5 to 1.0 takes about 500 calls.
                        // If a step overshoots the max, the next call takes the else branch and
                        // snaps to max. Once the scale equals max, updates stop.
                        EnemyScale += 0.001f;
                    } else {
                        EnemyScale = EnemyMaxScale;
                    }
                    Enemy.Transform.LocalScale = new vec3(EnemyScale, EnemyScale, EnemyScale);
                }
            };
        }
        /// <summary>
        /// Shares IsCrashed with the enemy-drive crash, so a second crash tag does not replace the
        /// first crash action.
        /// </summary>
        private void processCrashOnHijack(FsmStateTracker.TagHandler handler) {
            handler.Hashes.Add(StateTag.CrashOnHijack);
            handler.Enter = delegate(FsmStateTracker.TagHandler.Arg arg) {
                if (!IsCrashed) {
                    NextAction = new CrashOnHijack();
                    IsCrashed = true;
                }
            };
        }
        /// <summary>
        /// Unlike the crash handlers, this assigns NextAction on every entry.
        /// </summary>
        private void processEnemyGetOutAfterHijack(FsmStateTracker.TagHandler handler) {
            handler.Hashes.Add(StateTag.EnemyGetOutAfterHijack);
            handler.Enter = delegate(FsmStateTracker.TagHandler.Arg arg) {
                NextAction = new EnemyGetOutAfterHijack();
            };
        }
        /// <summary>
        /// On the first PlayerDrive entry, records the player's local pose, plus the pose relative
        /// to Body from the player's world matrix combined with Body's inverse world matrix. Later
        /// entries reattach to SubRoot and restore the recorded local pose. If Body is null, the
        /// Body-relative fields keep their previous values.
        /// </summary>
        private void processPlayerDriveForMotDelegate(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(MotionTag.PlayerDrive);
            param.LateEnter = delegate(MotionDelegate.HandlerArg arg) {
                if (!IsPlayerDriveStarted) {
                    IsPlayerDriveStarted = true;
                    PlayerLocalPosOnPlayerDrive = Player.Transform.LocalPosition;
                    PlayerLocalRotOnPlayerDrive = Player.Transform.LocalRotation;
                    if (Body != null) {
                        mat4 invMat = MathEx.inverse(Body.WorldMatrix);
                        mat4 m = Player.Transform.WorldMatrix * invMat;
                        PlayerLocalPosFromBodyOnPlayerDrive = MathEx.getPosition(m);
                        PlayerLocalRotFromBodyOnPlayerDrive = MathEx.getRotation(m);
                    }
                } else {
                    // The parent joint is set before the pose, so the stored local values are read
                    // relative to SubRoot.
                    Player.Transform.ParentJoint = JointName.SubRoot;
                    Player.Transform.LocalPosition = PlayerLocalPosOnPlayerDrive;
                    Player.Transform.LocalRotation = PlayerLocalRotOnPlayerDrive;
                }
            };
        }
        /// <summary>
        /// Reattaches the player to the Body joint using the offset captured on the first
        /// PlayerDrive entry, so it depends on that tag having entered earlier. LateExit clears the
        /// bHitEnemy motion-FSM variable.
        /// </summary>
        private void processPlayerHitEnemyForMotDelegate(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(MotionTag.PlayerHitEnemy);
            param.LateEnter = delegate(MotionDelegate.HandlerArg arg) {
                Player.Transform.ParentJoint = JointName.Body;
                Player.Transform.LocalPosition = PlayerLocalPosFromBodyOnPlayerDrive;
                Player.Transform.LocalRotation = PlayerLocalRotFromBodyOnPlayerDrive;
            };
            param.LateExit = delegate(MotionDelegate.HandlerArg arg) {
                if (MotManager != null) {
                    MotManager.setBoolToMotionFsmVariable(UserVariables.bHitEnemy, false, 0, false);
                }
            };
        }
        /// <summary>
        /// Motion-delegate overload for EnemyGetInto. LateEnter records the door joint's local
        /// position as a baseline and requests deactivation of one target on the car's own Havok
        /// rigid body. LateRun waits until the joint moves away from the baseline, then detaches
        /// the broken-door object once and launches it.
        /// </summary>
        private void processEnemyGetInto(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(MotionTag.EnemyGetInto);
            param.LateEnter = delegate(MotionDelegate.HandlerArg arg) {
                LocalPositionOfLeftDoor = LeftDoorJoint.LocalPosition;
                if (BrokenLeftDoorObj != null) {
                    BrokenLeftDoorObj.UpdateSelf = true;
                }
                ActivationModifier modifier = new ActivationModifier();
                via.havok.RigidBody body = GameObject.getComponent<via.havok.RigidBody>();
                modifier.setupRigidBody(body);
                modifier.setTargetIdCount(1);
                modifier.TargetId[0] = 1;
                modifier.Activate = false;
                modifier.request();
            };
            param.LateRun = delegate(MotionDelegate.HandlerArg arg) {
                if (BrokenLeftDoorObj == null) {
                    return;
                }
                if (!IsSetupedBrokenLeftDoor) {
                    vec3 localPos = LeftDoorJoint.LocalPosition;
                    float length = MathEx.lengthSq(LocalPositionOfLeftDoor - localPos);
                    // A squared length of 0.0001 is a distance of 0.01. A movement of 0.005 gives
                    // 0.000025, which is below the threshold, so the door keeps waiting.
                    if (length >= 0.0001f) {
                        IsSetupedBrokenLeftDoor = true;
                        // Clearing the parent stops the door from following the car. The world
                        // position and rotation written next place it where the joint currently
                        // is.
                        BrokenLeftDoorObj.Transform.Parent = null;
                        BrokenLeftDoorObj.Transform.Position = LeftDoorJoint.Position;
                        BrokenLeftDoorObj.Transform.Rotation = LeftDoorJoint.Rotation;
                        BrokenLeftDoorObj.UpdateSelf = true;
                        via.havok.RigidBody rigidBody = BrokenLeftDoorObj.getComponent<via.havok.RigidBody>();
                        if (rigidBody != null) {
                            BodyTransformModifier modifier = new BodyTransformModifier();
                            modifier.setupRigidBody(rigidBody);
                            // Moves the physics body to the transform just set, so the simulation
                            // starts from the joint pose and not from the body's old location.
                            modifier.setToJoint();
                            modifier.request();
                        }
                        setPartsEnable(Parts.LeftDoor, false);
                        BrokenLeftDoorObj.DrawSelf = true;
                        app.Havok.RigidBodyDynamics rigidBodyDynamics = BrokenLeftDoorObj.getComponent<app.Havok.RigidBodyDynamics>();
                        if (rigidBodyDynamics != null) {
                            rigidBodyDynamics.startActivate();
                            // The application point is transformed as a position, and the vector
                            // is transformed as a direction without translation. Both go from the
                            // door's local space to world space.
                            vec3 pos = MathEx.multiply(BrokenLeftDoorObj.Transform.WorldMatrix, PointOfApplicationForDoor);
                            vec3 dir = MathEx.multiplyNormal(BrokenLeftDoorObj.Transform.WorldMatrix, VectorForDoor);
                            app.Havok.Hit hit = new app.Havok.Hit();
                            hit.Mode = 1;
                            hit.Position = pos;
                            hit.Vector = dir;
                            rigidBodyDynamics.setVectorAt(hit);
                        }
                    }
                }
            };
        }
        /// <summary>
        /// On DestroyRigidBody, takes the first collidable of request set 16. If it is a capsule,
        /// it places the endpoints at local (-0.5, 0, -0.5) and (0.5, 0, -0.5) in the enemy's
        /// space, giving a segment one unit long across the enemy. An empty set exits early.
        /// </summary>
        private void processDestroyRigidBody(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(MotionTag.DestroyRigidBody);
            param.Enter = delegate(MotionDelegate.HandlerArg arg) {
                RequestSet.registerRequestSet(16u);
                if (RequestSet.getNumCollidables(16u) == 0) {
                    return;
                }
                Collidable c = RequestSet.getCollidable(16u, 0);
                Collider collider = c as Collider;
                collider.UpdateShape = false;
                Shape shape = c.TransformedShape;
                if (shape.ShapeType != ShapeType.Capsule) {
                    return;
                }
                CapsuleShape capsule = shape as CapsuleShape;
                vec3 left = new vec3(-0.5f, 0f, -0.5f);
                vec3 right = new vec3(0.5f, 0f, -0.5f);
                capsule.PosA = MathEx.multiply(Enemy.Transform.WorldMatrix, left);
                capsule.PosB = MathEx.multiply(Enemy.Transform.WorldMatrix, right);
            };
        }
        /// <summary>
        /// Enter snapshots the car's starting matrix and position and computes the end point. Run
        /// reads moveRate and pressMoveRate from the highest-weight MoveRateOnGarageClimax track
        /// object. Both stay 0 when no object is set, which leaves the car at the start point.
        /// </summary>
        private void processEscapeFromProhibitArea(MotionDelegate.AddTagHandlerParam param) {
            param.Hashes.Add(MotionTag.EscapeFromProhibitArea);
            param.Enter = delegate(MotionDelegate.HandlerArg arg) {
                MatExplosionStart = GameObject.Transform.WorldMatrix;
                PosExplosionStart = GameObject.Transform.Position;
                PosExplosionEnd = PosExplosionStart + calcEscapePointFromAreaProhibitCrash();
            };
            param.Run = delegate(MotionDelegate.HandlerArg arg) {
                float rate = 0.0f;
                float pressMoveRate = 0.0f;
                SeqController.doSomethingFromHighestWeightTrackObj<MoveRateOnGarageClimax>(0, MoveRateTrack, delegate(MoveRateOnGarageClimax obj) {
                    if (!obj.IsSet) {
                        return;
                    }
                    rate = obj.moveRate;
                    pressMoveRate = obj.pressMoveRate;
                });
                if (pressMoveRate > 0) {
                    RequestSet.registerRequestSet(20u);
                    if (RequestSet.getNumCollidables(20u) > 0) {
                        Collidable c = RequestSet.getCollidable(20u, 0);
                        Collider collider = c as Collider;
                        collider.UpdateShape = false;
                        Shape shape = c.Shape;
                        Shape transformedShape = c.TransformedShape;
                        if (transformedShape.ShapeType == ShapeType.Capsule) {
                            CapsuleShape minShape = shape as CapsuleShape;
                            CapsuleShape transformedMinShape = transformedShape as CapsuleShape;
                            vec3 posA = minShape.PosA;
                            vec3 posB = minShape.PosB;
                            // The capsule endpoints are placed with the matrix saved at Enter, not
                            // the current one. They are then offset by pressMoveRate of the
                            // start-to-end vector, so they follow the press rate instead of the
                            // car.
                            vec3 tPosA = MathEx.multiply(MatExplosionStart, posA);
                            vec3 tPosB = MathEx.multiply(MatExplosionStart, posB);
                            vec3 direction = (PosExplosionEnd - PosExplosionStart) * pressMoveRate;
                            transformedMinShape.PosA = tPosA + direction;
                            transformedMinShape.PosB = tPosB + direction;
                        }
                    }
                }
                vec3 oldPos = GameObject.Transform.Position;
                // Example: start (0,0,0), end (8,0,4) and rate 0.25 give (2, y, 1). Only x and z
                // follow the line, and the height is kept from the current position.
                vec3 currentPos = vector.lerp(PosExplosionStart, PosExplosionEnd, rate);
                currentPos.y = oldPos.y;
                GameObject.Transform.Position = currentPos;
            };
        }
    }
}
