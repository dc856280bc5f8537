/*
 * Starts named interact events and reports when they end. On awake it gathers GameEventSetting
 * components from this object's subtree, or from the parent's subtree if none are found.
 * startInteract builds one EventActionTask for each action that has a setup target, wraps them in
 * a GameEventTask, and returns a Handle that callers can subscribe to. update drives that task
 * until process returns false. Each subtask's start sets the motion FSM state, and each subtask's
 * end is forwarded to EndHandler subscribers. MotionManager is turned on when an interact starts
 * and turned off by the End-tag Exit handler that doStart registers through processEnd.
 */
using System;
using System.Collections.Generic;

using via;
using via.fsm;
using via.motion;
using Action = System.Action;

namespace app
{
	[via.attribute.UpdateOrder(20)]
	public class InteractEventAction : DoomsBehavior
	{
		/// <summary>対象となるモーションCtrl</summary>
		Motion Motion = null;
		/// <summary>対象となるモーションFSM</summary>
		MotionFsm MotionFsm = null;
		/// <summary>再生されるモーションに対するパラメータ</summary>
		string InteractMotionFsmState = "InteractStart";
		/// <summary>
		/// Found in doAwake; may be null, and every use checks for that except inside the
		/// processEnd lambdas.
		/// </summary>
		MotionManager MotionManager = null;

		/// <summary>イベント設定を集めておく一時収集用リスト</summary>
		List<GameEventSetting> EventSettings = new List<GameEventSetting>();
		/// <summary>インタラクト中のイベントタスク</summary>
		GameEventTask EventTask = null;
		/// <summary>開始したイベント設定</summary>
		GameEventSetting EventSetting = null;

		/// <summary>再生中か</summary>
		public bool isInteract
		{
			// Becomes false once update sees EventTask.process return false and clears the field.
			get { return EventTask != null; }
		}

		/// <summary>終了通知ハンドラ</summary>
		public event Action<GameObject,bool> EndHandler
		{
			add { endHandlers += value; }
			remove { endHandlers -= value; }
		}
		/// <summary>
		/// Starts as an empty lambda, so onEndHandler can invoke it without a null check even after
		/// every subscriber has been removed.
		/// </summary>
		Action<GameObject, bool> endHandlers = new Action<GameObject, bool>((param0, param1) => {});

		/// <summary>インタラクト開始</summary>
		public Handle startInteract()
		{
			// With nothing gathered this returns null; otherwise it starts the first gathered
			// setting, passing that setting's eventName as the name.
			if(EventSettings.Count <= 0) { return null; }
			return startInteract(EventSettings[0].eventName);
		}

		/// <summary>インタラクト開始</summary>
		public Handle startInteract(string interactName)
		{
			// Uses this object's own Transform as the root.
			return startInteract(interactName, GameObject.Transform);
		}

		/// <summary>インタラクト開始</summary>
		public Handle startInteract(string interactName, Transform root)
		{
			/// 名前からイベントを探す
			GameEventSetting setting = findEventSetting(interactName);
			// Null when no gathered setting's GameObject name matches interactName.
			if(setting == null)
			{
				debug.warningLine(this.GetType() + ":指定のインタラクトイベントが見つかりませんでした。");
				return null;
			}

			/// アクションからタスクを生成
			List<EventActionTask> tasks = new List<EventActionTask>();
			foreach(var eventAction in setting.eventActions)
			{
				GameObject setupTarget = eventAction.setupTargetObj;
				// Actions without a setup target produce no task, so the task list can end up
				// empty.
				if(setupTarget == null) { continue; }

				EnemySpawnInfo spawnInfo = setupTarget.getComponent<EnemySpawnInfo>();
				if(spawnInfo != null)
				{
					// If the target carries EnemySpawnInfo, the object returned by requestSpawn
					// becomes the task target in place of the info object.
					setupTarget = SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(spawnInfo);
				}

				var param = eventAction.newParam();
				param.owner = this;
				param.root = root;
				param.isThinkOff = true;

                InteractEventSetting _settingIE = setting as InteractEventSetting;
                // For an InteractEventSetting with UseMotionParam set, its MotionParam is copied
                // into param before setupEventAction reads param.
                if (_settingIE != null && _settingIE.UseMotionParam == true) {
                    _settingIE.MotionParam.copyTo(param.motionParam);
                }

				eventAction.setupEventAction(param);

				EventActionTask.PriorityType priorityType = EventActionTask.PriorityType.InteractEventHigh;
				// Actions that allow damage are given the lower interact priority.
				if(eventAction.IsEnableDamage) { priorityType = EventActionTask.PriorityType.InteractEventLow; }

				var task = EventActionTask.create(
					interactName,
					priorityType,
					this,
					setupTarget,
					typeof(GameEventActionController),
					param);
				// Each subtask reports to onStartHandler and onEndHandler, so a setting with three
				// actions gives three start and three end calls.
				task.StartHandler += onStartHandler;
				task.EndHandler += onEndHandler;

				tasks.Add(task);
			}

			/// 全体タスク作成
			EventTask = new GameEventTask();
			EventTask.setupTask(tasks.ToArray());

			/// 全体タスク開始
			if(EventTask.activate())
			{
				// The lambda reads EventSetting when it is invoked, not when it is subscribed.
				EventTask.StartMotionHandler += () =>
				{
					if(EventSetting.timelineKickers)
					{
						EventSetting.timelineKickers.kickAll();
					}
				};

				EventSetting = setting;

				// 終了を受信するのに必要なので、モーションマネージャをオンにする
				if (this.MotionManager != null) {
					// 登録済みの可能性があるので、二重に加えないように気をつける
					this.MotionManager.Enabled = true;
				}

				// The Handle subscribes to the same task, so its start and end events follow this
				// interact.
				return Handle.create(EventTask);
			}
			else
			{
				debug.warningLine(this.GetType() + ":インタラクトイベントの再生に失敗。すでにイベント中の可能性があります。");
				return null;
			}
		}

