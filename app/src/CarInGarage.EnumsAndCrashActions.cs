/*
 * Declares the garage car's enums and the behaviour-tree actions that play out its crash.
 * AfterCrashCommon moves through a private routine one step at a time on each update. It waits for
 * the enemy's get-out event and ignites the car at a set enemy motion frame. It then waits for
 * that event to end, sets off two explosions on request or by timer, and waits for the enemy fire,
 * the player get-up and the after-fire to finish. The enemy event handlers switch IsGetOutEvent to
 * drive the waiting steps and detach themselves once they have matched. CrashOnHijack requests
 * press and prop-only collisions on each update and turns the car lights off once its crash event
 * reaches a set frame.
 */
using System;
using via;
using via.behaviortree;
using via.gui;
using via.motion;

namespace app
{
    /// <summary>
    /// ガレージのクルマ (Game-03)
    /// </summary>
    public partial class CarInGarage : DoomsBehavior
    {
        #region DLDS

        /// <summary>
        /// Members take the implicit values 0 to 5 in declaration order, so inserting one shifts
        /// every value after it.
        /// </summary>
        private enum Layer
        {
            Body,	// ボディ
            Roof,	// ルーフ
            Door,	// ドア
            Gear,	// 運転席ギアレバー
            Seat,	// 座席
            Handle,	// ハンドル(いらない)
        }

        /// <summary>
        /// None is 0 and the six windows follow as 1 to 6, going round the car from the front along
        /// the left side to the rear and back along the right.
        /// </summary>
        public enum Window
        {
            None,		// なし
            Front,		// フロント
            FrontLeft,	// フロント左
            RearLeft,	// リア左
            Rear,		// リア
            RearRight,	// リア右
            FrontRight,	// フロント右
        }

        // 可変で変わるパーツ
        // OnInGarageと違い、フロントバンパー(形状差異)のみ
        private enum Parts
        {
            /// <summary>
            /// Numbers are set explicitly and leave gaps (1 to 3, 20 to 31, 51 to 55), so a cast
            /// yields each member's own number, not its position; None is -1.
            /// </summary>
            None = -1,
            LeftDoor = 1,   // 左ドア
            FrontBody = 2,  // 前部
            RearBody = 3,   // 後部

            FrontGlass = 20,            // フロントガラス
			FrontLeftGlass = 21,		// 左Fドアガラス
			FrontRightGlass = 22,       // 右Fドアガラス
			RearLeftGlass = 23,         // 左Bドアガラス
			RearRightGlass = 24,        // 右Bドアガラス
			RearGlass = 25,             // リアガラス
			FrontLeftLightGlass = 26,   // 前左ライトガラス
			FrontLeftWinkerGlass = 27,  // 前左ウインカーガラス
			FrontRightLightGlass = 28,   // 前右ライトガラス
			FrontRightWinkerGlass = 29,  // 前右ウインカーガラス
			RearLeftWinkerGlass = 30,   // 後左ウインカーガラス
			RearRightWinkerGlass = 31,  // 後右ウインカーガラス

            FrontBodyLittleBreak = 51,  // 車前部小損壊後
            FrontBodyBreak = 52,        // 車前部損壊後
            RearBodyBreak = 55,         // 車後部損壊後
        }

        // マテリアル
        private enum Material
        {
            /// <summary>
            /// Implicit values 0 to 7 in declaration order; inserting a member renumbers the ones
            /// after it.
            /// </summary>
            LeftHeadLightLarge,
            LeftHeadLightSmall,
            RightHeadLightLarge,
            RightHeadLightSmall,
            LeftBackupLight,
            LeftBrakeLight,
            RightBackupLight,
            RightBrakeLight,
        }

        // TreatContact関連のstamp制御
        private enum StampSetting
        {
            /// <summary>
            /// Cast to uint and passed to StampTimelineController.changeSetting; onUpdate applies
            /// Burn at ignition, Burnt at the second explosion and End on the next update, that is
            /// 1, 2 and 3.
            /// </summary>
            Normal,
            Burn,
            Burnt,
            End,
        }

