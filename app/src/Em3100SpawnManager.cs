/*
 * Sorts the EnemySpawnInfo children found at start into per-alias lists, then places and requests
 * spawns from those lists on demand, and later suspends or kills them. doStart fills the Em5400,
 * Em5520 and Em5570 lists and a catch-all list. It then finds the Em3100 object through
 * ObjectManager, hands this instance to its Em3100Think, and parents this object and the Em5570
 * entries under it. The spawn methods pick free entries of a requested UseType, place them with
 * CollisionSystem ray casts and pass them to EnemyGeneratorManager.requestSpawn. LockObj
 * serialises the spawn methods and isUseEm5520SpawnEnemy against each other.
 */
using System.Collections.Generic;
using via.attribute;
using Collision = app.Collision;
using via;

namespace app
{
    public class Em3100SpawnManager : DoomsBehavior
    {
        /// <summary>
        /// Tag read from each child's IEm3100UseSpawnEnemy.useType in doStart; spawn methods only
        /// consider entries whose tag equals the requested type.
        /// </summary>
        public enum UseType : int
        {
            Patrol,     // 徘徊(最初のEm5520生成)
            BugHole,
            BugHoleFast
        }

        /// <summary>
        /// Set in doStart by an ObjectManager lookup; when found, this object and the Em5570
        /// entries are parented to it.
        /// </summary>
        private GameObject Em3100;

        /// <summary>
        /// Pairs a child spawn point with the UseType its IEm3100UseSpawnEnemy reported, so spawn
        /// requests can filter by type without querying the interface again.
        /// </summary>
        public class UseSpawnInfo
        {
            public EnemySpawnInfo SpawnInfo;
            public UseType UseType;
            public UseSpawnInfo(EnemySpawnInfo info, UseType type)
            {
                this.SpawnInfo = info;
                this.UseType = type;
            }
        }

        private List<EnemySpawnInfo> OtherSpawnInfoList = new List<EnemySpawnInfo>();
        /// <summary>
        /// Filled only in doStart, grouped by UnitAlias; they stay empty if a spawn method is
        /// called before that.
        /// </summary>
        private List<UseSpawnInfo> Em5400SpawnList = new List<UseSpawnInfo>();
        private List<UseSpawnInfo> Em5520SpawnList = new List<UseSpawnInfo>();
        private List<UseSpawnInfo> Em5570SpawnList = new List<UseSpawnInfo>();

        /// <summary>
        /// Shared by the three spawn methods and isUseEm5520SpawnEnemy, so only one of them walks
        /// the lists at a time.
        /// </summary>
        private object LockObj = new object();
        [VolatileDataMember]
        private bool IsDebugDraw = false;




        #region Method:： Spawn
        /// <summary>
        /// Spawns up to num free Em5400 entries of the given type around this object. Each
        /// candidate gets its own random direction, and a 3-unit terrain ray is cast from this
        /// object's position along it. Only entries whose ray hits are moved to the hit point,
        /// turned to the surface and requested; a miss skips the entry without counting it. Returns
        /// the requested entries, or null when none were requested.
        /// </summary>
        public List<EnemySpawnInfo> spawnEm5400(int num = 1, int maxNum = 1, UseType type = UseType.Patrol)
        {
            List<EnemySpawnInfo> list = null;
            lock (LockObj)
            {
                var spawnList = new List<EnemySpawnInfo>();
                uint counter = 0;
                foreach (var spawnInfo in this.Em5400SpawnList)
                {
                    // タイプ違うやつは回避する
                    if (spawnInfo.UseType != type)
                        continue;

                    if (spawnInfo.SpawnInfo.EnemyInstance != null)
                        continue;

                    // A random angle in 0 to 360 degrees, converted to radians, picks the
                    // direction for this candidate; the second angle passed to makeOrthogonalCoord
                    // is fixed.
                    float rad = math.deg2rad(Util.getRandF(0, 360));
                    float azimuth = math.deg2rad(280);
                    vec3 randam = MathEx.makeOrthogonalCoord(1, rad, azimuth);

                    vec3 start = this.GameObject.Transform.Position;
                    vec3 end = start + randam;

                    // end - start is just randam, so dir is the normalized random offset.
                    vec3 dir = MathEx.normalize(end - start);
                    if (SingletonBehavior<Collision.CollisionSystem>.Instance != null)
                    {
                        var hitResult = new Collision.CollisionSystem.HitResult();
                        var filterInfo = Collision.CollisionSystem.Filter.TerrainCheckDefault;

                        // On a miss the entry is left untouched and stays free for a later call.
                        if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(start, dir, 3.0f, ref hitResult, filterInfo, false))
                        {
                            spawnInfo.SpawnInfo.GameObject.Transform.Position = hitResult.Position; // 壁にぶつかったらそこに配置する感じに

                            // 回転に関しては上向きを見つける必要があるので、Setupと同じで実装
                            vec3 xzDir = dir;
                            // Zeroing y builds the spawn's orientation from the horizontal
                            // heading, with the hit normal as the up axis.
                            xzDir.y = 0.0f;
                            MathEx.normalize(xzDir);
                            spawnInfo.SpawnInfo.GameObject.Transform.Rotation = MathEx.getRotation(MathEx.makeMatrixZY(xzDir, hitResult.Normal));


                            if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
                            {
                                SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(spawnInfo.SpawnInfo, 0);
                                spawnList.Add(spawnInfo.SpawnInfo);
                            }

                            // Counts ray hits, not successful requests, so even without an
                            // EnemyGeneratorManager the loop stops after num hits.
                            counter++;
                            if (counter >= num)
                                break;
                        }
                    }
                }
                // Callers get null rather than an empty list when nothing was requested.
                list = spawnList.Count > 0 ? spawnList : null;
            }

