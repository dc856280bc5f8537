/*
 * Starts and stops effects from FSM actions by driving EnvironmentEffectManager and
 * ObjectEffectManager components. The abstract base resolves the target through an ObjectSet once.
 * It then gathers managers from the target, from the target and its children, or from its children
 * only, and caches both arrays for the subclasses. StartEffect requests effects from each manager
 * and keeps the returned containers; unless told not to wait, it ends only when every container
 * reports finished. StopEffect asks each manager to finish effects once and ends immediately.
 * ContainerID and ElementID default to -1 and must be zero or more for the calls that use them.
 */
using System;

namespace app.fsm
{
	/// <summary>
	/// FSMからのエフェクトのStart/Stopをコールするアクション
	/// </summary>
	public abstract class EffectControlAction : via.fsm.Action
	{
		protected enum TargetModeEnum
		{
			/// <summary>指定したオブジェクトのみ</summary>
			TargetOnly,
			/// <summary>指定したオブジェクトとその子供</summary>
			TargetAndChildren,
			/// <summary>指定したオブジェクトの子供</summary>
			ChildrenOnly
		}

		[via.attribute.DataMember]
		protected TargetModeEnum TargetMode = TargetModeEnum.TargetOnly;

		/// <summary>
		/// When set, every element is targeted instead of the single ElementID; for object managers
		/// the scope is still the chosen container.
		/// </summary>
		[via.attribute.DataMember]
		protected bool IsAllElements = false;

		[via.attribute.DataMember]
		protected ObjectSet TargetObject = new ObjectSet();

		/// <summary>
		/// -1 means unset; every object-manager call requires it to be zero or more.
		/// </summary>
		[via.attribute.DataMember]
		protected int ContainerID = -1;

		[via.attribute.DataMember]
		protected int ElementID = -1;

		/// <summary>
		/// Non-null once resolved; updateTargetObject treats it as the done marker, so managers are
		/// gathered at most once per instance.
		/// </summary>
		protected via.GameObject TargetGameObject;
		/// <summary>
		/// Both arrays stay null until a target resolves; the subclasses skip null arrays, and
		/// empty arrays simply loop zero times.
		/// </summary>
		protected EnvironmentEffectManager[] EnvEffManagers = null;
		protected ObjectEffectManager[] ObjEffManagers = null;

		protected EffectControlAction() : base() { }

		/// <summary>
		/// ターゲットオブジェクトの更新
		/// </summary>
		protected void updateTargetObject()
		{
			if (this.TargetGameObject != null)
			{
				// 検索済みなので更新しない
				return;
			}

			// まだObjectSet.objが確定してない可能性があるため、毎回呼ぶ
			if (this.TargetObject.update() == false)
			{
				// まだロード中の可能性があるので、このフレームでのupdateは漏れてもOK
				return;
			}

			// The target is cached before the manager search, so a target with no managers is not
			// searched again either.
			this.TargetGameObject = this.TargetObject.obj;

			switch (this.TargetMode)
			{
				case TargetModeEnum.TargetOnly:
					{
						app.EnvironmentEffectManager envEffMgr = this.TargetGameObject.getComponent<app.EnvironmentEffectManager>();
						app.ObjectEffectManager objEffMgr = this.TargetGameObject.getComponent<app.ObjectEffectManager>();
						if (envEffMgr != null)
						{
							// TargetOnly wraps each found component in a one-element array, or
							// uses an empty one, so the result has the same shape as the
							// child-search modes.
							this.EnvEffManagers = new app.EnvironmentEffectManager[] { envEffMgr };
						}
						else
						{
							this.EnvEffManagers = new app.EnvironmentEffectManager[0];
						}

						if (objEffMgr != null)
						{
							this.ObjEffManagers = new app.ObjectEffectManager[] { objEffMgr };
						}
						else
						{
							this.ObjEffManagers = new app.ObjectEffectManager[0];
						}

						if (this.EnvEffManagers.Length == 0 && this.ObjEffManagers.Length == 0)
						{
							via.debug.errorLine(this.GetType().Name + " で指定された " + this.TargetGameObject.Name + " に、エフェクト管理ビヘイビアが登録されていません");
							// After logging, the empty arrays stay in place, so later start and
							// stop calls do nothing for this target.
							return;
						}
					}
					break;

				case TargetModeEnum.TargetAndChildren:
					{
						this.EnvEffManagers = app.Util.getComponentsInGameObjectOrChildren<EnvironmentEffectManager>(this.TargetGameObject);
						this.ObjEffManagers = app.Util.getComponentsInGameObjectOrChildren<ObjectEffectManager>(this.TargetGameObject);
						if (this.EnvEffManagers.Length == 0 && this.ObjEffManagers.Length == 0)
						{
							via.debug.errorLine(this.GetType().Name + " で指定された " + this.TargetGameObject.Name + " またはその子供に、エフェクト管理ビヘイビアが登録されていません");
							return;
						}
					}
					break;

				case TargetModeEnum.ChildrenOnly:
					{
						this.EnvEffManagers = app.Util.getComponentsInChildren<EnvironmentEffectManager>(this.TargetGameObject);
						this.ObjEffManagers = app.Util.getComponentsInChildren<ObjectEffectManager>(this.TargetGameObject);
						if (this.EnvEffManagers.Length == 0 && this.ObjEffManagers.Length == 0)
						{
							via.debug.errorLine(this.GetType().Name + " で指定された " + this.TargetGameObject.Name + " の子供に、エフェクト管理ビヘイビアが登録されていません");
							return;
						}
					}
					break;

				// An unknown mode leaves both arrays null while the target stays cached.
				default:
					via.debug.errorLine(("未対応のTargetModeが指定されました: " + this.TargetMode));
					break;
			}
		}
	}

