/*
 * Drives one bag prop through a small action state machine. update dispatches on the current
 * action to advance a plain motion, a motion-FSM cutting sequence or a spawn sequence. lateUpdate
 * applies a pending break, refits the capsule collider between two joints and emits random effects
 * during cutting motions. The requestMotion, requestAction and requestBreakBag methods only set
 * state and start a motion; the per-frame handlers finish the work and return the action to None.
 * MyIsAllowActionOverride decides whether a new request may replace a running action. Spawning
 * goes through EnemySpawnInfo events, whose handlers break the bag and play the appear motion.
 */
using System.Collections.Generic;
using app;
using app.Chain;
using app.Em8000.Effect;
using app.Em8000.Motion;
using app.Em8000.Wind;
using app.Em4000;
using app.SequenceTrackObject;

namespace app.Em3000
{
	/// <summary>
	/// どっかからリクエストを出して死んだ状態へ。
	/// もしくはこちらからリクエストを出して生き返る。
	/// </summary>
	[via.attribute.UpdateOrder(0)]
	public class Em8000Corpsebag : DoomsBehavior
	{
		#region MotionDelegateParameter
		static class MotionDelegateParameter
		{
			/// <summary>
			/// Tag hashes that registerProcess subscribes to; DictTagState maps each of them to a
			/// MotionFsmState.
			/// </summary>
			public static class Tag
			{
				public readonly static uint Idle = MotionDelegate.makeHash("Idle");
				public readonly static uint CuttingStart = MotionDelegate.makeHash("CuttingStart");
				public readonly static uint CuttingLoop = MotionDelegate.makeHash("CuttingLoop");
				public readonly static uint CuttingEnd = MotionDelegate.makeHash("CuttingEnd");
			}

			/// <summary>
			/// Boolean FSM variable hashes that requestMotion sets to begin (bStart) or finish
			/// (bEnd) the FSM cutting sequence.
			/// </summary>
			public static class Hash
			{
				public readonly static uint bStart = MotionDelegate.makeHash("bStart");
				public readonly static uint bEnd = MotionDelegate.makeHash("bEnd");
			}

			public static class State
			{
				public readonly static string CuttingStart = "CuttingStart";
			}
		}
		#endregion

		#region Definition
		/// <summary>
		/// Public request kinds for requestAction: Generate maps to Action.GenerateSigns and
		/// QuickGenerate to Action.QuickGenerate.
		/// </summary>
		public enum ActionArg
		{
			Generate,
			QuickGenerate,
		}

		/// <summary>
		/// Current activity that update dispatches on. INVALID and SUM have no handler there, so
		/// they reach its default branch, which logs and resets to None.
		/// </summary>
		enum Action
		{
			INVALID = -1,
			None = 0,
			Motion,
			MotionFSM,
			GenerateSigns,
			GenerateAppear,
			QuickGenerate,
			SUM,
		};

		/// <summary>
		/// Motion last accepted by requestMotion. lateUpdate reads it for random effects, and
		/// process_Update_Motion reads it to keep cutting motions running after they end.
		/// </summary>
		enum Motion
		{
			INVALID = -1,
			None = 0,
			Loop,
			Sign,
			Appear,
			CuttingStart,
			CuttingLoop,
			CuttingEnd,
			CuttingFSMStart,
			CuttingFSMEnd,
			SUM,
		}

		/// <summary>
		/// FSM states resolved from tag hashes. INVALID stands for any hash missing from
		/// DictTagState and sends the Enter, Run and Exit handlers to their error branch.
		/// </summary>
		enum MotionFsmState
		{
			Idle,
			CuttingStart,
			CuttingLoop,
			CuttingEnd,
			INVALID,
		}

		/// <summary>
		/// Public motion selector. The public requestMotion accepts only the three Cutting values,
		/// while changeMotion also maps Loop, Sign and Appear to a wind strength.
		/// </summary>
		public enum MotionArg
		{
			Loop,
			Sign,
			Appear,
			CuttingStart,
			CuttingLoop,
			CuttingEnd,
			CuttingFSMStart,
			CuttingFSMEnd,
		}

		/// <summary>
		/// Chain wind strength requested along with a motion change; None requests no wind.
		/// </summary>
		enum WindType
		{
			None,
			Weak,
			Strong,
		}
		#endregion

		private ObjectEffectManager MyObjectEffectManager = null;

		private via.physics.RequestSetCollider MyRequestSetCollider	= null;

		private ChainHelper MyChainHelper = null;

		private MotionManager MyMotionManager = null;

		private via.motion.MotionFsm MyMotionFSM = null;

		private via.motion.Motion MyMotion = null;

		private via.render.Mesh MyMesh = null;

		private SequenceController MySequenceController = null;

		private via.physics.Colliders MyColliders = null;

		private SpawnInfoSync MySpawnInfoSync = null;

		private Em8000CorpsebagManager MyManager = null;

		/// <summary>
		/// When true, a running action may be replaced by a new request. requestMotion sets it per
		/// motion kind, and the spawn handlers force it on for a single call.
		/// </summary>
		private bool MyIsAllowActionOverride = false;

		/// <summary>
		/// Set once a spawn request has reached the enemy generator. It stops the generate handlers
		/// from requesting again until a spawn handler clears it.
		/// </summary>
		private bool MyIsRequestGenerate = false;

		/// <summary>
		/// Pending break, consumed by process_LateUpdate_Break on the next late update.
		/// </summary>
		private bool MyIsBreakBag = false;

