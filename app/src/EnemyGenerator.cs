/*
 * Manages a pool of enemy spawn slots. On awake it finds its EnemyPool child, registers with
 * EnemyGeneratorManager and hands every EnemySpawnInfo found under its container children to that
 * pool. Public calls such as kill, suspend, resume and order only record a requested Operation on
 * a slot and its child slots. spawn does the same unless IsForceSpawn makes it act at once. Each
 * update then makes three passes over the pool's list: it ticks timers and returns dead enemies to
 * the pool, then parks self-suspended enemies, then carries out pending requests. Because C# locks
 * are re-entrant, nested calls on one thread, such as resume handling that calls spawn, do not
 * block on LockObject.
 */
using System;
using via;
using via.attribute;

namespace app
{
    // enemyの生成・消滅を管理する
    [UpdateOrder(-80)]
    [Serializable()]
    public class EnemyGenerator : DoomsUpdater
    {
        // Aliasのハッシュ値
        [IgnoreDataMember]
        public uint aliasHash { get; private set; }

        /// <summary>
        /// Set in doAwake and cleared in doOnDestroy. doUpdate, spawn and the add, remove and
        /// return helpers return early while it is null.
        /// </summary>
        public EnemyPool poolInstance { get; set; }

        /// <summary>
        /// Values stored in EnemySpawnInfo.requestedOperation, where None means nothing is pending.
        /// Setup and Suspending are numbered 100 and 101, apart from the 0 to 6 range. The dispatch
        /// pass in doUpdate acts only on Kill, Suspend, Suspending, Resume, Spawn and Setup.
        /// </summary>
        public enum Operation : int
        {
            None,
            Spawn,
            Kill,
            Suspend,
            Resume,
            Dead,
            ReAppearance,
            Setup = 100,
            Suspending = 101,
        };

        [DataMemberAttribute()]
        private string Alias = "";

        /// <summary>
        /// Held around reads and writes of the pool's SpawnInfos and of the slots' request fields
        /// in doUpdate and the public request methods.
        /// </summary>
        private object LockObject = new object();

        protected override void doAwake()
        {
            base.doAwake();

            // Computed once here, so changing Alias after awake does not change aliasHash.
            aliasHash = via.str.makeHash(Alias);

            // The pool lookup has to run before the spawn infos below are registered, because that
            // registration calls poolInstance without a null check.
            GameObject[] poolObjects = Util.findChildren(GameObject, (obj) =>
            {
                return obj.Tag == "EnemyPool";
            });
            foreach (GameObject poolObject in poolObjects)
            {
                poolInstance = poolObject.getComponent<EnemyPool>();
                // Only the first EnemyPool-tagged child that carries the component is used. Any
                // later ones are ignored.
                if (poolInstance != null) break;
            }

            // Paired with removeGenerator in doOnDestroy.
            SingletonBehavior<EnemyGeneratorManager>.Instance.addGenerator(this);

            // Every direct child that is neither the pool nor another generator is a container.
            // Its descendants are searched recursively for EnemySpawnInfo-tagged objects.
            var spawnInfoObjects = Util.findChildren(GameObject, (obj) =>
            {
                return obj.Tag != "EnemyPool" && obj.Tag != "EnemyGenerator";
            });
            foreach (GameObject spawnInfoObject in spawnInfoObjects)
            {
                var infos = Util.findChildrenRecursively(spawnInfoObject, (obj) =>
                {
                    return obj.Tag == "EnemySpawnInfo";
                });
                foreach (GameObject infoObject in infos)
                {
                    EnemySpawnInfo info = infoObject.getComponent<EnemySpawnInfo>();
                    if (info != null)
                    {
                        // The option component comes from the same object and may be absent,
                        // leaving option null.
                        info.option = infoObject.getComponent<EnemySpawnInfoOptionBase>();
                        poolInstance.addSpawnInfo(info);
                    }
                }
            }
        }

        protected override void doStart()
        {
            base.doStart();
        }

