/*
 * Zone collider that records which objects are inside it and asks the enemy generator to act while
 * the player is present. On contact it can drop the object from its earlier zone and register it
 * here in CharacterExistManager. For the player, contact resets a stay timer and requests the
 * configured operation for each usable spawn unit, rotating through its location indexes, and a
 * trigger zone then deactivates itself. While the player overlaps, the timer grows and
 * ReAppearance requests go out once a unit's required stay time is reached.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;

namespace app
{
    public class CharacterExistZoneGroup : DoomsBehavior, IColliders
    {
        /// <summary>
        ///  ゾーンが重なった場合の制御を管理クラスへ任せる
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("TRUE:ゾーンに触れた際にマネージャに存在ゾーン登録を行わない")]
        private bool IsNotRegisterExistZone = false;
        
        /// <summary>
        /// 座標名
        /// </summary>
        public string alias
        {
            get { return Alias; }
        }
        /// <summary>
        /// When true, contact first calls leaveZone for the object and separation does nothing.
        /// When false, contact skips that call and separation removes the object from this zone.
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("TRUE:ゾーンから出た場合、以前のゾーンから除外する")]
        private bool IsStayEnable = true;
        /// <summary>
        /// Alias and No go with each enterZone and the matching leaveZone on separation,
        /// identifying this zone to the manager.
        /// </summary>
        [DataMemberAttribute]
        private string Alias = "";
        
        /// <summary>
        /// ローテーション番号
        /// </summary>
        public int no
        {
            get { return No; }
        }
        [DataMemberAttribute]
        private int No = 0;

        /// <summary>
        /// スポーンするユニット情報
        /// </summary>
        [System.Serializable]
        public class SpawnUnit
        {
            /// <summary>
            /// スポーンしたい情報
            /// </summary>
            [DataMemberAttribute]
            public GameObjectRef spawnInfo;
            /// <summary>
            /// オペレーションするのに必要な滞在時間
            /// </summary>
            [DataMemberAttribute]
            [DescriptionAttribute("オペレーションするのに必要な滞在時間")]
            public float elapsedTimeForOperation = 0.0f;
            /// <summary>
            /// 使用するかどうがチェック
            /// </summary>
            [DataMemberAttribute]
            [DescriptionAttribute("使用するかどうかのチェック")]
            public bool isUse = true;

            /// <summary>
            /// 発生させるロケータ
            /// </summary>
            [DataMemberAttribute]
            public List<int> locationIndexies = new List<int>();
            
            /// <summary>
            /// Hard モードにはオペレーションしない
            /// </summary>
            [DescriptionAttribute("Hard時には利用しない")]
            public bool inHardIgnored = false;

            /// <summary>
            /// ロケーションの回転番号
            /// </summary>
            internal int rotationIndex = 0;
        }
        /// <summary>
        /// Units are handled in list order, and null units, empty references and units with isUse
        /// off are skipped in every callback.
        /// </summary>
        [DataMemberAttribute]
        private List<SpawnUnit> spawnUnits = new List<SpawnUnit>();
        /// <summary>
        /// スポーンさせるオペレーション
        /// </summary>
        [DescriptionAttribute("ジェネレーションに対しての指示")]
        [DataMemberAttribute]
        private EnemyGenerator.Operation spawnOperation = EnemyGenerator.Operation.Spawn;
        /// <summary>
        /// TRUE:トリガーとして一度だけコリジョン判定を行います
        /// </summary>
        [DataMemberAttribute]
        [DescriptionAttribute("")]
        private bool isTrigger = false;
		/// <summary>
		///  経過時間
		/// </summary>
		public float elapsedTimer = 0;

        public void onContact(via.physics.CollisionInfo collisionInfo)
        {
            // A zone whose object is not updating ignores contacts entirely, including zone
            // registration.
            if (GameObject.UpdateSelf == false)
            {
                return;
            }
            // ゾーン登録
            if (IsNotRegisterExistZone == false)
            {
                // 過去のゾーンに置いて排除する
                if (IsStayEnable)
                {
                    // Each manager call runs inside a lock on the singleton instance, so it is
                    // serialized with other code that locks the same object.
                    lock(SingletonBehavior<CharacterExistManager>.Instance)
                    {
                        // This runs before enterZone, so the object is removed from its earlier
                        // registration before this zone is recorded.
                        SingletonBehavior<CharacterExistManager>.Instance.leaveZone(collisionInfo.CollidableB.GameObject);
                    }
                }
                // ゾーンへの登録
                lock (SingletonBehavior<CharacterExistManager>.Instance)
                {
                    SingletonBehavior<CharacterExistManager>.Instance.enterZone(collisionInfo.CollidableB.GameObject, alias, no);
                }
            }
            // ジェネレーターへの通知
            lock (SingletonBehavior<EnemyGeneratorManager>.Instance)
            {
                // Only Player-tagged objects reach the generator, while the registration above
                // applies to any object.
                if (collisionInfo.CollidableB.GameObject.Tag == "Player")
                {
					// Contact restarts the stay timer that onOverlapping compares with each unit's
					// elapsedTimeForOperation.
					elapsedTimer = 0;
                    foreach(SpawnUnit unit in spawnUnits)
                    {
                        if (unit == null || unit.spawnInfo.Target == null || unit.spawnInfo.IsEmpty || unit.isUse == false)
                        {
                            continue;
                        }

                        EnemySpawnInfo enemySpawnInfo = unit.spawnInfo.Target.getComponent<EnemySpawnInfo>();
                        if (enemySpawnInfo == null)
                        {
                            debug.errorLine("CharacterExistZone [" + GameObject.Name + "] に指定してある [" + unit.spawnInfo.Target.Name + "] が EnemySpawnInfo を保持していません");
                        } else
                        {
                            // Units flagged inHardIgnored are skipped only while the difficulty is
                            // Hard.
                            if (unit.inHardIgnored == true && SingletonBehavior<GameManager>.Instance.gameDifficulty == GameManager.Difficulty.Hard)
                            {
                                continue;
                            }
                            
                            // ReAppearance is not requested on contact; onOverlapping sends it
                            // once the stay time is met.
                            if (spawnOperation != EnemyGenerator.Operation.ReAppearance)
                            {
                                int rotationValue = 0;
                                if (unit.locationIndexies.Count > 0)
                                {
                                    // rotationIndex cycles through locationIndexies. With indexes
                                    // [4, 7], successive contacts send 4, 7, then 4 again, and
                                    // with no indexes 0 is sent.
                                    rotationValue = unit.locationIndexies[unit.rotationIndex];
                                    unit.rotationIndex++;
                                    unit.rotationIndex %= unit.locationIndexies.Count;
                                }
                            
                                // ここではスポーンの可否を問わずリクエストを投げる
                                SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation(enemySpawnInfo, spawnOperation, rotationValue);
                            }
                        }
                    }
                }

                // A trigger zone deactivates itself after the first player contact, so it fires
                // only once.
                if (isTrigger && collisionInfo.CollidableB.GameObject.Tag == "Player")
                {
                    Util.setActive(GameObject, false, false);
                }
            }
        }

        /// <summary>
        /// Only the player drives the overlap timer, so other overlapping objects cause nothing
        /// here.
        /// </summary>
        public void onOverlapping(via.physics.CollisionInfo collisionInfo)
        {
            // ジェネレーターへの通知
            if (collisionInfo.CollidableB.GameObject.Tag == "Player")
            {
                lock (SingletonBehavior<EnemyGeneratorManager>.Instance)
                {
					// The timer sums frame times while the player overlaps. With a required time
					// of 1.5, a unit qualifies on the first frame where the sum reaches 1.5.
					elapsedTimer += Application.ElapsedSecond;
                    foreach(SpawnUnit unit in spawnUnits)
                    {
                        if (unit == null || unit.spawnInfo.Target == null || unit.spawnInfo.IsEmpty || unit.isUse == false)
                        {
                            continue;
                        }
						// A unit is skipped while its required time exceeds the timer, so at the
						// default of 0 it qualifies from the first overlap frame.
						if (unit.elapsedTimeForOperation > elapsedTimer)
						{
							continue;
						}

						// Only ReAppearance is handled here, so other configured operations send
						// nothing while the player overlaps.
						if (spawnOperation == EnemyGenerator.Operation.ReAppearance)
						{
							EnemySpawnInfo enemySpawnInfo = unit.spawnInfo.Target.getComponent<EnemySpawnInfo>();
							if (enemySpawnInfo == null)
							{
								debug.errorLine("CharacterExistZone [" + GameObject.Name + "] に指定してある [" + unit.spawnInfo.Target.Name + "] が EnemySpawnInfo を保持していません");
							} else
							{
								if (unit.inHardIgnored == true && SingletonBehavior<GameManager>.Instance.gameDifficulty == GameManager.Difficulty.Hard)
								{
									continue;
								}

								// Unlike the contact path, this asks canRequestOperation first,
								// because otherwise a request would go out on every overlap frame
								// once the timer has passed the limit.
								if (enemySpawnInfo.canRequestOperation() == false)
								{
									continue;
								}

								// ここではスポーンの可否を問わずリクエストを投げる
								SingletonBehavior<EnemyGeneratorManager>.Instance.requestOperation(enemySpawnInfo, spawnOperation, 0);
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Separation sends nothing to the generator and applies to any object, without the
        /// UpdateSelf check that onContact makes.
        /// </summary>
        public void onSeparate(via.physics.CollisionInfo collisionInfo)
        {
            // ゾーン登録
            if (IsStayEnable == false)
            {
                lock (SingletonBehavior<CharacterExistManager>.Instance)
                {
                    // Removal happens here only when IsStayEnable is false. When it is true, the
                    // next zone's contact performs the removal instead.
                    SingletonBehavior<CharacterExistManager>.Instance.leaveZone(collisionInfo.CollidableB.GameObject, alias, no);
                }
            }
        }
    }
}