            return list;
        }

        /// <summary>
        /// Places at most one free Em5400 entry of the given type where the segment from line.start
        /// to line.end hits terrain, oriented to the hit surface.
        /// </summary>
        public List<EnemySpawnInfo> spawnEm5400
        (LineSegment line, UseType type)
        {
            List<EnemySpawnInfo> list = null;
            lock (LockObj)
            {
                var spawnList = new List<EnemySpawnInfo>();

                foreach (var spawnInfo in this.Em5400SpawnList)
                {
                    // タイプ違うやつは回避する
                    if (spawnInfo.UseType != type)
                        continue;

                    if (spawnInfo.SpawnInfo.EnemyInstance != null)
                        continue;

                    if (SingletonBehavior<Collision.CollisionSystem>.Instance != null)
                    {
                        var hitResult = new Collision.CollisionSystem.HitResult();
                        var filterInfo = Collision.CollisionSystem.Filter.TerrainCheckDefault;

                        // The same segment is cast for each candidate in turn; the first hit ends
                        // the loop whether or not the request could be made.
                        if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(line.start, line.end, ref hitResult, filterInfo, false))
                        {
                            spawnInfo.SpawnInfo.GameObject.Transform.Position = hitResult.Position;

                            // 回転に関しては上向きを見つける必要があるので、Setupと同じで実装
                            var axisX = vector.cross(hitResult.Normal, line.getDirNoNormalize());
                            // The cross product of the surface normal and the segment direction is
                            // perpendicular to both, and makeMatrixZY takes it together with the
                            // normal as up.
                            spawnInfo.SpawnInfo.GameObject.Transform.Rotation = MathEx.getRotation(MathEx.makeMatrixZY(axisX, hitResult.Normal));


                            if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
                            {
                                SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(spawnInfo.SpawnInfo, 0);
                                spawnList.Add(spawnInfo.SpawnInfo);
                            }

                            // これ以上はスポーンさせない
                            break;
                        }
                        else
                        {
                            // Logged once per candidate whose cast missed.
                            debug.traceLine("Em3100SpawnManagerのEm5400SpawnでLineが壁にヒットしなかったためSpawnが失敗しました");
                        }
                    }
                }
                list = spawnList.Count > 0 ? spawnList : null;
            }