		/// <summary>
		/// Latched once the break is applied. After that, requestBreakBag and the break step do
		/// nothing, and setFreeze no longer re-enables collision.
		/// </summary>
		private bool MyIsBreakedBag = false;

		private bool MyIsChainEnable = false;

		/// <summary>
		/// When true, changeMotion still changes the motion but starts no chain wind. It is cleared
		/// whenever a motion action returns to None.
		/// </summary>
		private bool MyIsNoMotionWind = false;

		/// <summary>
		/// Set by process_Exit when the CuttingEnd FSM state exits. process_Update_MotionFSM
		/// consumes it to finish the MotionFSM action.
		/// </summary>
		private bool MyIsMotionFsmEnd = false;

		private Action MyActionType = Action.None;

		private Motion MyMotionType = Motion.None;

		private EnemySpawnInfo MySpawnInfo = null;

		/// <summary>
		/// Low-priority wind started by startIdleWind. It is terminated under the chain helper's
		/// wind lock.
		/// </summary>
		private ChainHelper.WindActivationProcess MyIdleWindProcess = null;

		/// <summary>
		/// Wind started by the latest changeMotion call that asked for Weak or Strong wind.
		/// doOnDestroy terminates it.
		/// </summary>
		private ChainHelper.WindActivationProcess MyWindProcess = null;

		/// <summary>
		/// Joints found by name in doStart. The field is set only when at least one joint was
		/// found, and the collider refit and marker code use it only when it holds exactly two.
		/// </summary>
		private List<via.Joint> MyFixMarkerCollidersJointList = null;

		/// <summary>
		/// Read-only inspector view of the current action.
		/// </summary>
		[via.attribute.ReadOnly(true)]
		[via.attribute.IgnoreDataMember]
		Action DebugActionType { get { return MyActionType; } }

		private Action ActionType
		{
			get
			{
				return MyActionType;
			}
			set
			{
				MyActionType = value;
			}
		}

		private Motion MotionType
		{
			get
			{
				return MyMotionType;
			}
			set
			{
				MyMotionType = value;
			}
		}

		public bool IsGroupable { get { return MyIsGroupable; } }

		public bool IsGetableScissors { get { return MyIsGetableScissors; } set { MyIsGetableScissors = value; } }

		public bool IsGeneratableMolded { get { return MyIsGeneratableMolded; } set { MyIsGeneratableMolded = value; } }

		/// <summary>
		/// Cleared when the CuttingStart FSM state is entered and set again when CuttingEnd exits.
		/// </summary>
		public bool IsMotionAble { get { return MyIsMotionAble; } set { MyIsMotionAble = value; } }

		/// <summary>
		/// Midpoint of the two fixed joints, refreshed each late update while the capsule refit
		/// runs. Otherwise it keeps the last value computed.
		/// </summary>
		public via.vec3 MarkerPos { get { return MyMarkerPos; } }

		public bool IsBreak { get { return MyIsBreakedBag; } }

		/// <summary>
		/// Caches the sibling components that the other methods call, and starts with the intact
		/// mesh part shown.
		/// </summary>
		protected override void doAwake()
		{
			base.doAwake();

			MyMotion = GameObject.getComponent<via.motion.Motion>();

			MyMesh = GameObject.getComponent<via.render.Mesh>();

			MySequenceController = GameObject.getComponent<SequenceController>();

			MyObjectEffectManager = GameObject.getComponent<ObjectEffectManager>();

			MyRequestSetCollider = GameObject.getComponent<via.physics.RequestSetCollider>();

			MyChainHelper = GameObject.getComponent<ChainHelper>();

			MyMotionManager = GameObject.getComponent<MotionManager>();

			MyMotionFSM = GameObject.getComponent<via.motion.MotionFsm>();

			MyColliders = GameObject.getComponent<via.physics.Colliders>();

			setMeshBreak(false);
		}

		/// <summary>
		/// Runs after doAwake, because it reads the chain helper cached there. It finds the
		/// manager, hooks the motion manager and collects the marker joints.
		/// </summary>
		protected override void doStart()
		{
			base.doStart();

			MyIsChainEnable = MyChainHelper.getEnabled();

			// The manager is looked up by ObjectID in the Prop group. It stays null if the
			// ObjectManager singleton or that object is missing.
			via.GameObject obj = (SingletonBehavior<ObjectManager>.Instance != null) ?
									SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "Em8000CorpsebagManager")) : null;
			if (obj != null)
			{
				MyManager = obj.getComponent<Em8000CorpsebagManager>();
			}

			if (MyMotionManager != null)
			{
				// registerProcess supplies the tag hashes and the Enter, Run and Exit callbacks
				// through which the motion manager reports FSM state changes.
				MyMotionManager.addOwnerDelegates(registerProcess);

				// Whenever the motion manager starts a task, FSM execution is switched back on
				// through setExecute(0, true).
				MyMotionManager.addOwnerTaskStarted((arg) =>
				{
					arg.MotionFsm.setExecute(0, true);
				});
			}

			List<via.Joint> list = new List<via.Joint>();

			// Missing joints are skipped, so the list can end up with zero, one or two entries.
			foreach (string name in FixMarkerCollidersJointNameArray)
			{
				via.Joint join = GameObject.Transform.getJointByName(name);
				if (join != null)
				{
					list.Add(join);
				}

			}