		protected override void doAwake()
		{
			// The settings are gathered before the components are looked up, and both are done
			// once here.
			base.doAwake();

			/// イベント全部収集
			gatherEventSettings(EventSettings);

			/// 各種コンポーネント
			Motion = GameObject.getComponent<via.motion.Motion>();
			MotionFsm = GameObject.getComponent<via.motion.MotionFsm>();
			this.MotionManager = GameObject.getComponent<MotionManager>();
		}

		protected override void doStart()
		{
			base.doStart();

			// 終了ハンドルを見つける
			if (this.MotionManager != null) {
				// Registers the End tag delegates without activating them; startInteract enables
				// the manager later.
				this.MotionManager.addOwnerDelegatesWithoutActivate(this.processEnd);
			}
		}

		public override void update()
		{
			/// イベントタスクの実行
			if(EventTask != null)
			{
				// When process returns false the field is cleared, which makes isInteract false
				// and lets the next interact start.
				if(!EventTask.process())
				{
					EventTask = null;
				}
			}
		}

		void onStartHandler(GameObject target, MotionManager.TaskChangeArg arg)
		{
			// Without a MotionFsm, starting a subtask changes no state.
			if (MotionFsm != null) {
				/// ステートの設定
				string targetState = InteractMotionFsmState;
                // A non-empty InteractMotionFsmState on the setting overrides the default
                // "InteractStart".
                InteractEventSetting settingIE = EventSetting as InteractEventSetting;
                if (settingIE != null &&
					!string.IsNullOrEmpty(settingIE.InteractMotionFsmState)) {
					targetState = settingIE.InteractMotionFsmState;
				}

				SetStateInfo setStateInfo = new SetStateInfo();
				setStateInfo.Name = targetState;
				setStateInfo.CoreID = 0;
				setStateInfo.Immediate = false;
				setStateInfo.ForceExecute = true;
				setStateInfo.PassSelect = true;

				// The frames and interpolation come from the subtask's jump parameters unless the
				// setting has UseMotionParam set.
				MotionManager.MotionParam motionParam = arg.JumpMotionParam;
				if (settingIE != null &&
					settingIE.UseMotionParam) {
					motionParam = settingIE.MotionParam;
				}

				MotionFsm.setCurrentState(
					setStateInfo,
					motionParam.StartFrame,
					motionParam.InterpFrame,
					motionParam.InterpMode,
					motionParam.InterpCurve);
			}
		}

		void onEndHandler(GameObject target, bool result)
		{
			// Once this behavior is no longer Valid, end notifications are dropped.
			if(!Valid) { return; }

			endHandlers(target, result);
		}

