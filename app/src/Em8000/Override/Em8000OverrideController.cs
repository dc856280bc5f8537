/*
 * Drives override animation layers for guard, gesture and core actions from motion-tree tag
 * callbacks, and keeps a separate weapon motion in step with them. Each frame doUpdate snapshots
 * the previous target flags, then checks whether the think target is the player and whether the
 * averaged head/neck or shin joint position lies in camera view. doStart builds those joint lists
 * and registers registerProcess, so tagged motion nodes call process_Enter, process_Run and
 * process_Exit. These read the flags, set motion FSM booleans and move each layer through a None,
 * StartBlend, Blend, EndBlend cycle that updateBlendRate turns into a BlendRate ramp. doStart
 * relies on the components fetched in doAwake.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;
using app.Em3000;

namespace app.Em8000.Override {

	[via.attribute.UpdateOrder(0)]
	public class Em8000OverrideController : DoomsUpdater {
		/// <summary>DictLayerBlendState用です。このクラスで使われるレイヤーのインデックスを保管してます。(素敵・・・！)</summary>
		const int IndexOwnGuardActionLayer = 1;
		/// <summary>
		/// The core index and the weapon index share the value 2 but address different things: the
		/// core index refers to this object's motion tree and FSM variables, and the weapon index
		/// refers to MyWeaponMotion.
		/// </summary>
		const int IndexOwnCoreActionLayer = 2;
		const int IndexWeaponLayer = 2;
		/// <summary>
		/// Seconds for a full 0-to-1 ramp. At 1/60 s per frame, BlendRate moves by about 0.05 per
		/// frame, so a ramp takes about 20 frames.
		/// </summary>
		const float BlendRateChangeTime = 0.33f;
		/// <summary>
		/// Names are resolved once in doStart, and names not found on the transform are dropped.
		/// </summary>
		static readonly string[] UpperJointNameArray = new string[] { "Head", "Neck" };
		static readonly string[] LowerJointNameArray = new string[] { "L_Shin", "R_Shin" };
		//==========================================================
		//
		//                  Member Variables
		//
		//==========================================================
		Em3000Think MyThink;
		Em3000ActionController MyAction;
		/// <summary>wpn0001の参照です。</summary>
		via.motion.Motion MyWeaponMotion;
		/// <summary>上半身の参照です。上半身をTargetしてるかを調べるのに使います。</summary>
		List<Joint> MyUpperJointList;
		/// <summary>下半身の参照です。下半身をTargetしてるかを調べるのに使います。</summary>
		List<Joint> MyLowerJointList;
		/// <summary>
		/// Refreshed in doUpdate by checkTargeted. It keeps its last value while its guard is
		/// disabled or the core is active.
		/// </summary>
		bool MyIsTargetedUpper;
		bool MyIsTargetedLower;
		/// <summary>
		/// When false, doUpdate stops refreshing IsTargetedUpper, so it keeps its last value (false
		/// unless it was set earlier).
		/// </summary>
		[DataMember][DisplayName("IsEnableUpperGuard")] bool MyIsEnableUpperGuard = true;
		[DataMember][DisplayName("IsEnableLowerGuard")] bool MyIsEnableLowerGuard = true;
		bool MyIsTargetPlayer;
		/// <summary>
		/// Previous-frame copies, compared by the checkChange methods to detect when a flag flips.
		/// </summary>
		bool MyIsOldTargetedUpper;
		bool MyIsOldTargetedLower;
		bool MyIsOldTargetPlayer;
		/// <summary>
		/// Cleared on every tag Enter and set by notifyCancel when an active guard loses its target
		/// during the walk node.
		/// </summary>
		bool MyIsCanceled;
		/// <summary>
		/// Latches once the walk node starts its blend, so isInCommonLoop is only tested until it
		/// first succeeds after each walk Enter.
		/// </summary>
		bool MyIsStartBlend;
		bool MyIsActiveGesture;
		/// <summary>
		/// Passed as the two range arguments to CameraManager.isInCameraView for the averaged joint
		/// position.
		/// </summary>
		[via.attribute.DataMember][DisplayName("Targetされていると認識する範囲")] vec2 TargetedRange = new vec2(0.3f, 0.2f);
		/// <summary>
		/// Set on a guard Start Enter and cleared on the matching End Exit, so each flag spans the
		/// whole guard sequence.
		/// </summary>
		bool MyIsActiveUpperGuard;
		bool MyIsActiveLowerGuard;
		bool MyIsActiveCoreLoop;

		TinyTimer MyTransienceOverrideTimer = new TinyTimer();
		/// <summary>brendRateの制御ステートを保存するDictionaryです。それぞれのレイヤーが一つのブレンド制御を持ちます。</summary>
		Dictionary<int, BlendState> MyDictLayerBlendState = new Dictionary<int, BlendState>()
		{ { IndexOwnGuardActionLayer, BlendState.None }, { IndexOwnCoreActionLayer, BlendState.None } };
		//==========================================================
		//
		//                   Member Properties
		//
		//==========================================================
		[DisplayName("IsCanceled")][IgnoreDataMember] bool Debug_IsCanceled { get { return MyIsCanceled; } }
		/// <summary>
		/// These are read-only views for the inspector, and IgnoreDataMember keeps them out of
		/// serialized data.
		/// </summary>
		[DisplayName("IsOldTargetedUpper")][IgnoreDataMember] bool Debug_IsOldTargetedUpper { get { return MyIsOldTargetedUpper; } }
		[DisplayName("IsOldTargetedLower")][IgnoreDataMember] bool Debug_IsOldTargetedLower { get { return MyIsOldTargetedLower; } }
		[DisplayName("IsOldTargetPlayer")][IgnoreDataMember] public bool Debug_IsOldTargetPlayer { get { return MyIsOldTargetPlayer; } }
		[IgnoreDataMember]
		[DisplayName("IsTargetedUpper")]
		bool Debug_IsTargetedUpper { get { return MyIsTargetedUpper; } }
		[IgnoreDataMember]
		[DisplayName("IsTargetedLower")]
		bool Debug_IsTargetedLower { get { return MyIsTargetedLower; } }
		[DisplayName("IsTargetPlayer")][IgnoreDataMember] public bool Debug_IsTargetPlayer { get { return MyIsTargetPlayer; } }
		bool IsEnableUpperGuard { get { return MyIsEnableUpperGuard; } }
		bool IsEnableLowerGuard { get { return MyIsEnableLowerGuard; } }
		bool IsOldTargetPlayer { get { return MyIsOldTargetPlayer; } set { MyIsOldTargetPlayer = value; } }
		bool IsTargetPlayer { get { return MyIsTargetPlayer; } set { MyIsTargetPlayer = value; } }
		bool IsCanceled { get { return MyIsCanceled; } set { MyIsCanceled = value; } }
		bool IsActiveGesture { get { return MyIsActiveGesture; } set { MyIsActiveGesture = value; } }
		bool IsActiveUpperGuard { get { return MyIsActiveUpperGuard; } set { MyIsActiveUpperGuard = value; } }
		bool IsActiveLowerGuard { get { return MyIsActiveLowerGuard; } set { MyIsActiveLowerGuard = value; } }
		bool IsOldTargetedUpper { get { return MyIsOldTargetedUpper; } set { MyIsOldTargetedUpper = value; } }
		bool IsOldTargetedLower { get { return MyIsOldTargetedLower; } set { MyIsOldTargetedLower = value; } }
		bool IsTargetedUpper { get { return MyIsTargetedUpper; } set { MyIsTargetedUpper = value; } }
		bool IsTargetedLower { get { return MyIsTargetedLower; } set { MyIsTargetedLower = value; } }
		bool IsActiveCoreLoop { get { return MyIsActiveCoreLoop; } set { MyIsActiveCoreLoop = value; } }
		//==========================================================
		//
		//                    Interface Methods
		//
		//==========================================================
		protected override void doAwake()
		{
			base.doAwake();
			// Later methods dereference MyThink and MyAction without null checks, so these lookups
			// need to succeed.
			MyThink = GameObject.getComponent<Em3000Think>();
			MyAction = GameObject.getComponent<Em3000ActionController>();
		}
		protected override void doStart()
		{
			base.doStart();
			// Resolves joint names to joints and skips missing ones. It returns null instead of an
			// empty list when none resolve, and checkTargeted treats null as not targeted.
			Func<string[], List<Joint>> setupBodyArea = (nameArray) =>
			{
				List<Joint> jointList = new List<Joint>();
				foreach (var name in nameArray)
				{
					var joint = GameObject.Transform.getJointByName(name);
					if (joint == null)
					{
						continue;
					}
					jointList.Add(joint);
				}
				if (jointList.Count == 0)
				{
					return null;
				}
				return jointList;
			};
			MyUpperJointList = setupBodyArea(UpperJointNameArray);
			MyLowerJointList = setupBodyArea(LowerJointNameArray);
			/* MotionTreeは親の子供が同レイヤーで引継ぎされて、Updateが毎フレーム実行されるので実行順間違うと取りこぼしザブシュザブシュギーゴミなる
			 * なので、このコンポーネントは先にUpdateを実行したい */
			{
				// Registers the tag hashes and the enter, run and exit handlers with the motion
				// manager, so the process_ methods run for those tagged nodes.
				MyAction.myMotionManager.addOwnerDelegates(new Action<MotionDelegate.AddTagHandlerParam>[] { registerProcess });
				// The indices 1 and 2 match IndexOwnGuardActionLayer and IndexOwnCoreActionLayer,
				// so execution is enabled on both FSM layers whenever an owner task starts.
				MyAction.myMotionManager.addOwnerTaskStarted((arg) => { arg.MotionFsm.setExecute(1, true); });
				MyAction.myMotionManager.addOwnerTaskStarted((arg) => { arg.MotionFsm.setExecute(2, true); });
			}
		}
		protected override void doUpdate()
		{
			base.doUpdate();
			// Without an Em8000 status the whole frame is skipped, including the Old snapshots.
			if (MyAction.Em8000ActionStatus == null)
			{
				return;
			}
			// The snapshot has to come before recomputing, so the checkChange methods compare this
			// frame against the last.
			IsOldTargetPlayer = IsTargetPlayer;
			IsOldTargetedUpper = IsTargetedUpper;
			IsOldTargetedLower = IsTargetedLower;
			IsTargetPlayer = isTargetPlayer();
			// While the core is active, the targeted flags keep their previous values, but
			// IsTargetPlayer above is still refreshed.
			if (MyAction.Em8010Core.IsActive)
			{
				return;
			}
			if (IsEnableUpperGuard)
			{
				IsTargetedUpper = checkTargeted(MyUpperJointList);
			}
			if (IsEnableLowerGuard)
			{
				IsTargetedLower = checkTargeted(MyLowerJointList);
			}
		}
		/// <summary>
		/// Passing the default null clears the weapon motion. The two-layer isValidMotion then
		/// fails, which stops weapon syncing and also stops blend updates in Scissors mode.
		/// </summary>
		public void setWeaponMotion(via.motion.Motion weaponMotion = null)
		{
			MyWeaponMotion = weaponMotion;
		}
		public enum OverrideActionArg { CoreLoopStart, CoreLoopEnd }
		/// <summary>
		/// Writes the start and end booleans on the core FSM layer. The IsActiveCoreLoop checks
		/// skip a repeated start while the loop runs and an end when it doesn't; CoreLoop Enter and
		/// Exit maintain that flag.
		/// </summary>
		public void setOverrideAction(OverrideActionArg arg)
		{
			switch (arg)
			{
			case OverrideActionArg.CoreLoopStart:
				if (IsActiveCoreLoop)
				{
					break;
				}
				MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bStartCore, true, IndexOwnCoreActionLayer);
				MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bEndCore, false, IndexOwnCoreActionLayer);
				break;
			case OverrideActionArg.CoreLoopEnd:
				if (!IsActiveCoreLoop)
				{
					break;
				}
				MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bStartCore, false, IndexOwnCoreActionLayer);
				MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bEndCore, true, IndexOwnCoreActionLayer);
				break;
			default:
				break;
			}
		}
		//==========================================================
		//
		//                    Member Methods
		//
		//==========================================================
		void notifyCancel() { IsCanceled = true; }
		/// <summary>
		/// Averages the positions of the non-null joints and asks the camera manager whether that
		/// point lies in view within TargetedRange. For example, joints at (0,1.7,0) and (0,1.5,0)
		/// average to (0,1.6,0). A null or empty list, no non-null joint, or a missing camera
		/// manager all give false.
		/// </summary>
		bool checkTargeted(List<Joint> jointList)
		{
			if (jointList == null)
			{
				return false;
			}
			if (jointList.Count == 0)
			{
				return false;
			}
			// This initial value is always replaced by the joint average below or the method
			// returns first; it only fixes the variable's type.
			var pos = GameObject.Transform.Position;
			{	// 座標の算出
				vec3 posSum = vec3.Zero;
				uint count = 0;
				jointList.ForEach((joint) =>
				{
					if (joint == null)
					{
						return;
					}
					posSum += joint.Position;
					++count;
				});
				if (count == 0)
				{
					return false;
				}
				pos = posSum / count;
			}
			var cm = CameraManager.Instance;
			if (cm == null)
			{
				return false;
			}
			return cm.isInCameraView(pos, TargetedRange.x, TargetedRange.y, false);
		}
		bool isTargetPlayer()
		{
			var objectManager = ObjectManager.Instance;
			if (objectManager == null)
			{
				return false;
			}
			// True only when the think target is the player object itself. A missing ObjectManager
			// gives false.
			return MyThink.Target == objectManager.getPlayer();
		}
		/// <summary>
		/// Edge tests against the snapshots taken in doUpdate; each is true only on a frame where
		/// the value flips.
		/// </summary>
		bool checkChangeIsTargetPlayer() { return IsOldTargetPlayer != IsTargetPlayer; }
		bool checkChangeIsTargetedUpper() { return IsOldTargetedUpper != IsTargetedUpper; }
		bool checkChangeIsTargetedLower() { return IsOldTargetedLower != IsTargetedLower; }
		/// <summary>
		/// Advances one layer's BlendRate according to its BlendState. In Scissors battle mode both
		/// this layer and the weapon layer must exist, and the weapon layer copies the result;
		/// otherwise only this object's layer is needed. If a required layer is missing, nothing
		/// changes.
		/// </summary>
		void updateBlendRate(int layerIndex)
		{
			bool isLockedGesterNode = false;
			// レイヤーとそのブレンドの状態によって、BlendRateを増減させます。
			var mode = MyThink.BattleMode;
			if (mode == Em3000Think.Mode.Em8000Scissors)
			{
				isLockedGesterNode = true;
			}
			TreeLayer OwnGuardActionLayer = null;
			TreeLayer weaponLayer = null;
			if (isLockedGesterNode)
			{
				if (!isValidMotion(ref OwnGuardActionLayer, ref weaponLayer, layerIndex))
				{
					return;
				}
			}
			else
			{
				if (!isValidMotion(ref OwnGuardActionLayer, layerIndex))
				{
					return;
				}
			}
			// ジェスチャーロックが効いているなら、どっちもブレンド率変更する
			switch (MyDictLayerBlendState[layerIndex])
			{
			case BlendState.None:
				OwnGuardActionLayer.BlendRate = 0;
				break;
			case BlendState.StartBlend:
				// Adds ElapsedSecond/0.33 each frame. At 0.1 s per frame the rate goes 0.3, 0.6,
				// 0.9, then 1.2 is clamped to 1 and the state moves to Blend.
				OwnGuardActionLayer.BlendRate += 1 * (via.Application.ElapsedSecond / BlendRateChangeTime);
				if (OwnGuardActionLayer.BlendRate >= 1)
				{
					OwnGuardActionLayer.BlendRate = 1;
					setBlendState(BlendState.Blend, layerIndex);
				}
				break;
			case BlendState.Blend:
				OwnGuardActionLayer.BlendRate = 1;
				break;
			case BlendState.EndBlend:
				// Mirrors StartBlend. Reaching 0 returns the layer to None, which pins it at 0 on
				// later frames.
				OwnGuardActionLayer.BlendRate -= 1 * (via.Application.ElapsedSecond / BlendRateChangeTime);
				if (OwnGuardActionLayer.BlendRate <= 0)
				{
					OwnGuardActionLayer.BlendRate = 0;
					setBlendState(BlendState.None, layerIndex);
				}
				break;
			}
			if (isLockedGesterNode)
			{
				// Placed after the switch so the weapon layer receives this frame's clamped value.
				weaponLayer.BlendRate = OwnGuardActionLayer.BlendRate;
			}
		}
		/// <summary>
		/// Starts the weapon motion's layer on the same bank and motion IDs that this object's
		/// layer at layerIndex is playing. Nothing happens unless both layers exist.
		/// </summary>
		void syncWeponMotion(int layerIndex)
		{
			TreeLayer ownGuardActionLayer = null;
			TreeLayer weaponLayer = null;
			if (!isValidMotion(ref ownGuardActionLayer, ref weaponLayer, layerIndex))
			{
				return;
			}
			MyWeaponMotion.changeMotionApp(IndexWeaponLayer, ownGuardActionLayer.MotionBankID, ownGuardActionLayer.MotionID, 0, 20);
		}
		/// <summary>
		/// Empties this object's guard layer and the weapon layer, after confirming that the layers
		/// for layerIndex and the weapon exist.
		/// </summary>
		void setEmptyMotion(int layerIndex)
		{
			TreeLayer ownGuardActionLayer = null;
			TreeLayer weaponLayer = null;
			if (!isValidMotion(ref ownGuardActionLayer, ref weaponLayer, layerIndex))
			{
				return;
			}
			MyAction.myMotion.changeMotionAppToEmpty(IndexOwnGuardActionLayer, 20);
			MyWeaponMotion.changeMotionAppToEmpty(IndexWeaponLayer, 20);
		}
		void setBlendState(BlendState state, int layerIndex) { MyDictLayerBlendState[layerIndex] = state; }
		/// <summary>
		/// Both outputs are nulled first, so a caller never sees stale layers on failure. It
		/// returns true only when this object's motion has a non-null layer at layerIndex and the
		/// weapon motion has a non-null layer at IndexWeaponLayer.
		/// </summary>
		bool isValidMotion(ref TreeLayer ownLayer, ref TreeLayer weaponLayer, int layerIndex)
		{
			ownLayer = null;
			weaponLayer = null;
			if (MyAction.myMotion == null)
			{
				return false;
			}
			// The layer count must exceed the index: index 2 needs at least 3 layers.
			if (MyAction.myMotion.getLayerCount() < (layerIndex + 1))
			{
				return false;
			}
			var same = MyAction.myMotion.Layer[layerIndex];
			if (same == null)
			{
				return false;
			}
			if (MyWeaponMotion == null)
			{
				return false;
			}
			if (MyWeaponMotion.getLayerCount() < (IndexWeaponLayer + 1))
			{
				return false;
			}
			var weapon = MyWeaponMotion.Layer[IndexWeaponLayer];
			if (weapon == null)
			{
				return false;
			}
			ownLayer = same;
			weaponLayer = weapon;
			return true;
		}
		bool isValidMotion(ref TreeLayer ownLayer, int layerIndex)
		{
			ownLayer = null;
			if (MyAction.myMotion == null)
			{
				return false;
			}
			if (MyAction.myMotion.getLayerCount() < (layerIndex + 1))
			{
				return false;
			}
			var layer = MyAction.myMotion.Layer[layerIndex];
			if (layer == null)
			{
				return false;
			}
			ownLayer = layer;
			return true;
		}
		//==========================================================
		//
		//                  Sequencer Methods
		//
		//==========================================================
		void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// The walk tag comes from Em3000ActionTag and the rest from this class. Each added
			// hash routes that node's callbacks to the handlers assigned below.
			param.Hashes.Add(Em3000ActionTag.WalkNormalC3B2Final);
			param.Hashes.Add(Tag.OverrideIdle);
			param.Hashes.Add(Tag.ScissorsGesture);
			param.Hashes.Add(Tag.LowerGuardStart);
			param.Hashes.Add(Tag.LowerGuardLoop);
			param.Hashes.Add(Tag.LowerGuardEnd);
			param.Hashes.Add(Tag.UpperGuardStart);
			param.Hashes.Add(Tag.UpperGuardLoop);
			param.Hashes.Add(Tag.UpperGuardEnd);
			param.Hashes.Add(Tag.CoreLoop);
			param.Enter = process_Enter;
			param.Run = process_Run;
			param.Exit = process_Exit;
		}
		/// <summary>
		/// Decoded from tag hashes by getState. None stands for any unmatched hash, and no handler
		/// switch has a case for it.
		/// </summary>
		enum State
		{
			None,
			WalkNormalC3B2Final,
			OverrideIdle,
			ScissorsGesture,
			UpperGuardStart,
			UpperGuardLoop,
			UpperGuardEnd,
			LowerGuardStart,
			LowerGuardLoop,
			LowerGuardEnd,
			CoreLoop,
		}
		/// <summary>
		/// Hashes are computed once when the type initializes, and getState compares incoming tags
		/// against them.
		/// </summary>
		class Tag
		{
			public readonly static uint OverrideIdle = MotionDelegate.makeHash("OverrideIdle");
			public readonly static uint ScissorsGesture = MotionDelegate.makeHash("ScissorsGesture");
			public readonly static uint UpperGuardStart = MotionDelegate.makeHash("UpperGuardStart");
			public readonly static uint UpperGuardLoop = MotionDelegate.makeHash("UpperGuardLoop");
			public readonly static uint UpperGuardEnd = MotionDelegate.makeHash("UpperGuardEnd");
			public readonly static uint LowerGuardStart = MotionDelegate.makeHash("LowerGuardStart");
			public readonly static uint LowerGuardLoop = MotionDelegate.makeHash("LowerGuardLoop");
			public readonly static uint LowerGuardEnd = MotionDelegate.makeHash("LowerGuardEnd");
			public readonly static uint CoreLoop = MotionDelegate.makeHash("CoreLoop");
		}
		/// <summary>
		/// FSM variable hashes written through setBoolToMotionFsmVariable.
		/// </summary>
		class Variable
		{
			public readonly static uint bEnd = MotionDelegate.makeHash("bEnd");
			public readonly static uint bStartGesture = MotionDelegate.makeHash("bStartGesture");
			public readonly static uint bStartUpper = MotionDelegate.makeHash("bStartUpper");
			public readonly static uint bStartLower = MotionDelegate.makeHash("bStartLower");
			public readonly static uint bStartCore = MotionDelegate.makeHash("bStartCore");
			public readonly static uint bEndCore = MotionDelegate.makeHash("bEndCore");
		}
		/// <summary>
		/// Per-layer blend phase: None holds 0, StartBlend ramps up, Blend holds 1, and EndBlend
		/// ramps down and then returns to None.
		/// </summary>
		enum BlendState
		{
			None,
			StartBlend,
			Blend,
			EndBlend,
		}
		/// <summary>
		/// Clears the cancel flag for every tag, sets the active flags on Start and gesture nodes,
		/// and copies most nodes' motion to the weapon layer. CoreLoop instead starts the blend-in
		/// on its own layer.
		/// </summary>
		void process_Enter(MotionDelegate.HandlerArg arg)
		{
			var state = getState(arg);
			IsCanceled = false;
			switch (state)
			{
			case State.WalkNormalC3B2Final:
				// Reset so the Run calls after entering the walk node test isInCommonLoop again.
				MyIsStartBlend = false;
				break;
			case State.OverrideIdle:
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.ScissorsGesture:
				IsActiveGesture = true;
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.UpperGuardStart:
				IsActiveUpperGuard = true;
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.UpperGuardLoop:
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.UpperGuardEnd:
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.LowerGuardStart:
				IsActiveLowerGuard = true;
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.LowerGuardLoop:
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.LowerGuardEnd:
				syncWeponMotion(arg.LayerIndex);
				break;
			case State.CoreLoop:
				IsActiveCoreLoop = true;
				setBlendState(BlendState.StartBlend, arg.LayerIndex);
				break;
			}
		}
		/// <summary>
		/// Per-frame work for tagged nodes: the walk node decides the blend start and the guard
		/// triggers, and the guard loops raise bEnd once their body area is no longer targeted.
		/// </summary>
		void process_Run(MotionDelegate.HandlerArg arg)
		{
			var state = getState(arg);
			switch (state)
			{
			case State.WalkNormalC3B2Final:
				// The whole walk branch is skipped while the core loop is active.
				if (!IsActiveCoreLoop)
				{
					// Until the smooth animation reaches its common loop, the layer is held at
					// None. Once it does, StartBlend is set and latched by MyIsStartBlend.
					if (!MyIsStartBlend && MyAction.mySmoothAnim != null)
					{
						if (MyAction.mySmoothAnim.isInCommonLoop)
						{
							setBlendState(BlendState.StartBlend, arg.LayerIndex);
							MyIsStartBlend = true;
						}
						else
						{
							setBlendState(BlendState.None, arg.LayerIndex);
						}
					}
					// Guards are only triggered or cancelled while this layer is blending and no
					// gesture plays. An already active guard is checked for cancellation before
					// any new guard can start.
					if (MyDictLayerBlendState[arg.LayerIndex] != BlendState.None && !IsActiveGesture)
					{
						if (IsActiveUpperGuard)
						{
							if (!IsTargetedUpper)
							{
								notifyCancel();
							}
						}
						else if (IsActiveLowerGuard)
						{
							if (!IsTargetedLower)
							{
								notifyCancel();
							}
						}
						// どっちもTargetedなら、上半身への鯖折りが優先されるんで、
						// 下半身ちぎりのTrueは上の上半身鯖折りのTrueが
						// こっちを上書きしない限りは処理されないんだよ
						else if (IsTargetedUpper)
						{
							MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bStartUpper, true, IndexOwnGuardActionLayer);
						}
						else if (IsTargetedLower)
						{
							MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bStartLower, true, IndexOwnGuardActionLayer);
						}
					}
				}
				break;
			case State.UpperGuardLoop:
				if (!IsTargetedUpper)
				{
					// Raised on every frame the upper area is not targeted, so the FSM can leave
					// the loop.
					MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bEnd, true, IndexOwnGuardActionLayer);
				}
				break;
			case State.LowerGuardLoop:
				if (!IsTargetedLower)
				{
					MyAction.myMotionManager.setBoolToMotionFsmVariable(Variable.bEnd, true, IndexOwnGuardActionLayer);
				}
				break;
			case State.LowerGuardEnd:
				break;
			case State.CoreLoop:
				break;
			}

			// ブレンド値変えるのはどんな時でも必要だからね。
			if (arg.LayerIndex != 0)
				updateBlendRate(arg.LayerIndex);
		}
		/// <summary>
		/// Leaving the walk node starts the blend-out unless the layer never started blending. End
		/// nodes clear the active flags set on their Start Enter, and leaving CoreLoop clears its
		/// flag and blends out.
		/// </summary>
		void process_Exit(MotionDelegate.HandlerArg arg)
		{
			var state = getState(arg);
			switch (state)
			{
			case State.WalkNormalC3B2Final:
				if (MyDictLayerBlendState[arg.LayerIndex] == BlendState.None)
				{
					break;
				}
				setBlendState(BlendState.EndBlend, arg.LayerIndex);
				break;
			case State.ScissorsGesture:
				IsActiveGesture = false;
				break;
			case State.UpperGuardEnd:
				IsActiveUpperGuard = false;
				break;
			case State.LowerGuardEnd:
				IsActiveLowerGuard = false;
				break;
			case State.CoreLoop:
				IsActiveCoreLoop = false;
				setBlendState(BlendState.EndBlend, arg.LayerIndex);
				break;
			}
		}
		/// <summary>
		/// Matches the tag hash in order against the registered hashes; an unregistered hash gives
		/// None.
		/// </summary>
		State getState(MotionDelegate.HandlerArg arg)
		{
			if (arg.TagHash == Em3000ActionTag.WalkNormalC3B2Final) return State.WalkNormalC3B2Final;
			if (arg.TagHash == Tag.OverrideIdle) return State.OverrideIdle;
			if (arg.TagHash == Tag.ScissorsGesture) return State.ScissorsGesture;
			if (arg.TagHash == Tag.LowerGuardStart) return State.LowerGuardStart;
			if (arg.TagHash == Tag.LowerGuardLoop) return State.LowerGuardLoop;
			if (arg.TagHash == Tag.LowerGuardEnd) return State.LowerGuardEnd;
			if (arg.TagHash == Tag.UpperGuardStart) return State.UpperGuardStart;
			if (arg.TagHash == Tag.UpperGuardLoop) return State.UpperGuardLoop;
			if (arg.TagHash == Tag.UpperGuardEnd) return State.UpperGuardEnd;
			if (arg.TagHash == Tag.CoreLoop) return State.CoreLoop;
			return State.None;
		}
	}
}