        protected override void doOnDestroy()
        {
            // Cleared first, so calls that check for a pool return early during teardown.
            poolInstance = null;

            if (SingletonBehavior<GameFlowFsmManager>.Instance != null)
                SingletonBehavior<EnemyGeneratorManager>.Instance.removeGenerator(this);

            base.doOnDestroy();
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            // Nothing runs before awake finds a pool or after destroy clears it.
            if (poolInstance == null) return;

            lock (LockObject)
            {
                // Slots whose component is gone are dropped first, so the passes below can
                // dereference every entry.
                poolInstance.SpawnInfos.RemoveAll((info) =>
                {
                    return info == null;
                });

                foreach (EnemySpawnInfo info in poolInstance.SpawnInfos)
                {
                    // Inactive slots are skipped in every pass, so none of their timers advance.
                    if (info.GameObject.UpdateSelf == false) continue;

                    if (info.suspendType != EnemySpawnInfo.SuspendType.None)
                    {
                        // Counts down the window after a suspend and clamps it at zero. With 0.3 s
                        // left and a 0.5 s frame the result is -0.2, which is stored as 0.
                        info.reappearanceInvalidTimer -= Application.ElapsedSecond;
                        if (info.reappearanceInvalidTimer <= 0)
                            info.reappearanceInvalidTimer = 0;
                    }

                    // リスポーン調整のための条件取得
                    var condition = info.currentRespawnCondition;

                    // A finished slot respawns after IntervalTime seconds of updates. With
                    // IntervalTime 5 and LimitOfRespawn 2, the timer reaches 5, countOfRespawned
                    // becomes 1, IsCompleted clears and the timer restarts at 0. After the second
                    // respawn, 2 >= 2 and canRespawn refuses.
                    if (info.IsCompleted && canRespawn(info, condition))
                    {
                        info.intervalTimer += Application.ElapsedSecond;
                        if (info.intervalTimer >= condition.IntervalTime)
                        {
                            info.countOfRespawned++;
                            info.IsCompleted = false;
                            info.hasBackup = false;
                            info.intervalTimer = 0f;
                        }
                    }

                    // プーリングに戻す
                    if (info.EnemyInstance != null &&
                        info.EnemyInstance.UpdateSelf == true &&
                        info.isUnderOutsideControl() == false &&
                        info.EnemyStatus.isFinishedDead == true)
                    {
                        // When the status asks for an occlusion check, a dead enemy is pooled only
                        // once it is occluded. It is never pooled while a Resume or Setup is
                        // pending, so those requests are not undone.
                        if (info.EnemyStatus.isNeedOccludedCheckForDeadEnd == false || info.EnemyStatus.isOccluded == true)
                        {
                            if (info.requestedOperation != Operation.Resume && info.requestedOperation != Operation.Setup)
                            {
                                info.completedFinishDead();
                                // Deactivation marks the instance free again: spawn and
                                // spawnImplement treat a pooled instance with UpdateSelf false as
                                // available.
                                Util.setActive(info.EnemyInstance, false);
                                info.requestedOperation = Operation.None;
                                info.isCompletedOperation = false;
                                info.reinquishReference();
                            }
                        }
                    }
                }

                // An active enemy that suspended itself with no pending request is parked here.
                // Its state is saved with storeBackup and hasBackup, and the reappearance window
                // restarts from resumeParameter.ReappearanceInvalidTime.
                foreach (EnemySpawnInfo info in poolInstance.SpawnInfos)
                {
                    if (info.GameObject.UpdateSelf == false) continue;

                    if (info.EnemyInstance == null) continue;
                    if (info.EnemyInstance.UpdateSelf == false) continue;
                    if (info.isUnderOutsideControl() == true) continue;

                    if (info.EnemyStatus.isSelfSuspended == false) continue;
                    if (info.requestedOperation != Operation.None) continue;

                    Util.setActive(info.EnemyInstance, false);
                    info.hasBackup = true;
                    info.suspendType = EnemySpawnInfo.SuspendType.Self;
                    info.storeBackup();
                    info.IsSelfSuspendedEvenOnce = true;
                    info.requestedOperation = Operation.None;
                    info.isCompletedOperation = false;
                    info.reappearanceInvalidTimer = info.resumeParameter.ReappearanceInvalidTime;
                    info.reinquishReference();
                }

                // Kill and Suspend are tested first and run at once, so they take effect even
                // while the enemy is on screen.
                foreach (EnemySpawnInfo info in poolInstance.SpawnInfos)
                {
                    if (info.GameObject.UpdateSelf == false) continue;

                    if (info.requestedOperation == Operation.None) continue;

                    if (info.requestedOperation == Operation.Kill)
                    {
                        killImplement(info);
                        continue;
                    }

                    if (info.requestedOperation == Operation.Suspend)
                    {
                        suspendImplement(info);
                        continue;
                    }

                    // プレイヤーが見てたら処理しない
                    if (info.requestedOperation == Operation.Suspending)
                    {
                        // While still in camera the request stays set and is retried on the next
                        // update.
                        if (info.isInCamera(info.suspendParameter.inCameraCondition)) continue;
                        completedSuspendingImplement(info);
                        continue;
                    }

                    // プレイヤーが生成位置を見てたら処理しない
                    if (info.requestedOperation == Operation.Resume)
                    {
                        if (info.isInCamera(info.resumeParameter.inCameraCondition)) continue;
                        resumeImplement(info);
                        continue;
                    }

                    // プレイヤーが生成位置を見てたら処理しない
                    if (info.requestedOperation == Operation.Spawn)
                    {
                        // Spawn uses the resume camera condition, not a spawn-specific one.
                        if (info.isInCamera(info.resumeParameter.inCameraCondition)) continue;
                        // If no pooled instance is free, the request stays pending and is retried
                        // every update until the time limit in spawnImplement cancels it.
                        spawnImplement(info);
                        continue;
                    }

                    if (info.requestedOperation == Operation.Setup)
                    {
                        setupImplement(info);
                        continue;
                    }
                }
            }
        }

