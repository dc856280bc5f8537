/*
 * Acts as a shared board for enemy AI. It keeps a cached list of enemies for queries, hands out
 * attack permits per group, gathers action points on request, sets sound states from the nearest
 * molded enemy, tracks posted sound events and counts near-simultaneous kills. doStart fills the
 * enemy list and subscribes to sound events. doUpdate then prunes invalid enemies and runs the
 * molded-sound, attack-permit, action-point and kill-timer passes in that order, and doLateUpdate
 * finishes the permit cycle. Separate lock objects guard the enemy list, the permit groups, the
 * gather request and the posted-event list.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.physics;
using via.wwise;

namespace app
{
	namespace AI
	{
		[MenuCategory("Behavior/System/")]
		[Description("AI ワールド黒板")]
		[UpdateOrder(120)]
		public class AIWorldBlackBoard : SingletonBehavior<AIWorldBlackBoard>
		{
			/// <summary>
			/// Empty until doStart replaces it with a fresh Guid.
			/// </summary>
			internal Guid OwnerGUID = new Guid();

			private object lockGatherActionPoint = new object();
			private List<GameObject> ActionPointList = new List<GameObject>();
			/// <summary>
			/// Set by requestGatherActionPoints and cleared once the gather has run, so several
			/// requests before one update cause a single gather.
			/// </summary>
			private bool isRequestedGatherActionPoints = false; // 巡回ポイントの収集をリクエスト済み

			public List<GameObject> findActionList(Predicate<GameObject> match)
			{
				// Searches the list from the last gather; it is empty until a gather has run.
				return ActionPointList.FindAll(match);
			}

			public void requestGatherActionPoints()
			{
				lock (lockGatherActionPoint)
				{
					isRequestedGatherActionPoints = true;
				}
			}

			private void updateGatherActionPoints()
			{
				lock (lockGatherActionPoint)
				{
					if (isRequestedGatherActionPoints) // 収集リクエスト済みなら
					{
						gatherActionPointsImplement();
					}
				}
			}

			private void gatherActionPointsImplement()
			{
				lock (lockGatherActionPoint)
				{
					ActionPointList.Clear();
					// The list is cleared first, so the object manager refills it from scratch
					// with the action-point group.
					SingletonBehavior<ObjectManager>.Instance.gatherObjectList(ActionPointList, Group.ActionPoint);
					isRequestedGatherActionPoints = false;
				}
			}

			[DataMemberAttribute]
			[Description("攻撃権のランク別パラメータ")]
			private AttackPermitHolder attackPermitHolder = null;
			[DataMemberAttribute]
			[Description("おまけの攻撃権のランク別パラメータ")]
			private AttackPermitHolder ExtraAttackPermitHolder = null;

			public AttackPermitUserData currentAttackPermit
			{
				get
				{
					// While PlayBirthday is set and the extra holder is configured, the extra
					// holder's permit is returned. Otherwise the regular holder's permit is
					// returned, or null when that holder is not set.
					if (BirthdayGameMaster.PlayBirthday && ExtraAttackPermitHolder != null)
					{
						return ExtraAttackPermitHolder.current;
					}
					else if (attackPermitHolder == null)
					{
						return null;
					}
					else
					{
						return attackPermitHolder.current;
					}
				}
			}

			private object lockAttackPermit = new object();
			private Dictionary<AttackPermitGroup, AttackPermitGroupUnit> AttackPermitGroups = new Dictionary<AttackPermitGroup, AttackPermitGroupUnit>();

			public void requestAttackPermit(GameObject owner, GameObject target, AttackPermitGroup group = AttackPermitGroup.Group0)
			{
				lock (lockAttackPermit)
				{
					if (AttackPermitGroups.ContainsKey(group) == false)
					{
						// Groups are created lazily on the first request for them, always built
						// from the regular holder.
						AttackPermitGroups.Add(group, new AttackPermitGroupUnit(attackPermitHolder, group));
					}

					AttackPermitGroupUnit unit = AttackPermitGroups[group];

					unit.request(owner, target);
				}
			}

			public void returnAttackPermit(GameObject owner, GameObject target, AttackPermitReturnReason reason = AttackPermitReturnReason.Hitted)
			{
				lock (lockAttackPermit)
				{
					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						AttackPermitGroupUnit unit = pair.Value;

						// Every group is told that the owner has finished; the target argument is
						// not passed on.
						unit.complete(owner, reason);
					}
				}
			}

			public void destroyAttackPermitOrder()
			{
				lock (lockAttackPermit)
				{
					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						AttackPermitGroupUnit unit = pair.Value;

						unit.clear();
					}
				}
			}

			public void clearAttackPermit(GameObject owner)
			{
				lock (lockAttackPermit)
				{
					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						AttackPermitGroupUnit unit = pair.Value;

						unit.cancel(owner);
					}
				}
			}

			public bool hasAttackPermitRequest(GameObject target = null)
			{
				lock (lockAttackPermit)
				{
					if (target == null)
					{
						// A null target means the player; the result is true when any group holds
						// a request against that target.
						target = GameManager.getPlayer();
					}

					bool ret = false;

					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						AttackPermitGroupUnit unit = pair.Value;

						ret |= unit.hasRequest(target);
					}

					return ret;
				}
			}

			public GameObject getAttackPermitRequestTarget(AttackPermitGroup group = AttackPermitGroup.Group0)
			{
				lock (lockAttackPermit)
				{
					if (AttackPermitGroups.ContainsKey(group) == false)
					{
						// A group that has never received a request has no unit yet, so it reports
						// no target.
						return null;
					}

					AttackPermitGroupUnit unit = AttackPermitGroups[group];

					return unit.getTarget();
				}
			}

			private void updateAttackPermitOrder()
			{
				// The update passes iterate the dictionary under lockAttackPermit, so a request
				// from another thread cannot add a group mid-enumeration.
				lock (lockAttackPermit)
				{
					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						pair.Value.update();
					}
				}
			}

			private void lateUpdateAttackPermitOrder()
			{
				lock (lockAttackPermit)
				{
					foreach (KeyValuePair<AttackPermitGroup, AttackPermitGroupUnit> pair in AttackPermitGroups)
					{
						pair.Value.lateUpdate();
					}
				}
			}

			public class QueryEnemy
			{
				public GameObject owner
				{
					get;
					private set;
				}
				public IEnemyStatus status
				{
					get;
					private set;
				}
				public EnemyActionController enemyActionController
				{
					get;
					private set;
				}
				public EnemyOrder enemyOrder
				{
					get;
					private set;
				}

				/// <summary>
				/// Components are looked up once here. Any of status, order or controller may be
				/// null, and the queries below check the ones they use.
				/// </summary>
				public QueryEnemy(GameObject enemy)
				{
					owner = enemy;
					status = Util.getCharacterStatus<IEnemyStatus>(enemy);
					enemyOrder = enemy.getComponent<EnemyOrder>();
					enemyActionController = enemy.getComponent<EnemyActionController>();
				}
			}

			[DataMemberAttribute]
			private List<QueryEnemy> _QueryEnemyList = new List<QueryEnemy>();

			public IEnumerable<QueryEnemy> queryEnemies
			{
				get
				{
					return _QueryEnemyList;
				}
			}

			public bool isExistsEnemyOnBattleMode()
			{
				bool isBattle = false;
				_QueryEnemyList.ForEach(q =>
				{
					// Enemies that are invalid, not updating themselves or without a status are
					// ignored; one enemy in battle mode is enough.
					if (!(q.owner.Valid && q.owner.UpdateSelf))
					{
						return;
					}
					if (q.status == null)
					{
						return;
					}
					if (q.status.isBattleMode())
					{
						isBattle = true;
					}
				});
				return isBattle;
			}

			public bool isFoundExternalEnemy(GameObject my, AttackPermitGroup groupID)
			{
				bool isFound = false;
				_QueryEnemyList.ForEach(q =>
				{
					if (!(q.owner.Valid && q.owner.UpdateSelf))
					{
						return;
					}
					if (q.status == null)
					{
						return;
					}
					// The caller's own entry is skipped, so only another enemy in battle mode in
					// the same attack-permit group counts.
					if (q.owner == my)
					{
						return;
					}
					if (q.status.isBattleMode() && q.enemyActionController != null && q.enemyActionController.attackPermitGroupID == groupID)
					{
						isFound = true;
					}
				});
				return isFound;
			}

			public List<EnemyActionController> getAimAssistTargetList()
			{
				// A candidate needs an action controller that is not occluded and has an
				// aim-assist marker, plus a status that is not dead.
				List<QueryEnemy> aimTargetUnitList = _QueryEnemyList.FindAll(q =>
				{
					if (q.enemyActionController == null)
					{
						return false;
					}

					if (q.enemyActionController.isOccluded)
					{
						return false;
					}

					if (q.enemyActionController.enemyAimAssistMarker == null)
					{
						return false;
					}

					// Entries without a status are skipped, as in the other queries.
					if (q.status == null || q.status.IsDead)
					{
						return false;
					}

					return true;
				});

				List<EnemyActionController> result = new List<EnemyActionController>();
				aimTargetUnitList.ForEach(unit =>
				{
					result.Add(unit.enemyActionController);
				});

				return result;
			}

			public GameObject findEnemy(Guid guid)
			{
				// Returns the first enemy whose controller carries the given spawner Guid; enemies
				// without a controller never match.
				QueryEnemy findenemy = _QueryEnemyList.Find(q => q.enemyActionController == null ? false : q.enemyActionController.spawnerGUID == guid);
				if (findenemy == null)
				{
					return null;
				}
				return findenemy.owner;
			}

			private object lockEnemyList = new object();

			public void updateQueryEnemyList()
			{
				lock (lockEnemyList)
				{
					// The list is rebuilt from scratch; without an object manager it is left
					// empty.
					_QueryEnemyList.Clear();
					if (SingletonBehavior<ObjectManager>.Instance != null)
					{
						List<GameObject> enemyList = SingletonBehavior<ObjectManager>.Instance.findObjectList(Group.Enemy);
						foreach (GameObject enemy in enemyList)
						{
							_QueryEnemyList.Add(new QueryEnemy(enemy));
						}
					}
				}
			}

			public void addToEnemyList(GameObject owner)
			{
				lock (lockEnemyList)
				{
					// Matched by owner, so adding an enemy that is already listed does nothing.
					QueryEnemy find = _QueryEnemyList.Find(q => q.owner == owner);
					if (find == null)
					{
						_QueryEnemyList.Add(new QueryEnemy(owner));
					}
				}
			}

			public enum MoldedStateEnum
			{
				FULL,
				LAYER,
				BASS,
				ENCOUNT,
				LOST_PL,
				INTENSITY,
				SILENCE
			}

			// 一番近くのカビのステータスに応じて変化するパラメータ
			// 距離インテンシティ（念のため残してます）
			[WwiseProperty]
			public MoldedStateEnum wwiseStateListForMoldedDistance = MoldedStateEnum.FULL;
			// インテンシティ
			[WwiseProperty]
			public MoldedStateEnum wwiseStateListForMoldedEncount = MoldedStateEnum.FULL;
			// 「FULL」「LAYER(距離インテンシティ)」「LILCE」演出発動距離
			[DataMemberAttribute]
			public float wwiseMoldedDistanceFull = 0f;
			// 「LAYER(距離インテンシティ)」「LILCE」演出発動距離
			[DataMemberAttribute]
			public float wwiseMoldedDistanceLayer = 10f;
			// 「LILCE」演出発動距離
			[DataMemberAttribute]
			public float wwiseMoldedDistanceSilence = 3f;
			public MoldedCommonBoard moldedCommonBoard = new MoldedCommonBoard();

			public BugEnemyCommonBoard bugEnemyCommonBoard = new BugEnemyCommonBoard();

			protected void updateMoldedWwiseState()
			{
				lock (lockEnemyList)
				{
					GameObject candidate = null;
					float nearDistance = float.MaxValue;
					GameObject player = GameManager.getPlayer();
					if (player == null)
					{
						return;
					}
					// Only valid, updating, living enemies with a status and one of these three
					// enemy IDs count as molded.
					List<QueryEnemy> moldedList = _QueryEnemyList.FindAll(q =>
					  {
						  if (!(q.owner.Valid && q.owner.UpdateSelf))
						  {
							  return false;
						  }
						  if (q.status == null)
						  {
							  return false;
						  }
						  if (q.status.IsDead)
						  {
							  return false;
						  }

						  EnemyID? enemyID = ObjectManager.getEnemyID(q.owner);
						  if (!enemyID.HasValue)
						  {
							  return false;
						  }

						  if (enemyID.Value != EnemyID.Em4000 && enemyID.Value != EnemyID.Em4100 && enemyID.Value != EnemyID.Em4200)
						  {
							  return false;
						  }
						  return true;
					  });
					moldedCommonBoard.countOfFoundMolded = moldedList.Count;
					// With no molded enemy present, the encounter state drops straight to SILENCE
					// and the distance state is left unchanged.
					if (moldedList.Count == 0)
					{
						wwiseStateListForMoldedEncount = MoldedStateEnum.SILENCE;
						return;
					}

					// The first pass looks for the nearest molded enemy in battle mode. Because of
					// >=, the later entry in the list wins on equal distance.
					moldedList.ForEach(q =>
					{
						if (!q.status.isBattleMode())
						{
							return;
						}

						float distSq = MathEx.distanceSq(player.Transform.Position, q.owner.Transform.Position);
						if (nearDistance >= distSq)
						{
							candidate = q.owner;
							nearDistance = distSq;
						}
					});
					// No molded enemy is fighting, so the nearest one in any mode is chosen
					// instead, and its occlusion drives the LOST_PL and SILENCE switch.
					if (candidate == null)
					{
						bool isOccluded = false;
						nearDistance = float.MaxValue;
						moldedList.ForEach(q =>
						  {
							  float distSq = MathEx.distanceSq(player.Transform.Position, q.owner.Transform.Position);

							  if (nearDistance >= distSq)
							  {
								  isOccluded = q.status.isOccluded;
								  candidate = q.owner;
								  nearDistance = distSq;
							  }
						  });
						if (wwiseStateListForMoldedEncount == MoldedStateEnum.LOST_PL)
						{
							// LOST_PL becomes SILENCE only when the nearest enemy is at least the
							// silence distance away and occluded. With the default of 3, that
							// means a squared distance of 9 or more.
							if (nearDistance >= MathEx.sq(wwiseMoldedDistanceSilence))
							{
								if (isOccluded) // PlayerがカビをOcclus.
								{
									wwiseStateListForMoldedEncount = MoldedStateEnum.SILENCE;
								}
							}
						}
						else if (wwiseStateListForMoldedEncount == MoldedStateEnum.SILENCE)
						{
							// SILENCE returns to LOST_PL as soon as the nearest enemy comes within
							// the silence distance or stops being occluded.
							if (nearDistance < MathEx.sq(wwiseMoldedDistanceSilence) || !isOccluded)
							{
								wwiseStateListForMoldedEncount = MoldedStateEnum.LOST_PL;
							}
						}
						else
						{
							// From ENCOUNT or any other state, the first frame without a fighting
							// enemy moves to LOST_PL and sets the distance state to LAYER.
							wwiseStateListForMoldedEncount = MoldedStateEnum.LOST_PL;
							wwiseStateListForMoldedDistance = MoldedStateEnum.LAYER;
						}
					}
					else
					{
						wwiseStateListForMoldedEncount = MoldedStateEnum.ENCOUNT;
						// Squared distances are compared. With the defaults (layer 10, full 0), a
						// fighting enemy 12 units away gives 144 >= 100, so LAYER. One 8 units
						// away gives 64 < 100 and then 64 >= 0, so FULL.
						if (MathEx.sq(wwiseMoldedDistanceLayer) <= nearDistance)
						{
							wwiseStateListForMoldedDistance = MoldedStateEnum.LAYER;
						}
						else if (MathEx.sq(wwiseMoldedDistanceFull) <= nearDistance)
						{
							wwiseStateListForMoldedDistance = MoldedStateEnum.FULL;
						}
					}

				}
			}


			private List<PostedEventInfo> MyPostedEventInfoList = new List<PostedEventInfo>();
			private object LockObjPostedEventInfoList = new object();

			public void readPostedEventInfoList(List<PostedEventInfo> postedEventInfoList)
			{
				lock (LockObjPostedEventInfoList)
				{
					postedEventInfoList.Clear();
					// The events are copied into the caller's list under the lock, so the caller
					// gets a snapshot while new events keep arriving.
					postedEventInfoList.AddRange(MyPostedEventInfoList);
				}
			}

			protected override void doStart()
			{
				base.doStart();

				OwnerGUID = Guid.NewGuid();

				updateQueryEnemyList();

				// The matching removals are in doOnDestroy.
				WwiseManager.PostedEvent += postSE;
				WwiseManager.EndOfEvent += endofSE;

				LastKilledTimer = 0;
				IsCountedMultiKill = false;

				moldedCommonBoard.initialize();
			}

			protected override void doOnDestroy()
			{
				base.doOnDestroy();

				destroyAttackPermitOrder();
				if (WwiseManager.PostedEvent != null)
				{
					WwiseManager.PostedEvent -= postSE;
				}
				if (WwiseManager.EndOfEvent != null)
				{
					WwiseManager.EndOfEvent -= endofSE;
				}
			}

			protected override void doUpdate()
			{
				base.doUpdate();

				lock (lockEnemyList)
				{
					// Null and invalid owners are pruned before the update passes, so the passes
					// below never see a null owner.
					_QueryEnemyList.RemoveAll(q => q.owner == null || !q.owner.Valid);
				}

				updateMoldedWwiseState();
				updateAttackPermitOrder();
				updateGatherActionPoints();
				updateKilledEnemy();
				moldedCommonBoard.update();
			}

			protected override void doLateUpdate()
			{
				base.doLateUpdate();

				lateUpdateAttackPermitOrder();
			}

			[DataMemberAttribute]
			[Description("複数同時に死亡判定するタイミリミット")]
			public static readonly float LastKilledTime = 1f;

			private float LastKilledTimer = 0;
			private bool IsCountedMultiKill = false;

			private void postSE(PostedEventInfo postedEventInfo)
			{
				if (postedEventInfo == null)
				{
					return;
				}

				lock (LockObjPostedEventInfoList)
				{
					WwiseContainerApp.Level detectionLevel = WwiseContainerApp.getDetectionLevel(postedEventInfo);

					// Events at detection level Lv0 are dropped. Other events stay listed until
					// endofSE receives their request id.
					if (detectionLevel == WwiseContainerApp.Level.Lv0)
					{
						return;
					}
					MyPostedEventInfoList.Add(postedEventInfo);
				}
			}

			private void endofSE(uint requestId)
			{
				lock (LockObjPostedEventInfoList)
				{
					MyPostedEventInfoList.RemoveAll(info => requestId == info.RequestId);
				}
			}

			public void killedEnemy()
			{
				// A kill counts as two at once only when the timer from the previous kill is still
				// running, and only once per run. With LastKilledTime 1, kills at 0 s and 0.4 s
				// add one count. A third kill at 0.9 s adds nothing, because the flag stays set
				// until the timer, restarted by each kill, runs out.
				if (LastKilledTimer > 0 && SingletonBehavior<Achievement>.Instance != null && !IsCountedMultiKill)
				{
					SingletonBehavior<Achievement>.Instance.addCount(Achievement.VariablesTagID.CountOfTwoKilledAtOneShot);
					IsCountedMultiKill = true;
				}

				LastKilledTimer = LastKilledTime;
			}

			private void updateKilledEnemy()
			{
				// The timer counts down by the frame's elapsed seconds and stops at zero; reaching
				// zero also re-arms the multi-kill count.
				LastKilledTimer -= Application.ElapsedSecond;
				if (LastKilledTimer <= 0)
				{
					LastKilledTimer = 0;
					IsCountedMultiKill = false;
				}
			}

			public class BugEnemyCommonBoard
			{
				private Em5540Attackers Em5540Attackers = null;
				public Em5540Attackers em5540Attackers
				{
					get
					{
						Em5540Attackers ret;
						lock (LockObject)
						{
							// The object is looked up lazily and cached once found; while it is
							// missing, every read repeats the lookup.
							if (Em5540Attackers == null && SingletonBehavior<ObjectManager>.Instance != null)
							{
								GameObject go = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Etc, "Em5540Attackers"));
								if (go)
								{
									Em5540Attackers = go.getComponent<Em5540Attackers>();
								}
							}
							ret = Em5540Attackers;
						}
						return ret;
					}
				}

				private object LockObject = new object();
			}
		}
	}
}