        /// <summary>
        /// Ids go to requestCollision and are cast to uint for RequestSet lookups; every member has
        /// an explicit number and 14 is absent, so members must keep their numbers.
        /// </summary>
        private enum CollisionID
        {
            PressNormal = 0,						// 押す(通常時)
			PressInForwardMove = 1,					// 押す(前向き時)
			PressInReverseMove = 2,					// 押す(後ろ向き時)
			AttackPlayerInForwardMove = 3,			// プレイヤーを攻撃(前向き時)
			AttackPlayerInReverseMove = 4,			// プレイヤーを攻撃(後ろ向き時)
			AttackPlayerInLeftDrift = 5,			// プレイヤーを攻撃(左ドリフト時)
			AttackPlayerInRightDrift = 6,			// プレイヤーを攻撃(右ドリフト時)
			AttackEnemyInForwardMove = 7,			// エネミーを攻撃(前向き時)
			AttackEnemyInReverseMove = 8,			// エネミーを攻撃(後ろ向き時)
			ExplosionForEnemy = 9,					// 爆発(エネミー用)
			ExplosionForPlayer = 10,				// 爆発(プレイヤー用)
			AttackOnlyPropsInForwardMove = 11,		// Propのみを攻撃(前向き時)
			AttackOnlyPropsInReverseMove = 12,		// Propのみを攻撃(後ろ向き時)
			SecondExplosionForPlayer = 13,			// 2段目爆発(プレイヤー用)
			DestroyRigidBodyForPlayer = 15,			// 前方敵をRigidBodyDestroy(プレイヤー用)
			DestroyRigidBodyForEnemy = 16,			// 目の前の敵をRigidBodyDestroy(エネミー用)
			AttackPlayerInForwardMoveKindly = 17,	// 優しくプレイヤーを攻撃(前向き時)
			AttackPlayerInLeftDriftKindly = 18,		// 優しくプレイヤーを攻撃(左ドリフト時)
			AttackPlayerInRightDriftKindly = 19,	// 優しくプレイヤーを攻撃(右ドリフト時)
			PressExplosion = 20,					// 押す(爆発時)
        }
        #endregion

        /// <summary>
        /// ショーケースのAfterCrash始め共通部分
        /// </summary>
        private partial class AfterCrashCommon : Action
        {
            /// <summary>
            /// Shared by the timed waits in onUpdate: it is set for SecBeforeExplosion, then set
            /// again for SecBeforeSecondExplosion and for SecEndEmFireAfterExplosion, each set
            /// replacing the previous wait.
            /// </summary>
            private TinyTimer Timer = new TinyTimer();

            // いちどしか来ないのでここだけ自前(ActionRecallerとかあるかも)
            private enum Routine
            {
                /// <summary>
                /// Each case in onUpdate only moves to the next step, and End has no case, so once
                /// End is reached the action does nothing beyond the press request.
                /// </summary>
                Wait,					// 待機
                WaitFire,				// 燃上開始待機
                WaitEnemyOut,			// 敵脱出待機
                WaitExplosion,			// 爆発待機
                WaitSecondExplosion,	// 2回目爆発待機
                JustAfterExplosion,		// 爆発直後
                AfterExplosion,			// 爆発後
                End,					// 終了
            }

