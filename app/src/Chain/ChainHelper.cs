/*
 * Drives a via.motion.Chain component found on the same game object each frame: it eases the
 * chain's blend rate toward a target over time, runs timed or looping wind requests per chain
 * group, and keeps collision on only at full blend. A blend change lives in one
 * ChangeBlendRateProcess under its own lock and moves through the Update, Complete and Destroyable
 * states across frames, firing a one-shot completion handler. Wind requests are
 * WindActivationProcess objects in a shared list. When several target the same group, priority and
 * remaining time decide which wind is written to it, and an ending process hands the group to the
 * best one left. Impulse helpers push group nodes directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.motion;

namespace app.Chain
{
	[via.attribute.UpdateOrder(0)]
	public class ChainHelper : DoomsUpdater
	{
		private via.motion.Chain MyChain;
		/// <summary>
		/// Guards MyActiveTimeProcessList and is exposed through LockWindActivationProcess so
		/// callers can lock the same object; Monitor locks are reentrant, so endChainWind can lock
		/// again while doUpdateProcess_ChainWind already holds it.
		/// </summary>
		private readonly object MyLockWindActivationProcess = new object();
		/// <summary>
		/// Only processes with IsActive set are added, including ones whose wind was blocked and
		/// which wait here to inherit their group when another process ends.
		/// </summary>
		internal List<WindActivationProcess> MyActiveTimeProcessList = new List<WindActivationProcess>();

		private readonly object MyLockChangeBlendRateProcess = new object();
		/// <summary>
		/// Stays non-null until the update loop sees Destroyable, so a change still occupies this
		/// slot during its Complete frame.
		/// </summary>
		private ChangeBlendRateProcess MyChangeBlendRateProcess;
	
		#region Delegate
		public delegate void DelegateOnCompleteChangeBlendRate();
		#endregion

		#region wind
		/// <summary>
		/// One wind request on one chain group: constructed (and possibly applied), update() each
		/// frame until IsEnd, then end() through ChainHelper.endChainWind.
		/// </summary>
		public class WindActivationProcess
		{
			private ChainHelper MyChainHelper;
			private via.motion.Chain MyChain;
			private uint MyGroupID;
			private via.Quaternion MyRotation;
			private int MyWindID = -1;
			private WindParameter.Priority MyPriorityLevel = WindParameter.Priority.Normal;
			private float MyWindActiveSec;
			private float MyWindActiveSecCount;
			private bool MyIsActive;
			private bool MyIsEnd;
			private bool MyIsLoop;

			public bool IsActive
			{
				get { return MyIsActive; }
				private set { MyIsActive = value; }
			}
			public bool IsEnd
			{
				get { return MyIsEnd; }
				private set { MyIsEnd = value; }
			}
			public bool IsLoop
			{
				get { return MyIsLoop; }
				private set { MyIsLoop = value; }
			}
			public uint GroupID
			{
				get { return MyGroupID; }
				private set { MyGroupID = value; }
			}
			public via.Quaternion Rotation
			{
				get { return MyRotation; }
				private set { MyRotation = value; }
			}
			public int WindID
			{
				get { return MyWindID; }
				private set { MyWindID = value; }
			}
			public WindParameter.Priority PriorityLevel
			{
				get { return MyPriorityLevel; }
				private set { MyPriorityLevel = value; }
			}
			public float WindActiveSecRemain
			{
				get { return this.WindActiveSec - this.WindActiveSecCount; }
			}
			public float WindActiveSecCount
			{
				get { return MyWindActiveSecCount; }
				private set { MyWindActiveSecCount = value; }
			}
			public float WindActiveSec
			{
				get { return MyWindActiveSec; }
				private set { MyWindActiveSec = value; }
			}

			internal WindActivationProcess(
				ChainHelper chainHelper,
				via.motion.Chain chain,
				uint groupID,
				int windID,
				via.Quaternion rotation,
				float windActiveSec,
				WindParameter.Priority priorityLevel
				)
			{
				MyChainHelper = chainHelper;
				MyChain = chain;
				GroupID = groupID;
				Rotation = rotation;
				WindID = windID;
				WindActiveSec = windActiveSec;
				PriorityLevel = priorityLevel;

				// A null group leaves IsActive false, which requestChainWind treats as a rejected
				// request.
				if (this.MyChain.Group[(int)this.GroupID] == null)
				{
					return;
				}

				// A duration of zero or less never times out, because update() returns before
				// counting for loops.
				if (0 >= WindActiveSec)
				{
					IsLoop = true;
				}

				IsActive = true;
				// The new process is not in the list yet, so this collects only earlier requests
				// on the same group.
				var anotherList = this.getSameGroupIDProcess();
				// With competitors present, a looping request is not applied here and reaches the
				// group only if end() later picks it as heir; a timed request is applied unless a
				// competitor below blocks it.
				if (0 != anotherList.Count)
				{
					// ループ指定時は単純に後から適応できるプライオリティを持つ設定のため、常に終了できる
					if (IsLoop) return;

					foreach (var another in anotherList)
					{
						// WindID を適応していなくても、プライオリティによっては終了させてはならない。終了条件の1つ目
						if (another.PriorityLevel > this.PriorityLevel)
						{
							return; 
						}
						// 優先度が同じ場合は、相手側が有効なWindIDを指定していない。かつ、自分よりも長い残り時間を持たなければならない。終了条件の2つ目
						if (another.PriorityLevel == this.PriorityLevel)
						{
							// Example at equal priority: a timed competitor with 5 s left blocks a
							// new 3 s request (5 > 3) but not an 8 s one, and a looping competitor
							// never blocks here.
							if (!another.IsLoop &&								// 相手側が ループ指定で行われていない
								another.WindActiveSecRemain > this.WindActiveSec &&	// 相手の残り時間は、自分のWindActiveSecより長い
								true)
							{
								return;
							}
						}
					}
				}
					
				// Reached when no competitor blocked this request, so the newest unblocked request
				// overwrites whatever wind the group was showing.
				apply(WindID, Rotation);
			}

			internal void update()
			{
				if (IsLoop) return;
				if (IsEnd) return;

				// Example: duration 2 s, count 1.9 and a 0.2 s frame give 2.1, which is clamped to
				// 2 and ends the process.
				WindActiveSecCount += Application.ElapsedSecond;
				if (WindActiveSec <= WindActiveSecCount)
				{
					WindActiveSecCount = WindActiveSec;
					IsEnd = true;
				}

			}
			internal void end()
			{
				if (!IsEnd) return;
				// Only the process whose WindID the group currently shows hands the group on;
				// otherwise the group is left as it is.
				if (this.MyChain.Group[(int)this.GroupID].WindID != WindID) return;

				WindActivationProcess inheritProcess = this.getInheritProcessCandidate();

				// 継承すべきプロセスが無い。アクティブなプロセスを無効化
				if (null == inheritProcess)
				{
					// Writes -1, the same value MyWindID defaults to, when no heir remains.
					this.MyChain.Group[(int)this.GroupID].WindID = -1;
				}
				// 次のアクティブプロセスを継承させる
				else
				{
					// apply uses this process's MyChain and GroupID, which match the heir's
					// because only same-group processes from this helper are candidates.
					apply(inheritProcess.WindID, inheritProcess.Rotation);
				}

				MyChainHelper = null;
				MyChain = null;
			}

			/// <summary>
			/// Marks the process ended without touching the group; the group changes only when
			/// end() runs afterwards.
			/// </summary>
			internal void terminate()
			{
				if (IsEnd) return;
				WindActiveSecCount = WindActiveSec;
				IsEnd = true;
			}
			internal void forceTerminate()
			{
				terminate();
				end();
			}

			private List<WindActivationProcess> getSameGroupIDProcess()
			{
				List<WindActivationProcess> anotherList = new List<WindActivationProcess>();
				this.MyChainHelper.MyActiveTimeProcessList.ForEach((p) =>
				{
					if (p.GroupID == this.GroupID)
					{
						anotherList.Add(p);
					}
				});
				return anotherList;
			}
			/// <summary>
			/// Keeps the best same-group process that has not ended. Higher priority wins outright.
			/// When either side loops, equal priority decides: a looping process replaces a timed
			/// candidate, a timed one replaces a looping candidate, and of two loops the smaller
			/// WindActiveSecCount is kept. Between two timed entries of equal priority, the longer
			/// remaining time wins. Returns null when nothing qualifies.
			/// </summary>
			private WindActivationProcess getInheritProcessCandidate()
			{
				WindActivationProcess candidate = null;
				var anotherList = this.getSameGroupIDProcess();
				if (0 != anotherList.Count)
				{
					// 同じグループのプロセスのみ。アクティブ状況に影響がある
					foreach (var another in anotherList)
					{
						// 無効状態のプロセスは継承対象外
						if (another.IsEnd) continue;

						if (null == candidate)
						{
							candidate = another;
							continue;
						}
						// 優先度が高い物が次の候補
						if (another.PriorityLevel > candidate.PriorityLevel)
						{
							candidate = another;
							continue;
						}

						// 無限ループ持ち優先
						if (another.IsLoop)
						{
							// 両方とも無限ループ、なら活動時間の短い方を優先保持する旨
							if (candidate.IsLoop)
							{
								if (another.WindActiveSecCount < candidate.WindActiveSecCount)
								{
									candidate = another;
								}
							}
							// もう一方の候補が優先度が同じ
							else if (another.PriorityLevel == candidate.PriorityLevel)
							{
								candidate = another;
							}
							continue;
						}
						// もう一方の候補がループを持っていれば、中立状態を対象とする
						else if (candidate.IsLoop)
						{
							if (another.PriorityLevel == candidate.PriorityLevel)
							{
								candidate = another;
							}
							continue;
						}

						// ループ情報無いエントリ
						// 部分優先度を確認
						if (another.PriorityLevel == candidate.PriorityLevel)
						{
							// 残り活動時間が長い方を継承する
							if (another.WindActiveSecRemain > candidate.WindActiveSecRemain)
							{
								candidate = another;
							}
						}
					}
				}
				return candidate;
			}
			private void apply(int windID, via.Quaternion rotation)
			{
				this.MyChain.Group[(int)this.GroupID].WindID = windID;
				this.MyChain.Group[(int)this.GroupID].WindRotation = rotation;
			}
		}
		#endregion

		#region ChangeBlendRate
		/// <summary>
		/// A linear blend-rate ramp whose state ChainHelper advances: Update while ramping,
		/// Complete once the target is reached, and Destroyable after completion is reported or
		/// when the input is rejected.
		/// </summary>
		private class ChangeBlendRateProcess
		{
			public enum ChangeStateType
			{
				None,
				Awake,
				Update,
				Complete,
				Destroyable,
			}

			private ChangeStateType MyChangeState = ChangeStateType.None;
			private float MyTime = 0;
			private float MyChangeTime = -1.0f;
			private float MyBlendRate;
			private float MyTargetBlendRate = 1.0f;
			private float MyStartBlendRate;
			private float MyDimBlendRate;

			public ChangeStateType ChangeState
			{
				get { return MyChangeState;  }
				private set { MyChangeState = value; }
			}
			public float Time
			{
				get { return MyTime; }
				private set { MyTime = value; }
			}
			public float ChangeTime
			{
				get { return MyChangeTime; }
				private set { MyChangeTime = value; }
			}
			public float BlendRate
			{
				get { return MyBlendRate; }
				private set { MyBlendRate = value; }
			}
			public float TargetBlandRate
			{
				get { return MyTargetBlendRate; }
				private set { MyTargetBlendRate = value; }
			}
			public float StartBlandRate
			{
				get { return MyStartBlendRate; }
				private set { MyStartBlendRate = value; }
			}

			public ChangeBlendRateProcess(float targetBlendRate, float startBlendRate, float changeTime = -1.0f)
			{
				this.setChangeState(ChangeStateType.Awake);

				// 変更するブレンドの数値が範囲外である場合は無視する
				if (	0.0f > targetBlendRate || targetBlendRate > 1.0f ||
						0.0f > startBlendRate || startBlendRate > 1.0f)
				{
					via.debug.errorLine("[" + this.ToString() + "]wrong parameter input !!");
					// Destroyable here tells changeBlendRate to discard this candidate.
					this.setChangeState(ChangeStateType.Destroyable);
					return;
				}
				this.TargetBlandRate = targetBlendRate;
				this.StartBlandRate = startBlendRate;

				// 変更に掛かる時間が0以下の場合は即時変更する必要がある。
				if (changeTime <= 0.0f)
				{
					// A zero or negative time goes straight to Complete, so the target is written
					// and the handler fired on the next update pass with no ramp.
					this.setChangeState(ChangeStateType.Complete);
					this.BlendRate = this.TargetBlandRate;
					return;
				}

				// なにもかも正常な状態なら、変更時間を指定
				this.ChangeTime = changeTime;
				this.BlendRate = this.StartBlandRate;
				this.Time = 0.0f;
				// Stored once so update() only scales it; for example, start 0.2 and target 1.0
				// give 0.8.
				MyDimBlendRate = this.TargetBlandRate - this.StartBlandRate;
				this.setChangeState(ChangeStateType.Update);
			}

			public void update()
			{
				if (this.ChangeState != ChangeStateType.Update)
				{
					via.debug.errorLine("[" + this.ToString() + "]sendComplete():ChangeState is not Update !!");
					return;
				}

				// Example: start 0.2, target 1.0 and ChangeTime 2 s give 0.2 + 0.25 * 0.8 = 0.4
				// after 0.5 s; once Time reaches 2, the rate snaps to 1.0 and the state becomes
				// Complete.
				this.Time += Application.ElapsedSecond;

				// 指定時間内に終わった場合は変更完了
				if (this.Time >= this.ChangeTime)
				{
					// Clamping makes the last frame land exactly on the target instead of past it.
					this.Time = this.ChangeTime;
					this.BlendRate = this.TargetBlandRate;
					this.setChangeState(ChangeStateType.Complete);
					return;
				}

				// 経過した時間内の進捗はどのくらいか
				this.BlendRate = this.StartBlandRate + (this.Time / this.ChangeTime) * this.MyDimBlendRate;
			}

			public void sendComplete()
			{
				if(this.ChangeState != ChangeStateType.Complete)
				{
					via.debug.errorLine("[" + this.ToString() + "]sendComplete():ChangeState is not Complete !!");
					return;
				}

				this.setChangeState(ChangeStateType.Destroyable);
			}

			private void setChangeState(ChangeStateType state)
			{
				this.ChangeState = state;
			}
		}
		#endregion

		// event
		private DelegateOnCompleteChangeBlendRate MyOnCompleteChangeBlendRate;
		/// <summary>
		/// Lock-free add and remove: each one repeats Combine or Remove followed by CompareExchange
		/// until no other thread changed the delegate between the read and the swap.
		/// </summary>
		public event DelegateOnCompleteChangeBlendRate EventOnCompleteChangeBlendRate
		{
			add
			{
				DelegateOnCompleteChangeBlendRate tmp;
				var sysTmp = this.MyOnCompleteChangeBlendRate;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Combine(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<DelegateOnCompleteChangeBlendRate>(ref this.MyOnCompleteChangeBlendRate, (DelegateOnCompleteChangeBlendRate)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
			remove
			{
				DelegateOnCompleteChangeBlendRate tmp;
				var sysTmp = this.MyOnCompleteChangeBlendRate;
				do
				{
					tmp = sysTmp;
					var sysValue = System.Delegate.Remove(tmp, value);
					sysTmp = System.Threading.Interlocked.CompareExchange<DelegateOnCompleteChangeBlendRate>(ref this.MyOnCompleteChangeBlendRate, (DelegateOnCompleteChangeBlendRate)sysValue, tmp);
				} while ((object)sysTmp != (object)tmp);
			}
		}

		// property
		public object LockWindActivationProcess { get { return this.MyLockWindActivationProcess; } }

		protected override void doAwake()
		{
			base.doAwake();
			this.MyChain = this.GameObject.getComponent<via.motion.Chain>();
		}
		protected override void doUpdate()
		{
			base.doUpdate();
			// The blend rate updates first, so the collision check at the end sees this frame's
			// rate.
			this.doUpdateProcess_ChangeBlendRate();
			this.doUpdateProcess_ChainWind();
			this.doUpdateProcess_CheckColliderEnabled();
		}
		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			lock(this.LockWindActivationProcess)
			{
				this.MyActiveTimeProcessList.ForEach(p =>
				{
					p = null;
				});
				this.MyActiveTimeProcessList.Clear();
			}
			this.MyChain.ContactEvent = null;
			lock(this.MyLockChangeBlendRateProcess)
			{
				this.MyOnCompleteChangeBlendRate = null;
			}
		}
		public void addContactEvent(void__via_collision_Contact__via_physics_Collidable___ handler)
		{
			this.MyChain.ContactEvent += handler;
		}
		public void clearContactEvent()
		{
			this.MyChain.ContactEvent = null;
		}

		public void setEnabled(bool enabled)
		{
			this.MyChain.Enabled = enabled;
		}
		public bool getEnabled()
		{
			return this.MyChain.Enabled;
		}
		public void setEnabledCollision(bool enabled)
		{
			this.MyChain.EnabledCollision = enabled;
		}
		public bool getEnabledCollision()
		{
			return this.MyChain.EnabledCollision;
		}

		private void doUpdateProcess_CheckColliderEnabled()
		{
			// Collision is on only at exactly 1.0, so any mid-ramp value such as 0.999 turns it
			// off. This runs every frame, so a direct setEnabledCollision call is overwritten on
			// the next update.
			this.setEnabledCollision(this.MyChain.BlendRate == 1.0f);
		}

		#region startProcess
		/// <summary>
		/// Starts from the chain's current rate. Returns false when a process exists and isOverride
		/// is false, or when either rate is outside 0 to 1, and then the current process and
		/// handler stay. On success, a running change is replaced without its handler firing, and
		/// the field is overwritten, which drops subscribers added through the event.
		/// </summary>
		public bool changeBlendRate(float targetBlendRate, float changeTime = -1, DelegateOnCompleteChangeBlendRate handler = null, bool isOverride = true)
		{
			lock (this.MyLockChangeBlendRateProcess)
			{
				// 上書きしない場合は、過去の処理を引き継ぐ
				if(null != this.MyChangeBlendRateProcess && isOverride == false)
				{
					return false;
				}
				var processCandidate = new ChangeBlendRateProcess(targetBlendRate, this.MyChain.BlendRate, changeTime);
				// 不正なパラメータなら、処理不要
				if (processCandidate.ChangeState == ChangeBlendRateProcess.ChangeStateType.Destroyable)
				{
					return false;
				}

				this.MyChangeBlendRateProcess = processCandidate;
				this.MyOnCompleteChangeBlendRate = handler;
				return true;
			}
		}
		/// <summary>
		/// With a change running, this either fails (isIgnoreChangeProcess false) or drops that
		/// change, so the next frame does not overwrite the value written here.
		/// </summary>
		public bool setBlendRateDirectly(float blendRate, bool isIgnoreChangeProcess = true)
		{
			lock (this.MyLockChangeBlendRateProcess)
			{
				// イベントチェンジ処理上書きで設定
				if (null != this.MyChangeBlendRateProcess)
				{
					if(!isIgnoreChangeProcess)
					{
						return false;
					}
					this.MyChangeBlendRateProcess = null;
				}
				this.MyChain.BlendRate = blendRate;
				return true;
			}
	
		}
		#endregion

		private void doUpdateProcess_ChangeBlendRate()
		{
			lock (this.MyLockChangeBlendRateProcess)
			{
				if (null == this.MyChangeBlendRateProcess)
				{
					return;
				}
				switch (this.MyChangeBlendRateProcess.ChangeState)
				{
					// The chain's rate is written in the Update and Complete states.
					case ChangeBlendRateProcess.ChangeStateType.Update:
						this.MyChangeBlendRateProcess.update();
						this.MyChain.BlendRate = this.MyChangeBlendRateProcess.BlendRate;
						break;

					case ChangeBlendRateProcess.ChangeStateType.Complete:
						// The handler runs under a reentrant lock and may call changeBlendRate,
						// which replaces the field, so sendComplete goes to the saved reference
						// and a new process is not marked Destroyable.
						var completedProcess = this.MyChangeBlendRateProcess;
						this.MyChain.BlendRate = completedProcess.BlendRate;
						this.onCompleteChangeBlendRate();
						completedProcess.sendComplete();
						break;

					case ChangeBlendRateProcess.ChangeStateType.Destroyable:
						// Cleared one frame after Complete.
						this.MyChangeBlendRateProcess = null;
						break;

					default:
						via.debug.errorLine("[" + this.ToString() + "]doUpdateProcess_ChangeBlendRate() : wrong case input in Switch ( MyChangeBlendRateProcess.ChangeState) !! : " + this.MyChangeBlendRateProcess.ChangeState.ToString());
						break;
				}
			}
		}
		private void onCompleteChangeBlendRate()
		{
			// The handler is cleared before its single call so it cannot fire twice.
			if(null != this.MyOnCompleteChangeBlendRate)
			{
				var completeHandler = this.MyOnCompleteChangeBlendRate;
				this.MyOnCompleteChangeBlendRate = null;
				completeHandler();
			}
		}

		public bool changeFreezeRateDirectly(float freezeRate)
		{
			this.MyChain.FreezeRate = freezeRate;
			return true;
		}

		#region startProcess
		/// <summary>
		/// Only a groupID below the group count is accepted, and the loop just finds that index.
		/// Returns null when the group is out of range or its entry is null. Otherwise the process
		/// is listed and returned even if a competitor kept its wind from being applied.
		/// </summary>
		public WindActivationProcess requestChainWind(uint groupID, int windID, float time, via.Quaternion rotation, WindParameter.Priority priority = WindParameter.Priority.Normal)
		{
			// このチェインが指定グループIDを持っているか
			for (var i = 0U; i < this.MyChain.Group.Count; ++i)
			{
				if(i != groupID)
				{
					continue;
				}
				// process
				lock(this.LockWindActivationProcess)
				{
					var candidate = new WindActivationProcess(this, this.MyChain, groupID, windID, rotation, time, priority);
					if (candidate.IsActive)
					{
						this.MyActiveTimeProcessList.Add(candidate);
						return candidate;
					}
				}
				break;
			}
			return null;
		}
		public WindActivationProcess requestChainWind(WindParameter chainWindParameter, via.Quaternion rotation, WindParameter.Priority priority = WindParameter.Priority.Normal)
		{
			return this.requestChainWind(chainWindParameter.GroupID, chainWindParameter.WindID, chainWindParameter.Time, rotation, priority);
		}
		
		public void terminateAllChainWind()
		{
			lock (this.LockWindActivationProcess)
			{
				if (0 == this.MyActiveTimeProcessList.Count) return;
				// Iterates a copy because endChainWind removes entries. Each process is ended in
				// turn and may hand its group to one not yet terminated, so a group can pass
				// through several winds within this call before it is cleared.
				this.MyActiveTimeProcessList.ToList().ForEach((WindActivationProcess process) =>
				{
					process.terminate();
					if(process.IsEnd)
					{
						this.endChainWind(process);
					}
				});
			}
		}
		#endregion

		private void doUpdateProcess_ChainWind()
		{
			lock(this.LockWindActivationProcess)
			{
				if (0 == this.MyActiveTimeProcessList.Count) return;
				// A copy for the same reason: processes that time out are removed inside the loop.
				this.MyActiveTimeProcessList.ToList().ForEach((WindActivationProcess process) =>
				{
					process.update();
					if(process.IsEnd)
					{
						this.endChainWind(process);
					}
				});
			}
		}
	
		private void endChainWind(WindActivationProcess process)
		{
			lock (this.LockWindActivationProcess)
			{
				// Removed before end() so that getInheritProcessCandidate cannot choose the ending
				// process as its own heir.
				this.MyActiveTimeProcessList.Remove(process);
				process.end();
				process = null;
			}
		}
		public bool setChainImpulseForce(uint chainGroupID, via.vec3 hitPosition, via.vec3 direction, float forceScale, float attenuationRatio,float forceScaleRatio = 1.0f)
		{
			var groupList = this.MyChain.Group[(int)chainGroupID];
			if(null == groupList)
			{
				return false;
			}

			// 方向ベクトルで正規化された単位ベクトルで指定。とぬいチェインの可動方向に依存する要素はすべて無視する。
			direction = MathEx.normalizeFast(direction);

			// The direction is normalized first, so only forceScale times forceScaleRatio sets the
			// magnitude.
			var impulsieForce = direction * forceScale * forceScaleRatio;
			if(via.vector.isNan(impulsieForce))
			{
				via.debug.errorLine("[ChainHelper]Input Force is NaN !!");
				return false;
			}
			// 対象のノードに擬似的な風の力を与える。
			for (var nodeIndex = 0U; nodeIndex < groupList.NodeCount; ++nodeIndex)
			{
				// Below 1, each node gets the force times attenuationRatio raised to
				// MathEx.distanceSq of the hit point and the node; for example, a ratio of 0.5 and
				// a value of 4 give 0.0625 of the force. At 1 or more, every node gets the full
				// force.
				if(1.0f > attenuationRatio)
				{
					var nodePosition = groupList.getNodePosition(nodeIndex);
					var length = MathEx.distanceSq(hitPosition, nodePosition);
					via.vec3 fixedPushForce = impulsieForce * via.math.powf(attenuationRatio, length); // nodeが遠いほど力が弱まる
					groupList.impulsePushNode(nodeIndex, fixedPushForce);
				}
				else
				{
					groupList.impulsePushNode(nodeIndex, impulsieForce);
				}
			}
			return true;
		}
		public bool setChainImpulseForce(ImpulseForceParameter parameter, via.vec3 hitPosition, via.vec3 direction, float forceScaleRatio = 1.0f)
		{
			return this.setChainImpulseForce(parameter.GroupID, hitPosition, direction, parameter.ForceScale, parameter.AttenuationRatio, forceScaleRatio);
		}
	}
}