            return list;
        }

        /// <summary>
        /// Em5520を出す
        /// </summary>
        /// <param name="num">敵の数</param>
        public List<EnemySpawnInfo> spawnEm5520(int num = 1, int maxNum = 1, UseType type = UseType.Patrol)
        {
            // Delegates with this object's current position as the centre.
            return this.spawnEm5520(this.GameObject.Transform.Position, num, maxNum, type);
        }

        /// <summary>
        /// Places up to num free Em5520 entries of the given type on a circle of radius 0.5 around
        /// setPos. Unlike the Em5400 variants, a miss does not skip the entry: it is placed at the
        /// circle point itself, and only a terrain hit between the centre and that point pulls it
        /// back to the hit position.
        /// </summary>
        public List<EnemySpawnInfo> spawnEm5520(vec3 setPos, int num = 1, int maxNum = 1, UseType type = UseType.Patrol)
        {
            List<EnemySpawnInfo> list = null;
            lock (LockObj)
            {
                var spawnList = new List<EnemySpawnInfo>();

                uint counter = 0;

                float r = 0.5f;
                float theta = math.deg2rad(90);
                // The step divides the full circle by the whole list size, including entries of
                // other types or already in use, and theta only advances for candidates that pass
                // the filters. Example: 4 entries give a step of PI/2, so successive candidates
                // land at 90, 180, 270 and 360 degrees. With an empty list the float division
                // gives infinity, but the loop then runs zero times.
                float distTheta = math.PI2 / this.Em5520SpawnList.Count;
                foreach (var spawnInfo in this.Em5520SpawnList)
                {
                    // タイプ違うやつは回避する
                    if (spawnInfo.UseType != type)
                        continue;

                    if (spawnInfo.SpawnInfo.EnemyInstance != null)
                        continue;

                    // With theta at 90 degrees, sin gives x = 0.5 and cos gives 0, so the first
                    // candidate sits 0.5 along +x from setPos; vec2.y feeds the z axis.
                    var randamPos = new vec2(math.sinf(theta) * r, math.cosf(theta) * r);
                    var start = setPos;
                    var end = start;
                    end.x += randamPos.x;
                    end.z += randamPos.y;
                    theta += distTheta;

                    if (SingletonBehavior<Collision.CollisionSystem>.Instance != null)
                    {
                        var hitResult = new Collision.CollisionSystem.HitResult();
                        var filterInfo = Collision.CollisionSystem.Filter.TerrainCheckDefault;

                        if (SingletonBehavior<Collision.CollisionSystem>.Instance.castRay(start, end, ref hitResult, filterInfo, false))
                            end = hitResult.Position;

                        // Runs whether or not the ray hit, so every candidate processed here is
                        // moved.
                        spawnInfo.SpawnInfo.GameObject.Transform.Position = end;

                        if (SingletonBehavior<EnemyGeneratorManager>.Instance != null)
                        {
                            SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(spawnInfo.SpawnInfo, 0);
                            spawnList.Add(spawnInfo.SpawnInfo);
                        }

                        // Counts placements, even when no EnemyGeneratorManager exists to take the
                        // request.
                        counter++;
                        if (counter >= num)
                            break;
                    }
                }
                list = spawnList.Count > 0 ? spawnList : null;
            }
            return list;
        }

        #endregion


        #region Method:： Dead or Suspend
        /// <summary>
        /// Applies the Dead operation by alias to Em5400 and Em5520 through EnemyGeneratorManager,
        /// independent of the lists held here; Em5570 is not included.
        /// </summary>
        public void DeadBugEnemy()
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null)
                return;

            SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5400", EnemyGenerator.Operation.Dead);
            SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation("Em5520", EnemyGenerator.Operation.Dead);
        }

        /// <summary>
        /// すべての虫を消す 登録したもので編成でないものは消さない
        /// </summary>
        public void finishBugEnemy()
        {
            // Passing each list's full size means the cap in the finish methods is reached only
            // after every entry that has an EnemyInstance has been suspended.
            finishEm5400(Em5400SpawnList.Count);
            finishEm5520(Em5520SpawnList.Count);
        }

        /// <summary>
        /// ｲﾝｽﾃｰｼﾞでOK
        /// </summary>
        public void finishBugEnemy(List<EnemySpawnInfo> spawnInfoList)
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null)
                return;

            // The caller must not pass the null that a spawn method returns when nothing was
            // requested, because foreach over null throws.
            foreach (var spawnInfo in spawnInfoList)
                SingletonBehavior<EnemyGeneratorManager>.Instance.requestSuspend(spawnInfo);
        }

        /// <summary>
        /// Suspends up to num Em5400 entries that currently have an EnemyInstance, in list order;
        /// entries without one are skipped and not counted. A num above the list size is clamped
        /// with an error log. Example: with 3 entries, the first free, and num 1, only the second
        /// is suspended. A num of 0 or less still suspends the first live entry, because the check
        /// comes after the request.
        /// </summary>
        public void finishEm5400(int num = 1)
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null)
                return;

            if (num > this.Em5400SpawnList.Count)
            {
                debug.errorLine("Input num larger than Queue.Count : num set to Em5400SpawnList.Count");
                num = this.Em5400SpawnList.Count;
            }

            int counter = 0;
            foreach (var spawnInfo in this.Em5400SpawnList)
            {
                if (spawnInfo.SpawnInfo.EnemyInstance == null)
                    continue;

                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation(spawnInfo.SpawnInfo, EnemyGenerator.Operation.Suspend);
                counter++;
                if (counter >= num)
                    break;

            }

        }

        /// <summary>
        /// Same walk and clamping as finishEm5400, over the Em5520 list.
        /// </summary>
        public void finishEm5520(int num = 1)
        {
            if (SingletonBehavior<EnemyGeneratorManager>.Instance == null)
                return;

            int counter = 0;
            if (num > this.Em5520SpawnList.Count)
            {
                debug.errorLine("Input num larger than Queue.Count : num set to Em5520SpawnList.Count");
                num = this.Em5520SpawnList.Count;
            }

            foreach (var spawnInfo in this.Em5520SpawnList)
            {
                if (spawnInfo.SpawnInfo.EnemyInstance == null)
                    continue;

                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation(spawnInfo.SpawnInfo, EnemyGenerator.Operation.Suspend);
                counter++;
                if (counter >= num)
                    break;
            }
        }
        #endregion


        #region Method:： Status
        /// <summary>
        /// True when at least one Em5520 entry has an instance whose health rate is above zero; an
        /// instance at zero health counts as not in use.
        /// </summary>
        public bool isUseEm5520SpawnEnemy()
        {
            lock (LockObj)
            {
                foreach (var spawnInfo in this.Em5520SpawnList)
                {
                    if (spawnInfo.SpawnInfo.EnemyInstance != null)
                    {
                        if (spawnInfo.SpawnInfo.getEnemyInstanceHealthRate() > 0f)
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion


        #region setup(Doomsが同プロセス上でのReferenceを保持して話すException)
        /// <summary>
        /// Parents this spawner under owner at local (0, 1.0, 0.3) with no rotation, and parents
        /// every Em5570 entry under owner at (0, 0.8, 0), so they follow owner. Em5400 and Em5520
        /// entries stay where they are until a spawn call moves them. A null owner leaves
        /// everything untouched.
        /// </summary>
        private void setupEm3100SpawnManager(GameObject owner)
        {

            if (owner == null)
            {
                return;
            }

            this.GameObject.Transform.Parent = owner.Transform;
            this.GameObject.Transform.LocalPosition = new vec3(0, 1.0f, 0.3f);
            this.GameObject.Transform.LocalRotation = Quaternion.Identity;

            // 本体に子Transformをセットする
            this.Em5570SpawnList.ForEach((UseSpawnInfo info) =>
            {
                info.SpawnInfo.GameObject.Transform.Parent = owner.Transform;
                info.SpawnInfo.GameObject.Transform.LocalPosition = new vec3(0, 0.8f, 0);
                info.SpawnInfo.GameObject.Transform.LocalRotation = Quaternion.Identity;
            });
        }
        #endregion


        #region DoomsBehavior메소드Override
        protected override void doAwake()
        {
            base.doAwake();
        }

        /// <summary>
        /// Must run before any spawn or finish call, since the lists are filled only here.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();

            // 子の処理
            var spawnInfoList = new List<EnemySpawnInfo>();

            Util.getComponentsInChildren<EnemySpawnInfo>(this.GameObject, spawnInfoList);

            spawnInfoList.ForEach((EnemySpawnInfo info) =>
            {
                var iUseSpawn = Util.getInterface<IEm3100UseSpawnEnemy>(info.GameObject);

                // Children without IEm3100UseSpawnEnemy, or with isUseMother false, go into no
                // list, not even OtherSpawnInfoList.
                if (iUseSpawn == null || !iUseSpawn.isUseMother)
                    return;

                switch (info.UnitAlias)
                {
                    case "Em5400":
                        this.Em5400SpawnList.Add(new UseSpawnInfo(info, iUseSpawn.useType));
                        break;

                    case "Em5520":
                        this.Em5520SpawnList.Add(new UseSpawnInfo(info, iUseSpawn.useType));
                        break;

                    case "Em5570":
                        this.Em5570SpawnList.Add(new UseSpawnInfo(info, iUseSpawn.useType));
                        break;

                    default:
                        OtherSpawnInfoList.Add(info);
                        break;
                }
            });

            // SetUpEm3100ComboのEm3100Thinkのフィールドに自分の参照を持たせる
            if (SingletonBehavior<ObjectManager>.Instance != null)
            {
                // Stays null when ObjectManager is absent or no object with Em3100's ID exists,
                // and then the setup below is skipped.
                this.Em3100 = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em3100));
            }
            if (this.Em3100)
            {
                Em3100Think think = Em3100.getComponent<Em3100Think>();
                // Lets Em3100Think reach this manager's spawn and finish methods through its
                // spawnManager field.
                think.spawnManager = this;

                setupEm3100SpawnManager(this.Em3100);
            }

        }

        #endregion
    }

} //end namespace app
