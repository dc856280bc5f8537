/*
 * Rations attack rights among the enemies that share one permit group. Enemies call request each
 * frame with their target. update drops dead or inactive requesters and records one TargetUnit per
 * distinct target. Once the AttackPermitInterval countdown has run out, update grants a right to
 * the nearest requester of each target, up to the group's Count cap. lateUpdate drops permits
 * whose holders no longer report an attack right and clears every request, so requests must be
 * sent again before the next update. complete and cancel take an owner out, and complete can start
 * the countdown that delays the next grant.
 */
namespace app.AI
{
	//-----------------------------------------------------------
	/// <summary>
	/// AttackPermitタグ単位の管理者
	/// </summary>
	public class AttackPermitGroupUnit
	{
		/// <summary>
		/// 攻撃権取得待ちユニット
		/// </summary>
		public class AttackPermitRequestUnit
		{
			public via.GameObject owner { get; private set; }
			public via.GameObject target { get; private set; }
			public EnemyStatus status { get; private set; }
			public EnemyOrder order { get; private set; }
			public EnemyThinkBase think { get; private set; }
			/// <summary>
			/// Squared distance, used only as the sort key; it is set at construction and again
			/// only when updateTarget sees a new target.
			/// </summary>
			public float distance { get; private set; }

			//-----------------------------------------------------------
			public AttackPermitRequestUnit(via.GameObject enemy, via.GameObject enemyTarget)
			{
				owner = enemy;
				target = enemyTarget;
				status = Util.getCharacterStatus<IEnemyStatus>(enemy) as EnemyStatus;
				order = enemy.getComponent<EnemyOrder>();
				think = enemy.getComponent<EnemyThinkBase>();
				// The distance comes from the enemy's think component, not from the enemyTarget
				// argument.
				distance = think.getTargetDistanceSq();
			}

			//-----------------------------------------------------------
			public bool updateTarget(via.GameObject newTarget)
			{
				// Returns false when the target is unchanged, so request skips re-sorting the
				// list.
				if (target == newTarget)
				{
					return false;
				}
				target = newTarget;
				distance = think.getTargetDistanceSq();
				return true;
			}

			//-----------------------------------------------------------
			public void acquire()
			{
				// The right is granted through EnemyOrder; lateUpdate later reads
				// status.hasAttackRight to see whether it is still held.
				order.acquireAttackRight();
			}
		}

		/// <summary>
		/// AttackPermitをリクエストしたユニット
		/// </summary>
		public class TargetUnit
		{
			public via.GameObject owner { get; private set; }
			public via.GameObject target { get; private set; }
			/// <summary>
			/// Set by update or lateUpdate; marked units are removed together at the end of
			/// lateUpdate.
			/// </summary>
			public bool isMarkedRemove { get; set; }

			//-----------------------------------------------------------
			public TargetUnit(via.GameObject offence, via.GameObject defence)
			{
				owner = offence;
				target = defence;
				isMarkedRemove = false;
			}
		}

		/// <summary>
		/// 攻撃権を獲得したユニット
		/// </summary>
		public class AttackPermitUnit
		{
			public via.GameObject owner { get; private set; }
			public EnemyStatus status { get; private set; }
			/// <summary>
			/// Marked during update when the holder dies or stops drawing or updating; removed in
			/// lateUpdate, so such a unit still counts against the cap for the rest of that frame.
			/// </summary>
			public bool isMarkedRemove;

			//-----------------------------------------------------------
			public AttackPermitUnit(via.GameObject enemy, EnemyStatus emstatus)
			{
				owner = enemy;
				status = emstatus;
				isMarkedRemove = false;
			}
		}

		/// <summary>
		/// Permitタグ単位のパラメータ
		/// </summary>
		private AttackPermitGroup attackPermitGroup { get; set; }

		/// <summary>
		/// パラメータアセットのホルダー
		/// </summary>
		private AttackPermitHolder attackPermitHolder { get; set; }


		/// <summary>
		/// Countdown in seconds; while it is positive, no rights are granted. complete sets it, and
		/// cancel, clear and a request count of one or less zero it. update keeps subtracting from
		/// it, so it can go negative, and complete treats any value at or below zero as no
		/// countdown running.
		/// </summary>
		public float AttackPermitInterval;
		/// <summary>
		/// Kept sorted by ascending distance so that the nearest requester comes first; at most one
		/// entry per owner.
		/// </summary>
		public System.Collections.Generic.List<AttackPermitRequestUnit> AttackPermitRequestList = new System.Collections.Generic.List<AttackPermitRequestUnit>();
		/// <summary>
		/// Holds one entry per distinct target. Its owner is the requester that first brought that
		/// target in.
		/// </summary>
		public System.Collections.Generic.List<TargetUnit> AttackTargetList = new System.Collections.Generic.List<TargetUnit>();
		/// <summary>
		/// The number of entries here is held to the group's Count by update.
		/// </summary>
		public System.Collections.Generic.List<AttackPermitUnit> AttackPermitList = new System.Collections.Generic.List<AttackPermitUnit>();