            protected override void onUpdate()
            {
                base.onUpdate();

                // Without the enemy's motion nothing below runs, not even the press request,
                // because WaitFire reads that motion's frame.
                if(EnemyMotion == null)
                {
                    return;
                }

                // 通常押す
                requestCollision(CollisionID.PressNormal);

                switch (CurrentRoutine)
                {
                    case Routine.Wait:
                        // IsGetOutEvent becomes true in the start handler when the enemy begins
                        // its crash or get-out-after-hijack event.
                        if (IsGetOutEvent)
                        {
                            CurrentRoutine = Routine.WaitFire;
                        }
                        break;

                    case Routine.WaitFire:
                        {
                            // Uses the frame of the most heavily weighted node on the enemy's
                            // motion layer 0; with FireFrame 30, an update that sees frame 31
                            // still ignites, even if frame 30 itself was never seen.
                            MotionNodeCtrl nodeCtrl =
                                EnemyMotion.getHighestWeightMotionNode(0);
                            if (nodeCtrl.Frame >= Car.FireFrame)
                            {
                                CurrentRoutine = Routine.WaitEnemyOut;

                                // 燃上エフェクト呼び出し.
                                if (ObjEffMgr != null)
                                {
                                    // The handle is kept so that the first explosion can end this
                                    // fire.
                                    FireEffect = ObjEffMgr.requestEffect(
                                        CarEffect.Fire);
                                }

                                if(Car.BurnTimelineKicker != null)
                                {
                                    Car.BurnTimelineKicker.requestKick();
                                }

                                if (EnemyObjEffMgr != null)
                                {
                                    // Kept until AfterExplosion finishes it once the
                                    // SecEndEmFireAfterExplosion wait has passed.
                                    EnemyFireEffect =
                                        EnemyObjEffMgr.requestEffect(
                                        EnemyEffect.Fire);
                                }

                                Car.Wwise.trigger(2125452920u);

                                // 燃上で漏れ終了.
                                if (Car.LeakOilEffect != null)
                                {
                                    // Nulling the field makes the null check skip the leak on any
                                    // later pass.
                                    Car.LeakOilEffect.finishAll();
                                    Car.LeakOilEffect = null;
                                }

                                // Stampを焦げ進める.
                                if (StampTimelines != null && StampCtrl != null)
                                {
                                    // Each stamp timeline is moved to Burn inside the
                                    // render-target synchronized callback.
                                    StampCtrl.synchronizedDoSomethingForRenderTarget(
                                        delegate
                                        {
                                            foreach (StampTimelineController stampTimeline in StampTimelines)
                                            {
                                                // 「焼け始め」で上書きポイント
                                                stampTimeline.changeSetting((uint)StampSetting.Burn);
                                            }
                                        });
                                }
                            }
                        }
                        break;

                    case Routine.WaitEnemyOut:
                        // 敵脱出シーケンスが終了していたら
                        if (!IsGetOutEvent)
                        {
                            // Armed here; it advances only through the update() calls in
                            // WaitExplosion.
                            Timer.set(Car.SecBeforeExplosion, false,
                                TinyTimer.Mode.Up);
                            CurrentRoutine = Routine.WaitExplosion;
                        }
                        break;

                    case Routine.WaitExplosion:
                        // 一定時間待ったら
                        Timer.update();
                        // An explicit explosion request fires at once; the timer counts only when
                        // IsEnableAutoExplosion is set, so with auto explosion off the car waits
                        // for the request.
                        if (Car.IsRequestExplosion ||
                            (Car.IsEnableAutoExplosion && Timer.isOver))
                        {
                            // 燃上エフェクト消す
                            if (FireEffect != null)
                            {
                                // The fire kept since ignition is ended as the explosion starts.
                                FireEffect.killAll();
                            }

                            // Rotation計算.
                            Quaternion rotEffect = calcRotExplosionEffect();

                            // 爆発.
                            if (ObjEffMgr != null)
                            {
                                // The explosion is placed at the car position with the rotation
                                // from calcRotExplosionEffect; the FireAfterExplosion handle is
                                // kept for the completion check in AfterExplosion.
                                ObjEffMgr.requestEffect(
                                    CarEffect.Explosion, CarObj.Transform.Position,
                                    rotEffect);

                                FireAfterExplosionEffect =
                                    ObjEffMgr.requestEffect(CarEffect.FireAfterExplosion);
                            }

                            Car.Wwise.trigger(251354794u);

                            // 爆発だ限定でDestroyRigidBody
                            requestCollision(CollisionID.ExplosionForEnemy);
                            // Both explosion collisions are requested only on this single update,
                            // the one on which the first explosion fires.
                            requestCollision(CollisionID.ExplosionForPlayer);

                            // The motion state machine and the enemy order are both told about the
                            // first explosion before breakAll breaks the car.
                            Car.MotionFsm.setCurrentState(MotionFsmStateName.FirstExplosion);

                            Car.EnemyOrder.notifyFirstExplosionEnd();

                            // The same timer is reused for the gap before the second explosion.
                            Timer.set(Car.SecBeforeSecondExplosion, false,
                                TinyTimer.Mode.Up);

                            Car.breakAll();

                            CurrentRoutine = Routine.WaitSecondExplosion;
                        }
                        break;

                    case Routine.WaitSecondExplosion:
                        // 一定時間待ったら
                        Timer.update();
                        // Same rule as the first explosion: a request fires at once, and the timer
                        // counts only with auto explosion.
                        if (Car.IsRequestSecondExplosion ||
                            (Car.IsEnableAutoExplosion && Timer.isOver))
                        {
                            // Rotation計算.
                            Quaternion rotEffect = calcRotExplosionEffect();

                            // 爆発.
                            if (ObjEffMgr != null)
                            {
                                ObjEffMgr.requestEffect(
                                    CarEffect.SecondExplosion, CarObj.Transform.Position,
                                    rotEffect);
                            }

                            Car.Wwise.trigger(819244000u);

                            // 2回目爆発だ限定でDestroyRigidBody
                            requestCollision(
                                CollisionID.SecondExplosionForPlayer);

                            // JustAfterExplosion lasts a single update; the timer set next is
                            // checked in AfterExplosion to end the enemy's fire.
                            CurrentRoutine = Routine.JustAfterExplosion;

                            Timer.set(Car.SecEndEmFireAfterExplosion, false,
                                TinyTimer.Mode.Up);

                            // Only in auto mode is an interaction started here: Explosion when
                            // isFrontDeg puts the car position within 180 degrees in front of the
                            // enemy transform, otherwise ExplosionBack.
                            if (Car.IsEnableAutoExplosion)
                            {
                                if (MathEx.isFrontDeg(Car.Enemy.Transform,
                                    CarObj.Transform.Position, 180.0f))
                                {
                                    Car.Interact.startInteract(
                                        EventName.Explosion);
                                }
                                else
                                {
                                    Car.Interact.startInteract(
                                        EventName.ExplosionBack);
                                }
                            }

                            // The tracker and the motion state machine both move to their
                            // after-explosion states.
                            Car.Tracker.playImmediately(StateName.AfterExplosion);

                            Car.MotionFsm.setCurrentState(MotionFsmStateName.SecondExplosion);

                            if (StampCtrl != null && StampTimelines != null)
                            {
                                // Stamps move to Burnt through a requested render-target draw, not
                                // the synchronized call used at ignition.
                                StampCtrl.requestRenderTargetDraw(
                                    delegate
                                    {
                                        foreach (StampTimelineController stampTimeline in StampTimelines)
                                        {
                                            // 「焼け」で上書きポイント
                                            stampTimeline.changeSetting((uint)StampSetting.Burnt);
                                        }
                                    });
                            }

                            // DestroyRigidBodyテキストで使うやつをいじっておく
                            setCollisionDestroyRigidBody(
                                CollisionID.DestroyRigidBodyForPlayer,
                                Car.Player);
                            // Each DestroyRigidBody capsule is placed just past its target, the
                            // player above and the enemy here, on the side away from the car.
                            setCollisionDestroyRigidBody(
                                CollisionID.DestroyRigidBodyForEnemy,
                                Car.Enemy);

                            // Registers Car.processDestroyRigidBody as a tag-handler process on
                            // the enemy's event controller; this is skipped if the enemy lacks
                            // that component.
                            GameEventActionController gameEventCtrl =
                                Car.Enemy.getSameComponent<GameEventActionController>();
                            if (gameEventCtrl != null)
                            {
                                gameEventCtrl.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[] {Car.processDestroyRigidBody});
                            }
                        }
                        break;

                    case Routine.JustAfterExplosion:
                        // Stampを上書きしきる。
                        if (StampTimelines != null && StampCtrl != null)
                        {
                            // Runs on the update right after the second explosion and moves each
                            // stamp to End; the routine then advances whether or not stamps exist.
                            StampCtrl.synchronizedDoSomethingForRenderTarget(
                                delegate
                                {
                                    foreach (StampTimelineController stampTimeline in StampTimelines)
                                    {
                                        // 「終了」で上書きポイント
                                        stampTimeline.changeSetting((uint)StampSetting.End);
                                    }
                                });
                        }

                        CurrentRoutine = Routine.AfterExplosion;
                        break;

                    case Routine.AfterExplosion:
                        // 燃上 & 爆発エフェクト消え終わったら
                        if (EnemyFireEffect != null && Timer.checkUpdate(false))
                        {
                            EnemyFireEffect.finishAll();
                            EnemyFireEffect = null;

                            EnemyObjEffMgr.requestEffect(EnemyEffect.Vanish);
                        }

                        // Get-up starts once the player is neither damaged nor under an external
                        // motion task; nulling PlayerStatus makes it start only once and marks it
                        // done.
                        if (PlayerStatus != null &&
                            !PlayerStatus.IsDamage &&
                            !PlayerStatus.isSetMotionExternalTask)
                        {
                            Car.Interact.startInteract(EventName.PlayerGetUp);
                            PlayerStatus = null;
                        }

                        // The after-fire is polled until it finishes; clearing the field makes its
                        // sound trigger play once.
                        if (FireAfterExplosionEffect != null && FireAfterExplosionEffect.isFinished)
                        {
                            FireAfterExplosionEffect = null;
                            Car.Wwise.trigger(1832257507u);
                        }

                        // End needs all three cleared; one that was never set counts as done from
                        // the start.
                        if (EnemyFireEffect == null &&
                            PlayerStatus == null &&
                            FireAfterExplosionEffect == null)
                        {
                            CurrentRoutine = Routine.End;
                        }
                        break;
                }
            }