		/// <summary>シーン内からイベント設定を収集する</summary>
		void gatherEventSettings(List<GameEventSetting> gatherList)
		{
			if(!Valid) { return; }

			Util.getComponentsInChildren(GameObject, gatherList);

			/// 子が見つからないなら親から検索
			/// インタラクトの発信者が子になっているモデルを想定した処理
			if(gatherList.Count <= 0)
			{
				GameObject parent = Util.getParentObject(GameObject);

				if(parent != null)
				{
					Util.getComponentsInChildren(parent, gatherList);
				}
			}
		}

		/// <summary>イベント設定から名前が一致する物を抽出する</summary>
		GameEventSetting findEventSetting(string eventName)
		{
			// Matches on the name of the setting's GameObject, not on its eventName field.
			var settings = EventSettings.FindAll((GameEventSetting comp) => { return comp.GameObject.Name == eventName; });

			if(settings != null && settings.Count > 0)
			{
				/// 名前が重なっているなら、プレイヤーのイベントを優先する
				if(settings.Count > 1)
				{
					// When names are duplicated: a setting whose Player-group action has a player
					// ID equal to the current player's is returned at once. Failing that, the
					// first setting with a Player-group action lacking a valid object name is
					// returned. Failing that, settings[0] is returned.
					GameObject playerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();

					if(playerObj != null)
					{
						GameEventSetting playerEventSetting = null;

						foreach(var setting in settings)
						{
							foreach(var action in setting.eventActions)
							{
								/// プレイヤーを対象に行われるイベントか
								if(action.TargetID.group == Group.Player)
								{
									var playerID = action.TargetID.getPlayerID();

									/// ちゃんとプレイヤーのIDも確認しておく
									if(playerID != null && playerID == ObjectManager.getPlayerID(playerObj))
									{
										return setting;
									}

									/// 他の条件で名前が一致しない場合で候補を残しておく
									if(playerEventSetting == null && !action.TargetID.isValidObjectName)
									{
										playerEventSetting = setting;
									}
								}
							}
						}

						///// 上まで処理していたら、プレイヤーには当たらなかったことになり、ここに飛ぶ
						///// 入力されたインタラクト先にプレイヤーを指定していなかったため、
						///// プレイヤーかどうか調べられない。とりあえず保管しておいた、
						///// インタラクト先の名前を指定していない設定を返してあげる
						if(playerEventSetting != null) { return playerEventSetting; }
					}
				}

				/// とりあえず見つかった最初のIDを返す
				return settings[0];
			}

			return null;
		}

		private class MotionHash
		{
			public static readonly uint End = MotionDelegate.makeHash("End");
		}

		public void processEnd(
			MotionDelegate.AddTagHandlerParam param
			)
		{
			// The Enter, Run and Exit handlers below are attached to the "End" motion tag.
			param.Hashes.Add( MotionHash.End );

			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
			};

			param.Run = ( MotionDelegate.HandlerArg arg ) =>
			{
				// For each non-looping layer, isMotionEnd is called; its result is not used.
				if (!this.MotionManager.isLoop(arg.LayerIndex))
				{
					this.MotionManager.isMotionEnd(arg.LayerIndex);
				}
			};

			param.Exit = ( MotionDelegate.HandlerArg arg ) =>
			{
				// Leaving the End tag turns the manager off again until the next startInteract.
				this.MotionManager.Enabled = false;
			};
		}

		public class Handle
		{
			public event Action OnStartHandler
			{
				add { startHandlers += value; }
				remove { startHandlers -= value; }
			}
			Action startHandlers = null;

			public event Action OnEndHandler
			{
				add { endHandlers += value; }
				remove { endHandlers -= value; }
			}
			Action endHandlers = null;

			/// <summary>
			/// Subscribes to the task once; handlers added to the Handle later still fire because
			/// the lambdas read its fields when they run.
			/// </summary>
			public static Handle create(GameEventTask eventTask)
			{
				var newHandle = new Handle();

				eventTask.StartMotionHandler += () =>
				{
					if(newHandle.startHandlers != null)
					{
						newHandle.startHandlers();
					}
				};

				eventTask.EndAllHandler += () =>
				{
					if(newHandle.endHandlers != null)
					{
						newHandle.endHandlers();
					}
				};

				return newHandle;
			}

			/// <summary>
			/// Drops the caller's subscriptions; the lambdas stay attached to the task but then
			/// find null and do nothing.
			/// </summary>
			public void clear()
			{
				startHandlers = null;
				endHandlers = null;
			}
		}

		enum ProcessType
		{
			Stop,
			Setup,
			Interp,
			Play,
		}

	}
}