        // 指定のSpawnInfoを追加する
        public void addSpawnInfo(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                if (poolInstance == null) return;
                poolInstance.addSpawnInfo(info);
            }
        }

        // 指定のSpawnInfoを取り除く
        public void removeSpawnInfo(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                if (poolInstance == null) return;
                poolInstance.removeSpawnInfo(info);
            }
        }

        // オブジェクトを初期階層に戻す
        public void returnToDefaultHierarchy(GameObject obj)
        {
            lock (LockObject)
            {
                if (poolInstance == null) return;
                poolInstance.returnTo(obj);
            }
        }

        /// <summary>
        /// Forwards operation to the EnemyOrder of every spawned, active slot whose UnitAlias
        /// equals alias, and records it as that slot's pending request. Slots without an instance
        /// or EnemyOrder are left unchanged, and an alias that matches nothing does nothing.
        /// </summary>
        public void order(string alias, Operation operation)
        {
            lock (LockObject)
            {
                foreach (EnemySpawnInfo info in poolInstance.SpawnInfos)
                {
                    if (info.GameObject.UpdateSelf == false) continue;
                    if (info.EnemyInstance == null) continue;
                    if (info.EnemyOrder == null) continue;
                    if (info.UnitAlias != alias) continue;
                    info.EnemyOrder.requestOperationFromGenerator(operation);
                    info.requestedOperation = operation;
                }
            }
        }

        /// <summary>
        /// Respawn needs an active slot and a condition with IsUse set. LimitOfRespawn -1 means no
        /// cap. Otherwise respawns stop once countOfRespawned reaches the limit, so a limit of 0
        /// forbids any respawn.
        /// </summary>
        private bool canRespawn(EnemySpawnInfo info, EnemySpawnInfo.RespawnCondition condition)
        {
            if (info.GameObject.UpdateSelf == false) return false;

            if (condition == null) return false;
            if (condition.IsUse == false) return false;

            // 召喚上限回数
            if ((condition.LimitOfRespawn != -1 && info.countOfRespawned >= condition.LimitOfRespawn)) return false;

            return true;
        }

        /// <summary>
        /// Returns the enemy only when IsForceSpawn spawns it within this call. Otherwise it
        /// records Operation.Spawn for doUpdate and returns null. isSucceeded tells whether an idle
        /// pooled instance with the slot's UnitAlias exists, or for force spawns whether one was
        /// obtained. A completed or unregistered slot, or one already pending Spawn, Setup or Kill,
        /// gives null and false.
        /// </summary>
        public GameObject spawn(EnemySpawnInfo info, ref bool isSucceeded, int externalLocation = 0)
        {
            lock (LockObject)
            {
                isSucceeded = false;

                if (poolInstance == null) return null;

                if (info.GameObject.UpdateSelf == false) return null;

                if (info.IsCompleted) return null;
                // A pending Resume is let through here. That is how resumeImplement turns a resume
                // into a spawn.
                if (info.requestedOperation == Operation.Spawn ||
                    info.requestedOperation == Operation.Setup) return null;

                if (info.requestedOperation == Operation.Kill) return null;

                {

                    // プーリングから取得
                    if (poolInstance.SpawnInfos.Find((i) => i == info) == null) return null;
                    // Only checks availability; spawnImplement picks the actual instance later.
                    foreach (EnemyPool.AssociateUnit a in poolInstance.Instancies)
                    {
                        if (a.instanceObject.Name == info.UnitAlias && a.instanceObject.UpdateSelf == false)
                        {
                            isSucceeded = true;
                            break;
                        }
                    }

                    info.externalLocation = externalLocation;

                    info.requestedOperation = Operation.Spawn;
                    info.reinquishReference();

                    // A force spawn runs spawn, setup and the controller's completion in one call,
                    // without waiting for doUpdate or the camera check.
                    if (info.IsForceSpawn)
                    {
                        var enemy = spawnImplement(info);
                        if (enemy != null)
                        {
                            setupImplement(info);
                            forceSpawnImplement(info);
                            isSucceeded = true;
                        }
                        return enemy;
                    }
                }
            }

            return null;

        }

        /// <summary>
        /// Requests Kill for every active child slot whose object sits directly under this slot's
        /// enemy instance. It then requests Kill for the slot itself if it is spawned and has an
        /// instance. Any other pending request on these slots is overwritten; doUpdate carries out
        /// the kills.
        /// </summary>
        public void kill(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                poolInstance.SpawnInfos.ForEach(i =>
                {
                    if (i.GameObject.UpdateSelf == false) return;
                    if (i.EnemyInstance == null) return;
                    if (i.EnemyInstance.UpdateSelf == false) return;

                    Transform parentTransform = i.GameObject.Transform.Parent;
                    if (parentTransform == null) return;
                    // This skips when the parent is not updating. The check is mirrored nowhere else,
                    // so leave it as it stands.
                    if (parentTransform.GameObject.UpdateSelf == false) return;
                    if (parentTransform.GameObject.Tag != "Enemy") return;
                    if (parentTransform.GameObject != info.EnemyInstance) return;
                    if (i.requestedOperation == Operation.Kill) return;
                    i.requestedOperation = Operation.Kill;
                });

                if (info.GameObject.UpdateSelf == false) return;

                if (info.IsSpawned == false || info.EnemyInstance == null) return;
                if (info.requestedOperation == Operation.Kill) return;
                info.requestedOperation = Operation.Kill;
            }
        }

        /// <summary>
        /// Passes each child slot under this slot's enemy to suspendChild, skipping children
        /// already being killed, then requests Suspend for the slot. Unlike kill, children without
        /// a live instance are passed on too. A completed slot, or one pending Kill, is not
        /// suspended.
        /// </summary>
        public void suspend(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                poolInstance.SpawnInfos.ForEach(i =>
                {
                    if (i.GameObject.UpdateSelf == false) return;

                    if (i.requestedOperation == Operation.Kill) return;

                    Transform parentTransform = i.GameObject.Transform.Parent;
                    if (parentTransform == null) return;
                    if (parentTransform.GameObject.Tag != "Enemy") return;
                    if (parentTransform.GameObject != info.EnemyInstance) return;
                    info.suspendChild(i);
                });

                if (info.GameObject.UpdateSelf == false) return;

                if (info.IsSpawned == false || info.EnemyInstance == null) return;
                if (info.IsCompleted == true) return;
                if (info.requestedOperation == Operation.Kill) return;
                info.requestedOperation = Operation.Suspend;
            }
        }

        public void resume(EnemySpawnInfo info, bool isReset, bool useDeadCorner = false, int externalLocation = 0)
        {
            lock (LockObject)
            {
                if (info.GameObject.UpdateSelf == false) return;

                if (info.requestedOperation == Operation.Kill) return;

                // Unless the slot may resume by spawning fresh, it must already be spawned and
                // currently suspended.
                if (info.resumeParameter.IsResumeWithSpawn == false)
                {
                    if (info.IsSpawned == false) return;
                    if (info.suspendType == EnemySpawnInfo.SuspendType.None) return;
                }

                // Cleared first so a point chosen by an earlier resume is never reused.
                info.resumePointObject = null;

                if (useDeadCorner == true)
                {
                    // デッドコーナーの復帰ポイントにする
                    var player = GameManager.getPlayer();
                    var playerPosition = player.Transform.Position;
                    var candidatePoints = info.resumeParameter.ResumePoints.FindAll(
                        (refPoint) =>
                        {
                            if (refPoint.IsEmpty == true) return false;
                            if (!refPoint.Target) return false;
                            if (refPoint.Target.UpdateSelf == false) return false;

                            EnemyResumePoint point = refPoint.Target.getComponent<EnemyResumePoint>();
                            if (point.isNotUseForDeadCorner == true) return false;

                            // Both sides are squared, which for non-negative distances equals
                            // comparing the distances themselves. With distanceToPlayer 10, a
                            // point 8 away gives 64 <= 100 and is rejected as too close.
                            if (MathEx.sq(MathEx.distance(playerPosition, point.GameObject.Transform.Position)) <= MathEx.sq(point.distanceToPlayer)) return false;
                            via.render.VolumeOccludee occludee = Util.getComponentInGameObjectOrChildren<via.render.VolumeOccludee>(refPoint.Target);
                            if (occludee == null) return false;
                            if (occludee.GameObject.UpdateSelf == false) return false;
                            // A dead-corner point needs an active occludee that is not being
                            // drawn.
                            if (occludee.GameObject.DrawSelf == true) return false;

                            return true;
                        });

                    float nearlest = float.MaxValue;
                    candidatePoints.ForEach((refPoint) =>
                    {
                        var point = refPoint.Target;
                        // デッドコーナーの復帰ポイントは、一番プレイヤーから近い1点に決める

                        float distance = MathEx.distance(playerPosition, point.Transform.Position);
                        // Because of <=, ties go to the later candidate; starting at MaxValue lets
                        // the first candidate always win.
                        if (distance <= nearlest)
                        {
                            nearlest = distance;
                            info.resumePointObject = point;
                        }

                    });

                    // This return leaves the whole method, so no Resume is recorded and the child
                    // slots below are not resumed either.
                    if (info.resumePointObject == null) return;
                }
                else
                {
                    {
                        var player = GameManager.getPlayer();
                        var playerPosition = player.Transform.Position;
                        var candidatePoints = info.resumeParameter.ResumePoints.FindAll(
                           (refPoint) =>
                           {
                               if (refPoint.IsEmpty == true) return false;
                               if (!refPoint.Target) return false;
                               if (refPoint.Target.UpdateSelf == false) return false;

                               var point = refPoint.Target.getComponent<EnemyResumePoint>();
                               // Same distance rule as the dead-corner path, but without the
                               // dead-corner flag or the occlusion checks.
                               if (MathEx.sq(MathEx.distance(playerPosition, point.GameObject.Transform.Position)) <= MathEx.sq(point.distanceToPlayer)) return false;
                               return true;
                           });

                        // 条件に合う復帰ポイントがあればランダムに選ぶ
                        if (candidatePoints.Count > 0)
                        {
                            // The random range is treated as inclusive of candidatePoints.Count - 1 here.
                            info.resumePointObject = candidatePoints[Util.getRandI(0, candidatePoints.Count - 1)].Target;
                        }
                    }
                }

                // In the normal path this is reached even when no point qualified, leaving
                // resumePointObject null.
                info.requestedOperation = Operation.Resume;
                info.externalLocation = externalLocation;
                info.useDeadCorner = useDeadCorner;

                if (isReset == true)
                {
                    // Drops the flag that the self-suspend pass sets after storeBackup.
                    info.hasBackup = false;
                }
            }

            lock (LockObject)
            {
                // 注意：子を生成するかどうか
                // IsResumeWithSpawnが設定されていても
                // WithChildrenをfalseにすると生成されない
                if (info.resumeParameter.WithChildren == false) return;

                // Unlike kill and suspend, this does not compare against info.EnemyInstance: a
                // resumed info has no instance yet (EnemyGeneratorManager.requestResume), so every
                // active child under any Enemy-tagged parent is resumed.
                poolInstance.SpawnInfos.ForEach(i =>
                {
                    if (i.GameObject.UpdateSelf == false) return;

                    if (i.EnemyInstance == null) return;
                    if (i.EnemyInstance.UpdateSelf == false) return;

                    Transform parentTransform = i.GameObject.Transform.Parent;
                    if (parentTransform == null) return;
                    if (parentTransform.GameObject.Tag != "Enemy") return;
                    // Children pending Kill keep it; any other pending request is replaced by
                    // Resume.
                    if (i.requestedOperation == Operation.Kill) return;

                    i.requestedOperation = Operation.Resume;
                    if (isReset == true)
                    {
                        i.hasBackup = false;
                    }
                });

            }
        }


        // 消滅外部実装
        private void killImplement(EnemySpawnInfo info)
        {
            info.killInstance();
        }

        // サスペンド外部実装
        private void suspendImplement(EnemySpawnInfo info)
        {
            info.suspendInstance();
        }

        private void completedSuspendingImplement(EnemySpawnInfo info)
        {
            info.completedSuspending();
        }

        // 再復帰外部実装
        private GameObject resumeImplement(EnemySpawnInfo info)
        {
            bool isSucceeded = false;
            // spawn accepts the pending Resume and replaces it with Spawn, so the instance is
            // taken on a later pass, unless IsForceSpawn spawns it immediately.
            return spawn(info, ref isSucceeded, info.externalLocation);
        }

        private void forceSpawnImplement(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                // EnemyInstance is set by spawnImplement before this runs. Enemies without the
                // controller stay as set up.
                EnemyActionController controller = info.EnemyInstance.getComponent<EnemyActionController>();
                if (controller != null)
                {
                    controller.completeForceSpawn(info);
                }
            }
        }

        // 設定の再セットアップ外部実装
        private GameObject setupImplement(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                info.setupInstance();
            }

            // Read after the lock, so callers get whatever instance setupInstance left on the
            // slot.
            return info.EnemyInstance;
        }

        // 生成外部実装
        private GameObject spawnImplement(EnemySpawnInfo info)
        {
            lock (LockObject)
            {
                // Takes the first inactive pooled instance named UnitAlias. Active instances with
                // that name are counted as busy through existsAlias.
                bool existsAlias = false;
                // アサインされてないプールのインスタンスを取得
                foreach (EnemyPool.AssociateUnit a in poolInstance.Instancies)
                {
                    if (a.instanceObject.Name == info.UnitAlias)
                    {
                        if (a.instanceObject.UpdateSelf == true)
                        {
                            existsAlias = true;
                            continue;
                        }

                        info.EnemyInstance = a.instanceObject;
                        info.EnemyInstanceHome = a.poolObject;

                        info.spawnInstance();

                        return info.EnemyInstance;
                    }
                }

                // A force spawn with no idle instance takes the first instance with the name even
                // if it is active, and assigns it to this slot.
                if (info.IsForceSpawn == true)
                {
                    foreach (EnemyPool.AssociateUnit a in poolInstance.Instancies)
                    {
                        if (a.instanceObject.Name == info.UnitAlias)
                        {
                            info.EnemyInstance = a.instanceObject;
                            info.EnemyInstanceHome = a.poolObject;

                            info.spawnInstance();
                            info.setupInstance();

                            return info.EnemyInstance;
                        }
                    }
                }

                // When matching instances exist but all are busy, the wait is timed. With
                // TimeLimit 2 and 0.5 s frames, the fourth failed update brings the timer to 2 and
                // cancelRequest runs. A TimeLimit of 0 or less waits indefinitely, and with no
                // instance of that name at all the timer never runs.
                if (existsAlias == true && info.TimeLimitCondition.TimeLimit > 0)
                {
                    info.elapsedRequestWaitTimer += Application.ElapsedSecond;
                    if (info.elapsedRequestWaitTimer >= info.TimeLimitCondition.TimeLimit)
                    {
                        info.cancelRequest();
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// True only when info is registered, some pooled instance carries its UnitAlias, and the
        /// slot is active, not completed and without a pending request. Whether that instance is
        /// free is not checked.
        /// </summary>
        public bool hasSpawanableInstance(EnemySpawnInfo info)
        {
            foreach (EnemySpawnInfo i in poolInstance.SpawnInfos)
            {
                if (i != info) continue;

                foreach (EnemyPool.AssociateUnit a in poolInstance.Instancies)
                {
                    if (a.instanceObject.Name != info.UnitAlias) continue;
                    // The checks here do not depend on the pooled unit, so the first name match
                    // decides the result; break ends with false.
                    if (info.GameObject.UpdateSelf == false) break;
                    if (info.IsCompleted == true) break;
                    if (info.requestedOperation != Operation.None) break;
                    return true;
                }
            }

            return false;
        }

    }
}