            /// <summary>
            /// クルマパーツの、Box型DestroyRigidBodyを、とある方向にし、
            /// 指定のオブジェクトの位置に追従してもらいます。
            /// </summary>
            /// <param name="collisionID">DestroyRigidBodyコリジョンID</param>
            /// <param name="gameObject">追従するオブジェクト</param>
            private void setCollisionDestroyRigidBody(CollisionID collisionID,
                GameObject gameObject)
            {
                // The collision is requested first; if no collidable is registered for the id,
                // nothing else is changed.
                requestCollision(collisionID);

                // これだけでは、DLDSを編集している最中に動作試験できない。
                if(RequestSet.getNumCollidables((uint)collisionID) == 0)
                {
                    return;
                }

                // Only the first collidable for the id is adjusted, and its collider's UpdateShape
                // is switched off before its transformed shape is edited.
                via.physics.Collidable collidable =
                    RequestSet.getCollidable((uint)collisionID, 0);
                (collidable as via.physics.Collider).UpdateShape = false;

                via.physics.Shape shape = collidable.TransformedShape;
                // Only a capsule is repositioned; any other shape type is left as requested.
                if(shape.ShapeType != via.physics.ShapeType.Capsule)
                {
                    return;
                }

                via.physics.CapsuleShape capsuleShape =
                    shape as via.physics.CapsuleShape;

                // chainコリジョン対象オブジェクトの位置.
                vec3 objPosition = gameObject.Transform.Position;

                // chainコリジョン対象オブジェクトとクルマの差.
                vec3 posDiff = objPosition - CarObj.Transform.Position;

                // ちと奥に
                vec3 posNear = MathEx.normalize(posDiff);

                // posNear is the unit direction from the car to the object, so the capsule spans 1
                // to 3 units past the object: car at the origin and object at (4,0,0) give PosA
                // (5,0,0) and PosB (7,0,0).
                capsuleShape.PosA = objPosition + posNear;
                capsuleShape.PosB = objPosition + posNear * 3.0f;
            }