			// With an empty list the field stays null and MarkerPos keeps via.vec3.Zero. With one
			// joint, MarkerPos becomes the object position.
			if (list.Count > 0)
			{
				MyFixMarkerCollidersJointList = list;
				MyMarkerPos = calcMarkerPos();
			}
		}

		/// <summary>
		/// Detaches the spawn handlers and terminates both wind processes, so none of them call
		/// back into this component after destruction.
		/// </summary>
		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			if (MySpawnInfo != null)
			{
				MySpawnInfo.CompletedSpawnHandler -= handlerCompleteSpawnRequest;
				MySpawnInfo.TimeoutSpawnHandler -= handlerTimeoutSpawnRequest;
			}

			if (MyChainHelper != null)
			{
				// This is the chain helper's own wind-process lock, the same one stopIdleWind
				// takes.
				lock (MyChainHelper.LockWindActivationProcess)
				{
					if (MyWindProcess != null)
					{
						MyWindProcess.terminate();
					}
					if (MyIdleWindProcess != null)
					{
						MyIdleWindProcess.terminate();
					}
				}
			}
			MyWindProcess = null;
			MyIdleWindProcess = null;
		}


		/// <summary>
		/// Runs the handler for the current action once per frame. Each handler decides when to
		/// fall back to Action.None.
		/// </summary>
		public override void update()
		{
			base.update();

			switch (ActionType)
			{
				case Action.None:
					//なにもしない
					break;

				case Action.Motion:
					process_Update_Motion();
					break;

				case Action.MotionFSM:
					process_Update_MotionFSM();
					break;

				case Action.GenerateSigns:
					process_Update_GenerateSigns();
					break;

				case Action.GenerateAppear:
					process_Update_GenerateAppear();
					break;

				case Action.QuickGenerate:
					process_Update_QuickGenerate();
					break;

				// An out-of-range value is logged once and reset, so the error does not repeat
				// every frame.
				default:
					via.debug.errorLine("[Em8000Corpsebag][update]wrong case inpute in switch( ActionType) !!");
					ActionType = Action.None;
					break;
			}
		}

		/// <summary>
		/// The break step runs first, so a break requested this frame disables the colliders before
		/// the collider refit checks MyColliders.Enabled.
		/// </summary>
		public override void lateUpdate()
		{
			base.lateUpdate();

			process_LateUpdate_Break();

			process_LateUpdate_Collider();

			// CuttingLoop draws from a smaller random range than CuttingStart, so effects appear
			// more often while looping.
			switch (MyMotionType)
			{
				case Motion.CuttingStart:
					if (Util.getRandI(0, 30) == 0)
					{
						MyObjectEffectManager.requestEffect(Em8000EffectID.getEffectID(Em8000EffectID.Tag.Corpsebag_CompleteSpawn));
					}
					break;

				case Motion.CuttingLoop:
					if (Util.getRandI(0, 10) == 0)
					{
						MyObjectEffectManager.requestEffect(Em8000EffectID.getEffectID(Em8000EffectID.Tag.Corpsebag_CompleteSpawn));
					}
					break;

				default:
					break;
			}

		}



		/// <summary>
		/// Maps the four subscribed tag hashes to states. The handlers treat any other hash as
		/// INVALID.
		/// </summary>
		private readonly static Dictionary<uint, MotionFsmState> DictTagState = new Dictionary<uint, MotionFsmState>()
		{
			{MotionDelegateParameter.Tag.Idle ,						MotionFsmState.Idle },
			{MotionDelegateParameter.Tag.CuttingStart,				MotionFsmState.CuttingStart },
			{MotionDelegateParameter.Tag.CuttingLoop,				MotionFsmState.CuttingLoop },
			{MotionDelegateParameter.Tag.CuttingEnd,				MotionFsmState.CuttingEnd },
		};

		/// <summary>
		/// Subscribes the same three handlers to all four tags. The handlers tell the states apart
		/// through DictTagState.
		/// </summary>
		private void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(MotionDelegateParameter.Tag.Idle);
			param.Hashes.Add(MotionDelegateParameter.Tag.CuttingStart);
			param.Hashes.Add(MotionDelegateParameter.Tag.CuttingLoop);
			param.Hashes.Add(MotionDelegateParameter.Tag.CuttingEnd);

			param.Enter = process_Enter;
			param.Run = process_Run;
			param.Exit = process_Exit;
		}

		/// <summary>
		/// Fully freezes the chain (rate 1) when cutting starts and blocks further motion. When
		/// cutting ends it unfreezes the chain (rate 0).
		/// </summary>
		private void process_Enter(MotionDelegate.HandlerArg arg)
		{
			MotionFsmState state = (DictTagState.ContainsKey(arg.TagHash)) ? DictTagState[arg.TagHash] : MotionFsmState.INVALID;
			switch (state)
			{
				case MotionFsmState.CuttingStart:
					{
						IsMotionAble = false;
						MyChainHelper.changeFreezeRateDirectly(1.0f);
					}
					break;

				case MotionFsmState.CuttingEnd:
					{
						MyChainHelper.changeFreezeRateDirectly(0.0f);
					}
					break;


				case MotionFsmState.Idle:
				case MotionFsmState.CuttingLoop:
					//なにもなし
					break;


				default:
					via.debug.errorLine("[" + this.GetType().ToString() + "]" + "wrong case input in switch !!");
					break;
			}

		}

		/// <summary>
		/// Does no per-frame work for the known states; it only logs unknown tags.
		/// </summary>
		private void process_Run(MotionDelegate.HandlerArg arg)
		{
			MotionFsmState state = (DictTagState.ContainsKey(arg.TagHash)) ? DictTagState[arg.TagHash] : MotionFsmState.INVALID;
			switch (state)
			{
				case MotionFsmState.Idle:
				case MotionFsmState.CuttingStart:
				case MotionFsmState.CuttingLoop:
				case MotionFsmState.CuttingEnd:
					//なにもせず
					break;


				default:
					via.debug.errorLine("[" + this.GetType().ToString() + "]" + "wrong case input in switch !!");
					break;
			}
		}

		/// <summary>
		/// Leaving CuttingEnd marks the FSM sequence as finished for process_Update_MotionFSM and
		/// allows motion again.
		/// </summary>
		private void process_Exit(MotionDelegate.HandlerArg arg)
		{
			MotionFsmState state = (DictTagState.ContainsKey(arg.TagHash)) ? DictTagState[arg.TagHash] : MotionFsmState.INVALID;
			switch (state)
			{
				case MotionFsmState.CuttingEnd:
					{
						MyIsMotionFsmEnd = true;
						IsMotionAble = true;
					}
					break;

				case MotionFsmState.Idle:
				case MotionFsmState.CuttingStart:
				case MotionFsmState.CuttingLoop:
					//なにもなし
					break;


				default:
					via.debug.errorLine("[" + this.GetType().ToString() + "]" + "wrong case input in switch !!");
					break;
			}
		}

		/// <summary>
		/// Freezing turns off both chain and request collision. Unfreezing restores them only while
		/// the bag is unbroken, so a broken bag never collides again.
		/// </summary>
		public void setFreeze(bool isFreeze)
		{
			if (isFreeze)
			{
				MyChainHelper.changeFreezeRateDirectly(1.0f);

				MyChainHelper.setEnabledCollision(false);
				MyRequestSetCollider.Enabled = false;

				return;
			}

			MyChainHelper.changeFreezeRateDirectly(0.0f);

			if (!MyIsBreakedBag)
			{
				MyChainHelper.setEnabledCollision(true);
				MyRequestSetCollider.Enabled = true;
			}
		}

		/// <summary>
		/// Only sets a flag. The mesh swap, collider shutdown and effect happen in the next
		/// lateUpdate.
		/// </summary>
		public void requestBreakBag()
		{
			if (MyIsBreakedBag) { return; }
			MyIsBreakBag = true;
		}

		/// <summary>
		/// Accepts only CuttingStart, CuttingLoop and CuttingEnd. Any other value, including the
		/// default Debug_Motion of Loop, is logged and returns false.
		/// </summary>
		public bool requestMotion(MotionArg motionArg, bool isNoMotionWind = false)
		{
			switch (motionArg)
			{
				case MotionArg.CuttingStart:
					return requestMotion(Motion.CuttingStart, motionArg, isNoMotionWind);

				case MotionArg.CuttingLoop:
					return requestMotion(Motion.CuttingLoop, motionArg, isNoMotionWind);

				case MotionArg.CuttingEnd:
					return requestMotion(Motion.CuttingEnd, motionArg, isNoMotionWind);


				default:
					via.debug.errorLine("[" + this.GetType().ToString() + "][requestMotion]" + "wrong case input in switch( motionArg) !!");
					return false;

			}

		}

		/// <summary>
		/// The first switch is a gate. Cutting motions always pass. Other motions are refused while
		/// an action runs with overriding off, except that FSM start or end may interrupt a
		/// MotionFSM action. The second switch plays the motion or sets the FSM variable, and
		/// decides whether later requests may override it.
		/// </summary>
		private bool requestMotion(Motion motion, MotionArg motionArg, bool isNoMotionWind = false)
		{

			switch (motion)
			{
				case Motion.CuttingStart:
				case Motion.CuttingLoop:
				case Motion.CuttingEnd:
					break;

				default:
					{
						switch (ActionType)
						{
							case Action.Motion:
							case Action.GenerateSigns:
							case Action.GenerateAppear:
							case Action.QuickGenerate:
								if (!MyIsAllowActionOverride)
								{
									return false;
								}
								break;

							case Action.MotionFSM:
								if (motion != Motion.CuttingFSMStart &&
									motion != Motion.CuttingFSMEnd &&
									!MyIsAllowActionOverride)
								{
									return false;
								}
								break;

							default:
								break;
						}
					}
					break;
			}

			switch (motion)
			{
				case Motion.Loop:
				case Motion.Sign:
				case Motion.Appear:
					{
						Em8000MotionID.CorpsebagMotionIDInfo info = Em8000MotionID.getCorpsebagMotionIDInfo(motionArg);
						if (info == null)
						{
							via.debug.errorLine("[Em8000Corpsebag][requestMotion]Don't find requested MotionInfo !!");
							return false;
						}
						changeMotion(info.LayerNo, info.BankID, info.MotionID, motionArg);
						// Loop, Sign and Appear leave overriding on, so any later request can
						// replace them.
						MyIsAllowActionOverride = true;
						ActionType = Action.Motion;
					}
					break;

				case Motion.CuttingStart:
				case Motion.CuttingLoop:
				case Motion.CuttingEnd:
					{
						Em8000MotionID.CorpsebagMotionIDInfo info = Em8000MotionID.getCorpsebagMotionIDInfo(motionArg);
						if (info == null)
						{
							via.debug.errorLine("[Em8000Corpsebag][requestMotion]Don't find requested MotionInfo !!");
							return false;
						}
						changeMotion(info.LayerNo, info.BankID, info.MotionID, motionArg);
						// Cutting motions turn overriding off. process_Update_Motion never ends
						// CuttingStart or CuttingLoop, so actions are refused until a CuttingEnd
						// motion finishes and the action drops to None.
						MyIsAllowActionOverride = false;
						ActionType = Action.Motion;
					}
					break;

				case Motion.CuttingFSMStart:
					{
						// The FSM start blocks overrides. The FSM end allows them, and the action
						// then waits in process_Update_MotionFSM for CuttingEnd to exit.
						MyIsAllowActionOverride = false;
						MyMotionManager.setBoolToMotionFsmVariable(MotionDelegateParameter.Hash.bStart, true);
						ActionType = Action.MotionFSM;
					}
					break;

				case Motion.CuttingFSMEnd:
					{
						MyIsAllowActionOverride = true;
						MyMotionManager.setBoolToMotionFsmVariable(MotionDelegateParameter.Hash.bEnd, true);
						ActionType = Action.MotionFSM;
					}
					break;


				default:
					break;
			}

			// Kept until the action returns to None; changeMotion reads it to decide whether to
			// skip the wind.
			MyIsNoMotionWind = isNoMotionWind;
			MotionType = motion;

			return true;

		}

		/// <summary>
		/// The task ID is stored before any check, so it is kept even when the request is refused.
		/// </summary>
		public bool requestAction(ActionArg actionArg,int taskID, EnemySpawnInfo enemySpawnInfo, SpawnInfoSync spawnInfoSync, EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet lostSet = null)
		{
			MyTaskID = taskID;
			switch (actionArg)
			{
				case ActionArg.Generate:
					return requestAction(Action.GenerateSigns, enemySpawnInfo, spawnInfoSync, lostSet);

				case ActionArg.QuickGenerate:
					return requestAction(Action.QuickGenerate, enemySpawnInfo, spawnInfoSync, lostSet);

				default:
					return false;
			}
		}


		/// <summary>
		/// Gate rules: from None any action is accepted. Motion and the other actions need
		/// overriding on. A running MotionFSM accepts only QuickGenerate or MotionFSM, whatever the
		/// flag says. After the gate, the method stores the sync and spawn info, moves the spawn
		/// handlers over and starts the action.
		/// </summary>
		private bool requestAction(Action action, EnemySpawnInfo enemySpawnInfo, SpawnInfoSync spawnInfoSync, EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet lostSet = null)
		{

			switch (ActionType)
			{
				case Action.None:
					break;

				case Action.Motion:
					if (!MyIsAllowActionOverride)
					{
						return false;
					}
					break;

				case Action.MotionFSM:
					if (action != Action.QuickGenerate &&
						action != Action.MotionFSM)
					{
						return false;
					}
					break;


				default:
					if (!MyIsAllowActionOverride)
					{
						return false;
					}
					break;
			}

			// The sync object is stored before the spawn-info null check, so a call with a valid
			// sync but null spawn info still replaces MySpawnInfoSync.
			if (spawnInfoSync == null)
			{
				return false;
			}
			MySpawnInfoSync = spawnInfoSync;

			if (enemySpawnInfo == null)
			{
				return false;
			}

			// Subscribe the handlers whenever a different spawn info is stored, moving them off
			// the previous instance. doOnDestroy unsubscribes from whichever instance is stored last.
			if (MySpawnInfo != enemySpawnInfo)
			{
				if (MySpawnInfo != null)
				{
					MySpawnInfo.CompletedSpawnHandler -= handlerCompleteSpawnRequest;
					MySpawnInfo.TimeoutSpawnHandler -= handlerTimeoutSpawnRequest;
				}
				enemySpawnInfo.CompletedSpawnHandler += handlerCompleteSpawnRequest;
				enemySpawnInfo.TimeoutSpawnHandler += handlerTimeoutSpawnRequest;
			}
			MySpawnInfo = enemySpawnInfo;

			switch (action)
			{
				case Action.GenerateSigns:
					{
						// A null lostSet keeps the previous MyLostSet, which starts as
						// LostSet_NoLost.
						if (lostSet != null)
						{
							MyLostSet = lostSet;
						}
						// The action is set before the motion lookup, so when the lookup fails the
						// method returns false with the action already set to GenerateSigns.
						ActionType = Action.GenerateSigns;
						Em8000MotionID.CorpsebagMotionIDInfo info = Em8000MotionID.getCorpsebagMotionIDInfo(MotionArg.Sign);
						if (info == null)
						{
							via.debug.errorLine("[Em8000Corpsebag][requestAction]Don't find requested MotionInfo !!");
							return false;
						}
						changeMotion(info.LayerNo, info.BankID, info.MotionID, WindType.None);
						// Restarts layer 0 from frame 0. The speed is genF32()/2 + 0.75, so a
						// value of 0 gives 0.75 and 0.5 gives 1.0.
						MyMotion.Layer[0].Frame = 0;
						MyMotion.PlaySpeed = via.random.genF32() / 2 + 0.75f;
						MyIsAllowActionOverride = false;
					}
					break;

				case Action.GenerateAppear:
					{
						ActionType = Action.GenerateAppear;
						Em8000MotionID.CorpsebagMotionIDInfo info = Em8000MotionID.getCorpsebagMotionIDInfo(MotionArg.Appear);
						if (info == null)
						{
							via.debug.errorLine("[Em8000Corpsebag][requestAction]Don't find requested MotionInfo !!");
							return false;
						}
						changeMotion(info.LayerNo, info.BankID, info.MotionID, WindType.None);
						MyIsAllowActionOverride = false;
					}
					break;

				case Action.QuickGenerate:
					{
						ActionType = Action.QuickGenerate;
						// Quick generation plays no motion. It blends layer 0 to empty (argument
						// 20) and spawns from update.
						changeMotionEmpty(0);
					}
					break;


				default:
					via.debug.errorLine("[Em8000Corpsebag][requestAction]wrong case input in switch ( action) !!");
					return false;
			}


			return true;
		}


		/// <summary>
		/// Starts a low-priority idle wind aligned with the object's current rotation.
		/// </summary>
		public void startIdleWind()
		{
			if (MyChainHelper == null)
			{
				via.debug.errorLine("MyChainHelper is null!!");
				return;
			}

			MyIdleWindProcess = MyChainHelper.requestChainWind(Em8000WindParameter.getChainWindParameter(WindTag.Corpsebag_Idle),
													GameObject.Transform.Rotation,
													WindParameter.Priority.Low);
		}


		public void stopIdleWind()
		{
			if (MyChainHelper == null)
			{
				via.debug.errorLine("MyChainHelper is null!!");
				return;
			}

			if (MyIdleWindProcess == null) { return; }

			// The reference is checked again under the lock before it is terminated and cleared.
			lock (MyChainHelper.LockWindActivationProcess)
			{
				if (MyIdleWindProcess != null)
				{
					MyIdleWindProcess.terminate();
					MyIdleWindProcess = null;
				}
			}
		}


		/// <summary>
		/// With no motion layers, the action ends at once. When a motion ends, CuttingStart and
		/// CuttingLoop keep the action running until the next cutting request. Every other motion
		/// hands control back to the motion FSM through changeMotionAppToEmpty and
		/// setExecute(true).
		/// </summary>
		private bool process_Update_Motion()
		{
			if (MyMotion.getLayerCount() == 0)
			{
				ActionType = Action.None;
				MyIsNoMotionWind = false;
				MyMotion.changeMotionAppToEmpty();
				MyMotionFSM.setExecute(true);
				return false;
			}

			via.motion.TreeLayer layer = MyMotion.Layer[0];


			if (layer.StateEndOfMotion)
			{
				switch(MyMotionType)
				{
					case Motion.CuttingStart:
					case Motion.CuttingLoop:
						return true;


					default:
						ActionType = Action.None;
						MyIsNoMotionWind = false;
						MyMotion.changeMotionAppToEmpty();
						MyMotionFSM.setExecute(true);
						break;
				}

			}
			return true;
		}

		/// <summary>
		/// Waits for process_Exit's CuttingEnd flag, then clears both the action and the flag so
		/// the next FSM sequence starts fresh.
		/// </summary>
		private bool process_Update_MotionFSM()
		{
			if(!MyIsMotionFsmEnd)
			{
				return false;
			}

			ActionType = Action.None;
			MyMotion.changeMotionAppToEmpty();
			MyIsNoMotionWind = false;
			MyIsMotionFsmEnd = false;

			return true;
		}

		/// <summary>
		/// Runs each frame until a spawn is requested. The sequence controller fills MyTrack from
		/// the highest-weight Em8000CorpsebagTrack. While the track disallows generation, the chain
		/// blend follows the track's rate. Once allowed, the spawn option is set, requestGenerate
		/// runs and the blend drops to 0.
		/// </summary>
		private bool process_Update_GenerateSigns()
		{
			if (!MyIsRequestGenerate)
			{
				MySequenceController.doSomethingFromHighestWeightTrackObj<Em8000CorpsebagTrack>(0,
					MyTrack,
					(arg) =>
					{
						if (MyTrack.isCanGenerate)
						{
							EnemySpawnInfoRemoteOptionEm4000WithFather option = MySpawnInfo.GameObject.getComponent<EnemySpawnInfoRemoteOptionEm4000WithFather>();
							if (option != null)
							{
								option.setRemoteOption(Em4000.ThinkStateSet.Type.Default, ThinkAppearSet.Type.FromCorpse, MyLostSet);
							}

							requestGenerate();
							MyChainHelper.setBlendRateDirectly(0.0f, true);
						}
						else
						{
							MyChainHelper.setBlendRateDirectly(MyTrack.chainBlendRate, true);
						}
					}
				);
			}

			return true;
		}

		/// <summary>
		/// The chain blend follows the appear motion's normalized time, clamped at 0, so a time of
		/// 0.4 gives 0.4 and -0.1 gives 0. When the motion ends the blend is set to 1 and the
		/// action returns to None.
		/// </summary>
		private bool process_Update_GenerateAppear()
		{
			if (MyMotion.getLayerApp(0).StateEndOfMotion)
			{
				ActionType = Action.None;
				MyChainHelper.setBlendRateDirectly(1.0f, true);
			}
			else
			{
				MyChainHelper.setBlendRateDirectly((MyMotion.Layer[0].NormalizeTime >= 0.0f) ? MyMotion.Layer[0].NormalizeTime : 0.0f, true);
			}
			return true;
		}

		/// <summary>
		/// Spawns without the sign motion. It disables chain collision and the chain helper, sets a
		/// Dregs option with LostSet_LostAll, and requests the spawn. Until the sync succeeds,
		/// MyIsRequestGenerate stays false and the attempt repeats next frame.
		/// </summary>
		private bool process_Update_QuickGenerate()
		{
			if (!MyIsRequestGenerate)
			{
				MyChainHelper.setEnabledCollision(false);
				EnemySpawnInfoRemoteOptionEm4000WithFather option = MySpawnInfo.GameObject.getComponent<EnemySpawnInfoRemoteOptionEm4000WithFather>();
				if (option != null)
				{
					option.setRemoteOption(Em4000.ThinkStateSet.Type.Dregs, ThinkAppearSet.Type.FromCorpse, EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet_LostAll);
				}

				MyChainHelper.setEnabled(false);
				requestGenerate();
				MyChainHelper.setBlendRateDirectly(0.0f, true);
			}
			return true;
		}

		/// <summary>
		/// Applies a pending break exactly once: swaps the mesh parts, disables all three collision
		/// sources, sets the chain blend to 1, plays the effect and latches MyIsBreakedBag.
		/// </summary>
		private bool process_LateUpdate_Break()
		{
			if(MyIsBreakedBag){ return false; }

			if (MyIsBreakBag)
			{
				setMeshBreak(true);
				MyRequestSetCollider.Enabled = false;
				MyChainHelper.setEnabledCollision(false);
				MyColliders.Enabled = false;
				MyChainHelper.setBlendRateDirectly(1f, true);
				MyObjectEffectManager.requestEffect(Em8000EffectID.getEffectID(Em8000EffectID.Tag.Corpsebag_CompleteSpawn));
				MyIsBreakBag = false;
				MyIsBreakedBag = true;
			}
			return true;
		}

		/// <summary>
		/// Refits capsule collider 0 so its ends follow the two joints. Each world position is made
		/// relative to the object, then rotated by the inverse object rotation into local space.
		/// Nothing happens unless there are exactly two joints, colliders are enabled and the shape
		/// is a capsule.
		/// </summary>
		private void process_LateUpdate_Collider()
		{
			if(MyFixMarkerCollidersJointList == null || MyFixMarkerCollidersJointList.Count != 2)
			{
				return;
			}

			if (MyColliders == null)
			{
				return;
			}

			if (!MyColliders.Enabled)
			{
				return;
			}

			via.physics.Collider col = MyColliders.getCollider(0);
			if(col == null)
			{
				return;
			}

			via.physics.CapsuleShape shape = col.Shape as via.physics.CapsuleShape;
			if (shape == null)
			{
				return;
			}

			MyMarkerPos = calcMarkerPos();
			via.vec3 posA = (MyFixMarkerCollidersJointList[0].Position - GameObject.Transform.Position);
			via.vec3 posB = (MyFixMarkerCollidersJointList[1].Position - GameObject.Transform.Position);
			via.Quaternion rotationInv = MathEx.inverse(GameObject.Transform.Rotation);
			posA = via.vector.transform(posA, rotationInv);
			posB = via.vector.transform(posB, rotationInv);
			shape.PosA = posA;
			shape.PosB = posB;
			// Assigned back so the collider takes the edited shape.
			col.Shape = shape;
		}


		/// <summary>
		/// Called when the spawn completes. If an enemy instance exists, the bag breaks, the
		/// manager records the spawn and, except for quick generation, the generate owner receives
		/// the stored task ID. In every case the appear motion is forced by switching overriding on
		/// for one call.
		/// </summary>
		private void handlerCompleteSpawnRequest(EnemySpawnInfo info)
		{
			if (MySpawnInfo.EnemyInstance != null)
			{
				requestBreakBag();

				MyManager.entryAliveSpawnInfo(info);

				if (ActionType != Action.QuickGenerate)
				{
					MyManager.GenerateOwner.requestMessage(MyTaskID);
				}
			}

			MyIsAllowActionOverride = true;
			requestAction(Action.GenerateAppear, MySpawnInfo, MySpawnInfoSync);
			MyIsAllowActionOverride = false;

			// Cleared last, so the generate handlers may request a spawn again.
			MyIsRequestGenerate = false;
		}

		/// <summary>
		/// Forces the appear motion the same way as on completion, but does not break the bag. It
		/// turns chain collision back on, since quick generation had switched it off.
		/// </summary>
		void handlerTimeoutSpawnRequest(EnemySpawnInfo info)
		{
			MyIsAllowActionOverride = true;
			requestAction(Action.GenerateAppear, MySpawnInfo, MySpawnInfoSync);
			MyIsAllowActionOverride = false;
			MyChainHelper.setEnabledCollision(true);

			MyIsRequestGenerate = false;
		}


		/// <summary>
		/// Part 0 shows while intact and part 1 while broken; exactly one of them is enabled.
		/// </summary>
		private void setMeshBreak(bool isBreak)
		{
			MyMesh.PartsEnable[0] = !isBreak;
			MyMesh.PartsEnable[1] = isBreak;
		}

		/// <summary>
		/// Rotates the object about its Y axis by the horizontal angle of the vector to the player,
		/// with y zeroed, and then requests the spawn only if syncSpawnInfo succeeds. If either
		/// singleton is missing, it returns without rotating.
		/// </summary>
		private void requestGenerate()
		{
			if(SingletonBehavior<ObjectManager>.Instance == null || SingletonBehavior<EnemyGeneratorManager>.Instance == null)
			{
				return;
			}

			via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();

			via.vec3 dir = player.Transform.Position - GameObject.Transform.Position;
			via.vec3 xzDir = dir;
			xzDir.y = 0.0f;

			float radian = MathEx.xzAngleRad(xzDir);

			GameObject.Transform.rotateAxis(GameObject.Transform.AxisY, radian);

			if (MySpawnInfoSync.syncSpawnInfo(MySpawnInfo))
			{
				SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(MySpawnInfo);
				MyIsRequestGenerate = true;
			}
		}

		/// <summary>
		/// Fails when the layer count is zero or layerNo is out of range. Otherwise the motion
		/// changes even when wind is suppressed or the chain helper is missing. Wind starts at
		/// normal priority with the current rotation.
		/// </summary>
		private bool changeMotion(int layerNo, uint bankID, uint motionID, WindType windType = WindType.None)
		{
			if (MyMotion.getLayerCount() == 0 || MyMotion.getLayerCount() <= layerNo)
			{
				return false;
			}

			MyMotion.changeMotionApp(layerNo, bankID, motionID, 0.0f);

			if(MyIsNoMotionWind)
			{
				return true;
			}

			if (MyChainHelper == null)
			{
				via.debug.errorLine("MyChainHelper is null!!");
				return false;
			}

			switch (windType)
			{
				case WindType.Weak:
					MyWindProcess = MyChainHelper.requestChainWind(Em8000WindParameter.getChainWindParameter(WindTag.Corpsebag_Motion_Weak),
																	GameObject.Transform.Rotation,
																	WindParameter.Priority.Normal);
					break;

				case WindType.Strong:
					MyWindProcess = MyChainHelper.requestChainWind(Em8000WindParameter.getChainWindParameter(WindTag.Corpsebag_Motion_Strong),
																	GameObject.Transform.Rotation,
																	WindParameter.Priority.Normal);
					break;

				default:
					break;
			}

			return true;
		}

		/// <summary>
		/// Loop gets weak wind, Sign and Appear get strong wind, and every other value gets none.
		/// </summary>
		private bool changeMotion(int layerNo, uint bankID, uint motionID, MotionArg motionArg)
		{
			WindType windType = WindType.None;
			switch (motionArg)
			{
				case MotionArg.Loop:
					windType = WindType.Weak;
					break;

				case MotionArg.Sign:
					windType = WindType.Strong;
					break;

				case MotionArg.Appear:
					windType = WindType.Strong;
					break;

				case MotionArg.CuttingFSMStart:
					windType = WindType.None;
					break;

				default:
					break;
			}
			return changeMotion(layerNo, bankID, motionID, windType);
		}

		/// <summary>
		/// GenerateSigns and GenerateAppear get strong wind, and every other action gets none.
		/// </summary>
		private bool changeMotion(int layerNo, uint bankID, uint motionID, Action action)
		{
			WindType windType = WindType.None;
			switch (action)
			{
				case Action.GenerateSigns:
					windType = WindType.Strong;
					break;

				case Action.GenerateAppear:
					windType = WindType.Strong;
					break;

				default:
					break;
			}
			return changeMotion(layerNo, bankID, motionID, windType);
		}


		/// <summary>
		/// Uses the same layer range check as changeMotion before emptying the layer with argument
		/// 20.
		/// </summary>
		private bool changeMotionEmpty(int layerNo)
		{
			if (MyMotion.getLayerCount() == 0 || MyMotion.getLayerCount() <= layerNo)
			{
				return false;
			}

			MyMotion.changeMotionAppToEmpty(layerNo, 20);
			return true;
		}

		/// <summary>
		/// Averages the joint positions; joints at (0,1,0) and (0,3,2) give (0,2,1). With any count
		/// other than two, it falls back to the object position.
		/// </summary>
		private via.vec3 calcMarkerPos()
		{
			if(MyFixMarkerCollidersJointList == null || MyFixMarkerCollidersJointList.Count != 2)
			{
				return GameObject.Transform.Position;
			}

			via.vec3 pos = via.vec3.Zero;

			MyFixMarkerCollidersJointList.ForEach((joint) => { pos += joint.Position; });

			pos /= MyFixMarkerCollidersJointList.Count;

			return pos;
		}

		#region DebugAction

		/// <summary>
		/// Inspector action that sends Debug_Motion through the public requestMotion.
		/// </summary>
		[via.attribute.Action]
		private void debugRequestMotion()
		{
			requestMotion(Debug_Motion);
		}

		[via.attribute.Action]
		private void debugRequestBreak()
		{
			requestBreakBag();
		}

		#endregion DebugAction

		#region MyMemberValueable

		/// <summary>
		/// Inspector-editable flags behind the public properties; each one defaults to true.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.DisplayName("IsGroupable")]
		private bool MyIsGroupable = true;

		[via.attribute.DataMember]
		[via.attribute.DisplayName("IsGetableScissors")]
		private bool MyIsGetableScissors = true;

		[via.attribute.DataMember]
		[via.attribute.DisplayName("IsGeneratableMolded")]
		private bool MyIsGeneratableMolded = true;

		[via.attribute.DataMember]
		[via.attribute.DisplayName("IsMotionAble")]
		private bool MyIsMotionAble = true;


		/// <summary>
		/// Set by the public requestAction and sent to GenerateOwner when a non-quick spawn
		/// completes; -1 until first set.
		/// </summary>
		private int MyTaskID = -1;
		/// <summary>
		/// Reused instance that the sequence controller fills in process_Update_GenerateSigns.
		/// </summary>
		private SequenceTrackObject.Em8000CorpsebagTrack MyTrack = new SequenceTrackObject.Em8000CorpsebagTrack();

		/// <summary>
		/// Passed to the spawn option during GenerateSigns, and replaced only by a non-null
		/// lostSet.
		/// </summary>
		private EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet MyLostSet = EnemySpawnInfoRemoteOptionEm4000WithFather.LostSet_NoLost;

		/// <summary>
		/// Joint names looked up in doStart; the collider refit and marker averaging need both to
		/// be found.
		/// </summary>
		static readonly string[] FixMarkerCollidersJointNameArray =
		{
			"Corpsebag_Chain3",
			"_05",
		};
		private via.vec3 MyMarkerPos = via.vec3.Zero;


		/// <summary>
		/// Serialized motion choice used by debugRequestMotion.
		/// </summary>
		[via.attribute.DataMember]
		private MotionArg Debug_Motion = MotionArg.Loop;

		#endregion MyMemberValueable

	}
}