		//-----------------------------------------------------------
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="holder">UserDataホルダー</param>
		/// <param name="group">AttackPermitタグ名</param>
		public AttackPermitGroupUnit(AttackPermitHolder holder, AttackPermitGroup group)
		{
			attackPermitHolder = holder;
			attackPermitGroup = group;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権のリクエスト
		/// </summary>
		/// <param name="owner">攻撃権を要求したGameObject</param>
		/// <param name="target"> ownerの攻撃対象GameObject</param>
		public void request(via.GameObject owner, via.GameObject target)
		{
			// An owner already in the list only has its target updated; a duplicate entry is never
			// added.
			AttackPermitRequestUnit requester = AttackPermitRequestList.Find((unit) =>
			{
				return unit.owner == owner;
			});

			if (requester != null)
			{
				// The list is re-sorted only when the target changed, because only then is the
				// distance recomputed.
				if (requester.updateTarget(target))
				{
					// 攻撃対象が替わったので順番をまた割り当て直す
					AttackPermitRequestList.Sort((a, b) => a.distance.CompareTo(b.distance));
				}
			}
			else
			{
				// リストに登録
				AttackPermitRequestList.Add(new AttackPermitRequestUnit(owner, target));

				// 近い順に並び変え
				AttackPermitRequestList.Sort((a, b) => a.distance.CompareTo(b.distance));
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権の返却
		/// </summary>
		/// <param name="owner">返却したGameObject</param>
		/// <param name="reason">返却理由</param>
		public void complete(via.GameObject owner, AttackPermitReturnReason reason)
		{
			// もし持っているのなら
			bool isExist = AttackPermitRequestList.FindIndex((unit) => { return unit.owner == owner; }) != -1 ||
						   AttackPermitList.FindIndex((unit) => { return unit.owner == owner; }) != -1;

			// もろもろ削除
			AttackPermitRequestList.RemoveAll((unit) => { return unit.owner == owner; });
			// An owner is removed from all three lists, including the target list, unlike cancel.
			AttackPermitList.RemoveAll((unit) => { return unit.owner == owner; });
			AttackTargetList.RemoveAll((unit) => { return unit.owner == owner; });

			// 攻撃権再割り当てだけど、
			AttackPermitUserData.Unit unit = this.attackPermitHolder.current.find(this.attackPermitGroup);

			//  penalty設定が存在しないときだけ、攻撃く権再割り当てのinterval判定をする
			if (AttackPermitInterval <= 0f)
			{
				// Only an owner that held a request or a permit starts the countdown, and only
				// when no countdown is already running.
				if (isExist)
				{
					// A reason-specific interval overrides the group default. Example: if the
					// reason is listed with Interval 2.0, new grants wait until 2 seconds of
					// elapsed time have been subtracted in update.
					AttackPermitUserData.Unit.IntervalUnit iu = unit.IntervalUnits.Find((u) => u.Reason == reason);
					if (iu != null)
					{
						AttackPermitInterval = iu.Interval;
					}
					else
					{
						AttackPermitInterval = unit.Interval;
					}
				}
			}
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権の取得キャンセル
		/// </summary>
		/// <param name="owner">返却したGameObject</param>
		public void cancel(via.GameObject owner)
		{
			// Unlike complete, this leaves AttackTargetList alone; the owner's target units stay
			// until update or lateUpdate marks them.
			this.AttackPermitRequestList.RemoveAll((unit) => { return unit.owner == owner; });
			this.AttackPermitList.RemoveAll((unit) => { return unit.owner == owner; });
			// reasonが無いので任意の値を設定する
			this.AttackPermitInterval = 0f;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// リストの破棄
		/// </summary>
		public void clear()
		{
			AttackPermitRequestList.Clear();
			AttackTargetList.Clear();
			AttackPermitList.Clear();
			AttackPermitInterval = 0f;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 該当するターゲットがすでにAttackTargetListに登録されているか
		/// </summary>
		/// <param name="target">指定のターゲット</param>
		/// <returns></returns>
		public bool hasRequest(via.GameObject target)
		{
			// Matches by target, not owner, so it is true if any enemy already has a target unit
			// for this target.
			return AttackTargetList.FindIndex((unit) =>
			{
				return unit.target == target;
			}) != -1;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 参考ターゲットの取得(外から見えないので)
		/// </summary>
		/// <returns></returns>
		public via.GameObject getTarget()
		{
			// Returns the target of the oldest remaining target unit, or null when there is none.
			if (AttackTargetList.Count == 0) return null;
			return AttackTargetList[0].target;
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権管理者のUpdate
		/// </summary>
		public void update()
		{

			// 生存確認
			AttackPermitRequestList.RemoveAll((unit) =>
			{
				// A requester is dropped when it is dead, hidden from drawing, or not updating.
				return unit.status.IsDead || !unit.owner.DrawSelf || !unit.owner.UpdateSelf;
			});

			// Permit holders are only marked here; the actual removal waits for lateUpdate.
			AttackPermitList.ForEach((unit) =>
			{
				if (unit.status.IsDead || !unit.owner.DrawSelf || !unit.owner.UpdateSelf)
				{
					unit.isMarkedRemove = true;
				}
			});

			// target listの更新
			AttackPermitRequestList.ForEach((unit) =>
			{
				// targetが一致するユニットがあるのなら、
				var foundUnit = AttackTargetList.Find((targetUnit) =>
				{
					// Requests are visited nearest first, so the nearest requester of a new target
					// becomes its owner. A unit that already exists for that target from an
					// earlier frame keeps its owner.
					return targetUnit.target == unit.target;
				});

				if (foundUnit == null)
				{
					AttackTargetList.Add(new TargetUnit(unit.owner, unit.target));
				}
			});

			// 攻撃可能な人がいないので復活
			if (AttackPermitRequestList.Count <= 1)
			{
				// With one request or none, there is no one to pace, so the countdown is dropped
				// and a lone requester can be granted at once.
				AttackPermitInterval = 0;
			}

			// The elapsed time is subtracted on every call, even when the countdown is already at
			// or below zero.
			if ((AttackPermitInterval -= via.Application.ElapsedSecond) > 0) return;

			// The cap comes from the asset that is active for the current game rank and the
			// group's settings.
			int maxCount = this.attackPermitHolder.current.find(this.attackPermitGroup).Count;

			AttackTargetList.ForEach((targetUnit) =>
			{
				// FindAll keeps the sorted order, so element 0 is the nearest requester of this
				// target.
				var listForTarget = AttackPermitRequestList.FindAll((unit) =>
				{
					return unit.target == targetUnit.target;
				});
				AttackPermitRequestUnit nextTargetUnit = null;
				if (listForTarget.Count > 0)
				{
					nextTargetUnit = listForTarget[0];
				}

				if (nextTargetUnit != null)
				{
					// The permit goes to the nearest requester, but the duplicate check is keyed
					// on the target unit's owner. Example: with Count 1 and two targets, only the
					// first target unit in list order gets a grant this frame.
					if (AttackPermitList.Find((unit) => unit.owner == targetUnit.owner) == null
					   && AttackPermitList.Count < maxCount)
					{
						nextTargetUnit.acquire();
						AttackPermitList.Add(new AttackPermitUnit(nextTargetUnit.owner, nextTargetUnit.status));
					}
				}
				else
				{
					// もしリクエストしてここまで残っていたらゴミ
					targetUnit.isMarkedRemove = true;
				}
			});
		}

		//-----------------------------------------------------------
		/// <summary>
		/// 攻撃権管理者のLateUpdate
		/// </summary>
		public void lateUpdate()
		{
			// Every permit whose holder has lost its attack right is marked, together with every
			// target unit that the same enemy owns.
			AttackPermitList.ForEach((permitUnit) =>
			{
				if (!permitUnit.status.hasAttackRight)
				{
					// 攻撃権を持っていないので消す
					permitUnit.isMarkedRemove = true;
					// ターゲットも消す
					AttackTargetList.ForEach((targetUnit) =>
					{
						// The |= keeps marks that update has already set.
						targetUnit.isMarkedRemove |= (targetUnit.owner == permitUnit.owner);
					});
				}
			});
			// 攻撃権を持っていないか消えているので再構築
			AttackPermitList.RemoveAll((unit) => { return unit.isMarkedRemove; });
			// The TargetUnits marked in update, because no request remained for their target, are
			// also removed here.
			AttackTargetList.RemoveAll((unit) => { return unit.isMarkedRemove; });
			// All requests are discarded each frame, so only enemies that call request again take
			// part in the next update.
			AttackPermitRequestList.Clear();
		}
	}
}