	/// <summary>
	/// FSMからのエフェクトのスタートをコールするアクション
	/// </summary>
	[via.attribute.DisplayName("Effect.StartEffect")]
	public class StartEffect : EffectControlAction
	{
		/// <summary>
		/// Defaults to true, which ends the action as soon as the requests are made; when false,
		/// the action waits until every created effect finishes.
		/// </summary>
		[via.attribute.DataMember]
		private bool NoWaitActionEnd = true;

		private bool IsStarted = false; // スタート済み
		/// <summary>
		/// Containers returned by the managers; update polls them, and they are cleared when the
		/// action ends.
		/// </summary>
		private System.Collections.Generic.List<CreatedEffectContainer> CreatedEffects = new System.Collections.Generic.List<CreatedEffectContainer>();

		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);
			// Resetting here makes a new run of the state request its effects afresh instead of
			// polling the previous run's containers.
			this.IsStarted = false;
			this.CreatedEffects.Clear();
			this.startEffect(arg);
		}

		public override void update(via.fsm.ActionArg arg)
		{
			base.update(arg);
			if (this.IsStarted == false)
			{
				// エフェクトスタートのコールを試す
				this.startEffect(arg);
			}
			// If the target is still unresolved after the retry, nothing is polled this frame.
			if (this.IsStarted == false)
			{
				// まだスタートしてない
				return;
			}
			if (arg.DoneAction)
			{
				return;
			}

			// An empty list counts as all finished, so if every request failed, the waiting mode
			// ends on the first polled frame.
			bool isAllFinished = true;
			foreach (CreatedEffectContainer createdEffect in this.CreatedEffects)
			{
				if (createdEffect.isFinished == false)
				{
					isAllFinished = false;
					break;
				}
			}
			if (isAllFinished == true)
			{
				this.notifyActionEnd(arg);
			}
		}

		/// <summary>
		/// FSMからのエフェクトスタート
		/// </summary>
		private void startEffect(via.fsm.ActionArg arg)
		{
			this.updateTargetObject();
			if (this.TargetGameObject == null)
			{
				//　対象が見つからない場合
				// 見つかっていないだけで、実際は存在してエフェクトの準備中である可能性がある(updateTargetObject())
				return;
			}

			if (this.EnvEffManagers != null)
			{
				foreach (EnvironmentEffectManager envEffMgr in this.EnvEffManagers)
				{
					// EnvironmentEffectManagerから、生成したエフェクトを呼び出す
					// 見つかったもので全部実行する。
					if (this.IsAllElements == true)
					{
						System.Collections.Generic.IEnumerable<app.CreatedEffectContainer> createdEffects = envEffMgr.requestAllEffectsFromFsm();
						if (createdEffects == null)
						{
							via.debug.errorLine("StartEffect: Environmentのエフェクトのコールに失敗" +
								" TargetObject: " + this.TargetGameObject.Name +
								" コール対象: " + envEffMgr.GameObject.Name +
								" ElementID: All");
						}
						else
						{
							this.CreatedEffects.AddRange(createdEffects);
						}
					}
					else
					{
						app.CreatedEffectContainer createdEffect = null;
						// ElementID -1 skips the request and ends up in the error log below.
						if (this.ElementID >= 0)
						{
							createdEffect = envEffMgr.requestEffectFromFsm((uint)this.ElementID);
						}
						if (createdEffect == null)
						{
							via.debug.errorLine("StartEffect: Environmentのエフェクトのコールに失敗" +
								" TargetObject: " + this.TargetGameObject.Name +
								" コール対象: " + envEffMgr.GameObject.Name +
								" ElementID: " + this.ElementID);
						}
						else
						{
							this.CreatedEffects.Add(createdEffect);
						}
					}
				}
			}

			if (this.ObjEffManagers != null)
			{
				foreach (ObjectEffectManager objEffMgr in this.ObjEffManagers)
				{
					// ObjectEffectManagerから、生成したエフェクトを呼び出す
					// 見つかったもので全部実行する。
					if (this.IsAllElements == true)
					{
						System.Collections.Generic.IEnumerable<app.CreatedEffectContainer> createdEffects = null;
						// For object managers, "all elements" is scoped to one container, so
						// ContainerID must still be zero or more.
						if (this.ContainerID >= 0)
						{
							createdEffects = objEffMgr.requestEffectFromFsm((uint)this.ContainerID);
						}
						if (createdEffects == null)
						{
							via.debug.errorLine("StartEffect: Objectのエフェクトのコールに失敗" +
								" TargetObject: " + this.TargetGameObject.Name +
								" コール対象: " + objEffMgr.GameObject.Name +
								" ContainerID: " + this.ContainerID +
								" ElementID: All");
						}
						else
						{
							this.CreatedEffects.AddRange(createdEffects);
						}
					}
					else
					{
						CreatedEffectContainer createdEffect = null;
						// Both IDs are checked before the uint casts, so a -1 never turns into a
						// large unsigned value.
						if (this.ContainerID >= 0 && this.ElementID >= 0)
						{
							createdEffect = objEffMgr.requestEffectFromFsm((uint)this.ContainerID, (uint)this.ElementID);
						}
						if (createdEffect == null)
						{
							via.debug.errorLine("StartEffect: Objectのエフェクトのコールに失敗" +
								" TargetObject: " + this.TargetGameObject.Name +
								" コール対象: " + objEffMgr.GameObject.Name +
								" ContainerID: " + this.ContainerID +
								" ElementID: " + this.ElementID);
						}
						else
						{
							this.CreatedEffects.Add(createdEffect);
						}
					}
				}
			}
			// The action is marked started even if every request failed, so startEffect is not
			// retried; failures appear only in the log.
			this.IsStarted = true;

			// One Shot Effect向け、すぐに終了する
			if (this.NoWaitActionEnd == true)
			{
				this.notifyActionEnd(arg);
			}
		}

		/// <summary>
		/// Clearing after the notification drops the references to the created effects once the
		/// action has ended.
		/// </summary>
		private void notifyActionEnd(via.fsm.ActionArg arg)
		{
			arg.notifyActionEnd();
			this.CreatedEffects.Clear();
		}
	}

	/// <summary>
	/// FSMからのエフェクトのストップをコールするアクション
	/// </summary>
	[via.attribute.DisplayName("Effect.StopEffect")]
	public class StopEffect : EffectControlAction
	{
		/// <summary>
		/// The stop is tried once, and the action ends whether or not the target was found, so a
		/// target still loading on this frame is not stopped.
		/// </summary>
		public override void start(via.fsm.ActionArg arg)
		{
			base.start(arg);
			this.stopEffect(arg);
			arg.notifyActionEnd();
		}
		/// <summary>
		/// FSMからのエフェクトストップ
		/// </summary>
		private void stopEffect(via.fsm.ActionArg arg)
		{
			this.updateTargetObject();
			if (this.TargetGameObject == null)
			{
				//　対象が見つからない場合
				//　初動でこの処理を呼び出した→実際はエフェクトが生成されていないのにFinishを呼ぶことは無いと思われるのでエラー
				via.debug.warningLine("StopEffect: 対象のGameObjectが見つかりません (" + arg.OwnerGameObject.Name + "に刺さってるFSMからのコール)");
				return;
			}

			if (this.EnvEffManagers != null)
			{
				// EnvironmentEffectManagerから、生成したエフェクトを呼び出す
				foreach (app.EnvironmentEffectManager envEffMgr in this.EnvEffManagers)
				{
					// Environment managers need IsAllElements or an ElementID of zero or more, the
					// same rule StartEffect uses.
					if (this.IsAllElements == true)
					{
						envEffMgr.finishAllEffectsFromFsm();
					}
					else if (this.ElementID >= 0)
					{
						envEffMgr.finishEffectFromFsm((uint)this.ElementID);
					}
					else
					{
						via.debug.errorLine("StopEffect: Environmentのエフェクトの終了に失敗" +
							" ElementID: " + this.ElementID);
					}
				}
			}
			if (this.ObjEffManagers != null)
			{
				// ObjectEffectManagerから、生成したエフェクトを呼び出す
				foreach (app.ObjectEffectManager objEffMgr in this.ObjEffManagers)
				{
					// Object managers need ContainerID even when stopping all elements, and need
					// both IDs otherwise.
					if (this.IsAllElements == true)
					{
						if (this.ContainerID >= 0)
						{
							objEffMgr.finishEffectFromFsm((uint)this.ContainerID);
						}
						else
						{
							via.debug.errorLine("StopEffect: Objectのエフェクトの終了に失敗" +
								" ContainerID: " + this.ContainerID +
								" ElementID: All");
						}
					}
					else if (this.ContainerID >= 0 && this.ElementID >= 0)
					{
						objEffMgr.finishEffectFromFsm((uint)this.ContainerID, (uint)this.ElementID);
					}
					else
					{
						via.debug.errorLine("StopEffect: Objectのエフェクトの終了に失敗" +
							" ContainerID: " + this.ContainerID +
							" ElementID: " + this.ElementID);
					}
				}
			}
		}
	}
}