            /// <summary>
            /// Builds a matrix with the world Y axis as its Y axis, the unit direction from the car
            /// to the main camera as its Z axis and zero translation, then converts it to the
            /// explosion rotation.
            /// </summary>
            private Quaternion calcRotExplosionEffect()
            {
                vec3 yAxis = vec3.AxisY;

                vec3 camPos = SingletonBehavior<CameraManager>.
                    Instance.mainCamera.GameObject.Transform.Position;
                vec3 camDir = camPos - CarObj.Transform.Position;
                vec3 CamDDirNormal = MathEx.normalize(camDir);

                mat4 matrix = MathEx.makeMatrixYZ(
                    yAxis, CamDDirNormal, new vec3());

                return quaternion.makeRotationMatrix(matrix);
            }

            /// <summary>
            /// Ignores every enemy event except the two get-out ones; on the first match it sets
            /// IsGetOutEvent and swaps itself for the end handler, so the end is listened for only
            /// after a start.
            /// </summary>
            private void EnemyEventActionController_StartEventMotionHandler(
                EventActionTask task, MotionManager.TaskChangeArg arg)
            {
                if (!isEnemyGetOutEvent(task))
                {
                    return;
                }

                IsGetOutEvent = true;

                EnemyEventActionController.
                    StartEventMotionHandler -= EnemyEventActionController_StartEventMotionHandler;
                EnemyEventActionController.
                    EndEventMotionHandler += EnemyEventActionController_EndEventMotionHandler;
            }

            /// <summary>
            /// On the matching end it clears IsGetOutEvent, which lets WaitEnemyOut move on, then
            /// unsubscribes and drops the controller reference.
            /// </summary>
            private void EnemyEventActionController_EndEventMotionHandler(
                EventActionTask task, MotionManager.TaskChangeArg arg)
            {
                if (!isEnemyGetOutEvent(task))
                {
                    return;
                }

                IsGetOutEvent = false;

                EnemyEventActionController.
                    EndEventMotionHandler -= EnemyEventActionController_EndEventMotionHandler;

                EnemyEventActionController = null;
            }

            /// <summary>
            /// True for exactly the two enemy event names that both handlers react to.
            /// </summary>
            private bool isEnemyGetOutEvent(EventActionTask task)
            {
                if (task.name == EventName.EnemyCrash
                    || task.name == EventName.EnemyGetOutAfterHijack)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// クラッシュ始動(パンチ)
        /// </summary>
        private class CrashOnHijack : Action
        {
            /// <summary>
            /// Held only until the CrashOnHijack event starts; the handler then unsubscribes and
            /// nulls it.
            /// </summary>
            private GameEventActionController CarEventActionController;
            private Motion CarMotion;
            /// <summary>
            /// Set by the start handler, so the frame check in onUpdate counts only after the crash
            /// event has begun.
            /// </summary>
            private bool IsEventStarted;
            /// <summary>
            /// Limits setCarLights(false) to a single call.
            /// </summary>
            private bool IsLightOff;

            /// <summary>
            /// Fetches the car's event controller and motion; onUpdate reads CarMotion as set here.
            /// </summary>
            protected override void onStart()
            {
                base.onStart();

                // クルマが使用するモーションイベントの管理クラスを取得.
                CarEventActionController =
                    CarObj.getSameComponent<GameEventActionController>();

                // モーションイベント開始時のハンドラ登録.
                CarEventActionController.StartEventMotionHandler +=
                    CarEventActionController_StartEventMotionHandler;

                // クルマのモーション取得.
                CarMotion = CarObj.getComponent<Motion>();
            }

            protected override void onUpdate()
            {
                base.onUpdate();

                // 通常押す
                requestCollision(CollisionID.PressNormal);

                // Propだけ攻撃 前向き
                requestCollision(CollisionID.AttackOnlyPropsInForwardMove);

                // With FrameLightOffOnCrashOnHijack at 20, the first update after the event starts
                // that sees layer 0 at frame 20 or later turns the lights off, and IsLightOff
                // stops any repeat.
                if (!IsLightOff && IsEventStarted &&
                    CarMotion.Layer[0].Frame
                        >= Car.FrameLightOffOnCrashOnHijack)
                {
                    Car.setCarLights(false);
                    IsLightOff = true;
                }
            }

            /// <summary>
            /// Reacts only to the CrashOnHijack event; it then removes itself, so the flag is set
            /// once.
            /// </summary>
            private void CarEventActionController_StartEventMotionHandler(
                EventActionTask task, MotionManager.TaskChangeArg arg)
            {
                if (task.name != EventName.CrashOnHijack)
                {
                    return;
                }

                IsEventStarted = true;

                CarEventActionController.StartEventMotionHandler -=
                    CarEventActionController_StartEventMotionHandler;
                CarEventActionController = null;
            }
        }

        /// <summary>
        /// エネミー時のクラッシュ展開(舐め)
        /// OnCrashより継続.
        /// </summary>
        private class CrashOnEnemyDrive : AfterCrashCommon
        {
            /// <summary>
            /// Adds nothing to AfterCrashCommon's start; the shared routine drives this action.
            /// </summary>
            protected override void onStart()
            {
                base.onStart();
            }
        }

        /// <summary>
        /// クラッシュ始動後の展開(パンチ)
        /// OnHijackより継続.
        /// </summary>
        private class EnemyGetOutAfterHijack : AfterCrashCommon
        {
        }
    }
}
