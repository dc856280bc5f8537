/*
 * Turns command names into hashed IDs and keeps one CommandGroup per ID, built from CommandInfoSet
 * components on prefabs instantiated in doStart. Each update either hands the whole frame to the
 * newest handler on a stack of external updaters, or polls the pad for each group. In the second
 * case, groups that have their own per-command handler are filled through request instead.
 * Permitters are then applied, and groups that depend on other commands are re-evaluated until no
 * request state changes. Requests for IDs with no registered group borrow groups from a fixed pool
 * of 64, which are released at the start of the next update. Queries on unknown IDs return false
 * or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using via;
using via.attribute;
using via.gui;
using via.render;
using debug = via.debug;


namespace app.Command
{
	/// <summary>
	/// コマンド更新クラス
	/// </summary>
	[UpdateOrder(-30)]
	public class CommandUpdater : DoomsBehavior
	{
		/// <summary>
		/// Capacity of the temporary group pool, and so the largest number of distinct unregistered
		/// IDs that request can hold within one update.
		/// </summary>
		private static readonly int TempCommandPoolSize = 64;

		// 使用するパッド番号
		private int PadNo;

		// 現在の外部更新ハンドラ
		private Action<CommandUpdater> _CurrentExternalUpdaterHandler;
		// 外部からのリクエストを受け付けるか
		private bool _IsEnableExternalUpdate;

		/// <summary>
		/// Prefabs instantiated in doStart; each instance is kept only if it carries a
		/// CommandInfoSet.
		/// </summary>
		[DataMember]
		private List<Prefab> CommandPrefabs = new List<Prefab>();
		private List<GameObject> CommandInstances = new List<GameObject>();
		/// <summary>
		/// A set's index in this list is the number given to every Command built from it, and
		/// removeCommandSet later uses that number to strip the set's commands.
		/// </summary>
		private List<CommandInfoSet> UseCommandSet = new List<CommandInfoSet>();
		/// <summary>
		/// Registered groups keyed by name hash; all names of one CommandInfo share a single
		/// Command object.
		/// </summary>
		private Dictionary<uint, CommandGroup> _Commands = new Dictionary<uint, CommandGroup>();
		/// <summary>
		/// Temporary groups handed out during the current update; its Count is also the next free
		/// slot in TempCommandPool.
		/// </summary>
		private Dictionary<uint, CommandGroup> TempCommands = new Dictionary<uint, CommandGroup>(TempCommandPoolSize);
		private List<CommandGroup> TempCommandPool = new List<CommandGroup>(TempCommandPoolSize);
		/// <summary>
		/// Every group created by registerCommand, in creation order; nothing here removes entries.
		/// </summary>
		private List<CommandGroup> _DebugCommands = new List<CommandGroup>();
		/// <summary>
		/// Stack of external handlers with the newest at the front; the front entry is mirrored in
		/// _CurrentExternalUpdaterHandler.
		/// </summary>
		private LinkedList<Action<CommandUpdater>> _ExternalUpdaterHandlers = new LinkedList<Action<CommandUpdater>>();
		/// <summary>
		/// Per-ID checks run by applyPermitter; a false result resets that group.
		/// </summary>
		private Dictionary<uint, Func<bool>> _InternalCommandPermitters = new Dictionary<uint, Func<bool>>();
		/// <summary>
		/// Per-ID handlers that update calls for that command instead of reading the pad.
		/// </summary>
		private Dictionary<uint, Action<CommandUpdater>> ExternalGroupUpdaters = new Dictionary<uint, Action<CommandUpdater>>();

		/// <summary>
		/// コマンド名をIDに変換する
		/// </summary>
		/// <param name="commandName"></param>
		/// <returns></returns>
		public static uint commandNameToId(string commandName)
		{
			// If two distinct names hash to the same ID, registerCommand logs an error and skips
			// the later name.
			return str.makeHash(commandName);
		}

		/// <summary>
		/// コマンドがリクエストされているか
		/// </summary>
		public bool isRequested(uint commandId)
		{
			CommandGroup commandGroup = getCommandGroup(commandId);
			// Registered groups are looked up before temporary ones, and an unknown ID reads as
			// not requested.
			return commandGroup != null && commandGroup.IsRequested;
		}

		public float getStickForce(uint commandId)
		{
			CommandGroup commandGroup = getCommandGroup(commandId);
			if(commandGroup != null)
				return commandGroup.StickForce;

			return 0f;
		}

		public float getStickValue(uint commandId)
		{
			CommandGroup commandGroup = getCommandGroup(commandId);
			if(commandGroup != null)
				return commandGroup.StickValue;

			return 0f;
		}

		public float getStickDirection(uint commandId)
		{
			float localDir = getStickDirectionLocal(commandId);
			// Body yaw in degrees is added to the local stick angle; for example, yaw 90 and local
			// 300 sum to 390 before normalizeDeg wraps it.
			float bodyDir = math.rad2deg(GameObject.Transform.EulerAngle.y);
			return MathEx.normalizeDeg(bodyDir + localDir);
		}

		public float getStickDirectionLocal(uint commandId)
		{
			CommandGroup commandGroup = getCommandGroup(commandId);
			if(commandGroup != null)
				return commandGroup.StickDirection;

			return 0f;
		}

		/// <summary>
		/// カメラの向きを考慮したスティックの方向
		/// </summary>
		public float getStickDirectionForCharaDirection(uint commandId)
		{
			float stickDir = getStickDirection(commandId);
			// Under an external updater the camera is ignored and the body-based direction from
			// getStickDirection is returned.
			if(isUpdatedByExternal())
				return stickDir;

			float cameraDir = 0f;
			Camera camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			if(camera != null)
			{
				// Camera heading on the XZ plane, taken from the negated Z axis; with no main
				// camera it stays 0, so the stick angle is used unrotated.
				cameraDir = MathEx.xzAngleDeg(-camera.GameObject.Transform.AxisZ);
			}
			// Here the local angle is offset by the camera heading instead of the body yaw that
			// getStickDirection uses.
			return MathEx.normalizeDeg(getStickDirectionLocal(commandId) + cameraDir);
		}

		/// <summary>
		/// カメラの向きを考慮したスティックのローカル方向
		/// </summary>
		public float getStickDirectionLocalForCharaDirection(uint commandId)
		{
			float stickDir = getStickDirectionLocal(commandId);
			if(isUpdatedByExternal())
				return stickDir;

			float cameraDir = 0f;
			Camera camera = SingletonBehavior<CameraManager>.Instance.mainCamera;
			if(camera != null)
			{
				cameraDir = MathEx.xzAngleDeg(-camera.GameObject.Transform.AxisZ);
			}
			// The camera-relative angle minus the body's own XZ heading gives an angle relative to
			// the body; for example, stick 0, camera 90 and body 30 give 60 before normalizing.
			return MathEx.normalizeDeg(stickDir + cameraDir - MathEx.xzAngleDeg(GameObject.Transform.AxisZ));
		}

		public float getAnalogButtonValue(uint commandId)
		{
			CommandGroup commandGroup = getCommandGroup(commandId);
			if(commandGroup != null)
				return commandGroup.AnalogButtonValue;

			return 0f;
		}

		public int getCommandInfoSetNum()
		{
			return UseCommandSet.Count;
		}

		public void setActiveOnGlobalPause(bool isActive)
		{
			// Inverted: passing true clears the inherited isEnablePause flag.
			isEnablePause = !isActive;
		}

		/// <summary>
		/// コマンドのセットを差し替える
		/// </summary>
		/// <param name="index"></param>
		/// <param name="infoSet"></param>
		public void replaceCommandInfoSet(int index, CommandInfoSet infoSet)
		{
			// Only the upper bound is checked; the slot must already exist, so this cannot add a
			// new set.
			if(index >= getCommandInfoSetNum())
			{
				debug.errorLine("Failed to replace commannd set: index is " + index + ",but size is " + getCommandInfoSetNum());
				return;
			}

			// Commands tagged with this index are stripped from every group before the new set
			// registers under the same index. Groups that only the old set filled stay in
			// _Commands.
			removeCommandSet(index);
			UseCommandSet[index] = infoSet;
			registerCommandSet(index);
		}

		public void setInternalCommandPermitter(uint commandId, Func<bool> handler)
		{
			// One permitter per ID; setting it again replaces the previous one.
			_InternalCommandPermitters[commandId] = handler;
		}

		public void clearInternalCommandPermitter(uint commandId)
		{
			_InternalCommandPermitters.Remove(commandId);
		}

		public bool isUpdatedByExternal()
		{
			return _CurrentExternalUpdaterHandler != null;
		}

		public bool isUpdatedBy(Action<CommandUpdater> handler)
		{
			return _CurrentExternalUpdaterHandler == handler;
		}

		/// <summary>
		/// 外部更新ハンドラを追加する
		/// </summary>
		public void pushExternalUpdater(Action<CommandUpdater> handler)
		{
			if(handler == null)
				return;

			// The newest handler takes over at once, and the same handler may be pushed more than
			// once.
			_ExternalUpdaterHandlers.AddFirst(handler);
			_CurrentExternalUpdaterHandler = handler;
		}

		/// <summary>
		/// 外部更新ハンドラを削除する
		/// </summary>
		public void removeExternalUpdater(Action<CommandUpdater> handler)
		{
			if(handler == null)
				return;

			if(_ExternalUpdaterHandlers.First == null)
				return;

			// LinkedList.Remove drops only the first matching entry, so a handler pushed twice
			// stays on the stack until it is removed twice. Afterwards the front entry, or null,
			// becomes current.
			_ExternalUpdaterHandlers.Remove(handler);
			var first = _ExternalUpdaterHandlers.First;
			if(first != null)
			{
				_CurrentExternalUpdaterHandler = first.Value;
				return;
			}
			_CurrentExternalUpdaterHandler = null;
		}

		public void setExternalUpdaterForCommand(uint commandId, Action<CommandUpdater> handler)
		{
			if(handler == null)
				return;

			// One handler per ID; a null handler is ignored rather than clearing the entry.
			ExternalGroupUpdaters[commandId] = handler;
		}

		public void unsetExternalUpdaterForCommand(uint commandId)
		{
			ExternalGroupUpdaters.Remove(commandId);
		}

		public void request(uint commandId)
		{
			request(commandId, 0f, 0f, 0f);
		}

		/// <summary>
		/// 外部更新中にコマンドをリクエストする
		/// </summary>
		public void request(uint commandId, float stickValue, float stickDir, float analogButtonValue)
		{
			// Requests count only inside a handler call made by update, since
			// _IsEnableExternalUpdate is raised just for that call. On top of that, the updater
			// must be in full external mode or this ID must have its own group updater; any other
			// request is silently dropped.
			if(!isUpdatedByExternal() && !ExternalGroupUpdaters.ContainsKey(commandId))
				return;

			if(!_IsEnableExternalUpdate)
				return;

			CommandGroup commandGroup = getCommandGroup(commandId);
			if(commandGroup == null)
			{
				// 一時コマンドを割り当てる
				int tempIndex = TempCommands.Count;
				if(tempIndex < TempCommandPool.Count)
				{
					commandGroup = TempCommandPool[tempIndex];
					TempCommands[commandId] = commandGroup;
				}
				else
				{
					// Once 64 distinct unregistered IDs are in use, further new IDs are dropped
					// with an error until the next update.
					debug.errorLine("Failed to accept temporary command request!");
				}
			}

			if(commandGroup != null)
				commandGroup.request(stickValue, stickDir, analogButtonValue);
		}

		public void ForEach(Action<uint> handler)
		{
			// Only registered IDs are visited; temporary ones are not.
			foreach(uint commandId in _Commands.Keys)
			{
				handler(commandId);
			}
		}

		protected override void doAwake()
		{
			// The whole pool is built here, so request never allocates groups.
			for(int i = 0; i < TempCommandPoolSize; ++i)
			{
				TempCommandPool.Add(new CommandGroup("Temp"));
			}
		}

		protected override void doStart()
		{
			for(int i = 0; i < CommandPrefabs.Count; ++i)
			{
				if(CommandPrefabs[i] == null || !CommandPrefabs[i].Valid)
					continue;

				// Instances are created at the origin; those without a CommandInfoSet are
				// destroyed, and kept ones are parented under this object.
				GameObject instance = CommandPrefabs[i].instantiate(vec3.Zero);
				CommandInfoSet infoSet = instance.getComponent<CommandInfoSet>();
				if(infoSet == null)
				{
					GameObject.destroy(instance);
				}
				else
				{
					instance.Transform.Parent = GameObject.Transform;
					CommandInstances.Add(instance);
					UseCommandSet.Add(infoSet);
				}
			}

			// Each set registers with its list index as the command number.
			for(int i = 0; i < UseCommandSet.Count; ++i)
			{
				registerCommandSet(i);
			}
		}

		public override void update()
		{
			// Without a PadManager nothing runs, not even the release of temporary groups.
			if(SingletonBehavior<PadManager>.Instance == null)
				return;

			// 一時コマンドのリセット
			foreach(CommandGroup commandGroup in TempCommands.Values)
			{
				// Last update's temporary groups are reset and released so their pool slots can be
				// handed out again.
				commandGroup.reset();
			}
			TempCommands.Clear();

			// 外部から更新される場合
			if(isUpdatedByExternal())
			{
				// In full external mode every registered group is cleared and the top handler
				// refills them through request. The pad, group updaters, permitters and the
				// dependency pass are all skipped.
				foreach(CommandGroup commandGroup in _Commands.Values)
				{
					commandGroup.reset();
				}
				_IsEnableExternalUpdate = true;
				_CurrentExternalUpdaterHandler(this);
				_IsEnableExternalUpdate = false;
				return;
			}

			Pad pad = SingletonBehavior<PadManager>.Instance.getPad(PadNo);
			bool isAnyRequested = false;

			foreach(KeyValuePair<uint, CommandGroup> pair in _Commands)
			{
				CommandGroup commandGroup = pair.Value;
				Action<CommandUpdater> handler = null;
				// A group with its own updater is cleared and filled by that handler instead of
				// being read from the pad.
				if(ExternalGroupUpdaters.TryGetValue(pair.Key, out handler))
				{
					commandGroup.reset();
					_IsEnableExternalUpdate = true;
					handler(this);
					_IsEnableExternalUpdate = false;
				}
				else
				{
					commandGroup.update(pad);
				}

				// The permitter runs before the request is counted, so a refused command does not
				// raise isAnyRequested.
				applyPermitter(pair.Key, commandGroup);
				if(commandGroup.IsRequested)
					isAnyRequested = true;
			}

			// 他のコマンドに依存するものは変化がなくなるまで更新する
			bool isChanged = true;
			// Dependent groups are re-evaluated until a whole round changes no request state. This
			// lets a chain settle over several rounds whatever the dictionary order; for example,
			// if A depends on B and B on C, a change in C can reach A only in a later round.
			while(isChanged)
			{
				isChanged = false;
				foreach(KeyValuePair<uint, CommandGroup> pair in _Commands)
				{
					CommandGroup commandGroup = pair.Value;
					if(commandGroup.IsDependOnOtherCommand)
					{
						bool prevRequested = commandGroup.IsRequested;
						// The lookup goes through isRequested, so a dependency may also name a
						// temporary group.
						commandGroup.updateDependOnOtherCommand(isAnyRequested, commandId => isRequested(commandId));
						applyPermitter(pair.Key, commandGroup);
						if(prevRequested != commandGroup.IsRequested)
							isChanged = true;
						// Only a rise sets isAnyRequested; a group that drops its request does not
						// clear it.
						if(!prevRequested && commandGroup.IsRequested)
							isAnyRequested = true;
					}
				}

				foreach(KeyValuePair<uint, CommandGroup> pair in _Commands)
				{
					CommandGroup commandGroup = pair.Value;
					if(commandGroup.IsDependOnOtherCommand)
					{
						bool prevRequested = commandGroup.IsRequested;
						// This second pass sees the isAnyRequested value from the first pass; its
						// changes force another round but never raise isAnyRequested.
						commandGroup.updateAnyCommandNotSatisfied(isAnyRequested);
						applyPermitter(pair.Key, commandGroup);
						if(prevRequested != commandGroup.IsRequested)
							isChanged = true;
					}
				}
			}
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
			// Dropping the stack here means no handler outlives this component.
			_CurrentExternalUpdaterHandler = null;
			_ExternalUpdaterHandlers.Clear();
		}

		/// <summary>
		/// コマンドグループを取得する
		/// </summary>
		private CommandGroup getCommandGroup(uint commandId)
		{
			CommandGroup commandGroup = null;
			// A registered group shadows a temporary one with the same ID.
			if(_Commands.ContainsKey(commandId))
			{
				commandGroup = _Commands[commandId];
			}
			else if(TempCommands.ContainsKey(commandId))
			{
				commandGroup = TempCommands[commandId];
			}
			return commandGroup;
		}

		/// <summary>
		/// コマンドのセットを登録する
		/// </summary>
		/// <param name="index"></param>
		private void registerCommandSet(int index)
		{
			CommandInfoSet infoSet = UseCommandSet[index];
			if(infoSet != null)
			{
				// The set's index is passed along so every Command built from it carries that
				// number.
				infoSet.ForEach(info => registerCommand(info, index));
			}
		}

		/// <summary>
		/// コマンドを登録する
		/// </summary>
		/// <param name="info"></param>
		/// <param name="number"></param>
		private void registerCommand(CommandInfo info, int number)
		{
			// One Command is built per info and shared by all of its names.
			var command = createCommand(info, number);

			info.Names.ForEach(commandName => {
				var commandID = commandNameToId(commandName);
				CommandGroup commandGroup = null;
				_Commands.TryGetValue(commandID, out commandGroup);

				if(commandGroup == null)
				{
					// The first name seen for a hash creates the group, which is also listed in
					// _DebugCommands.
					commandGroup = new CommandGroup(commandName);
					_Commands[commandID] = commandGroup;
					_DebugCommands.Add(commandGroup);
				}
				else if(commandGroup.Name != commandName)
				{
					// Same hash, different name: an error is logged and only this name is skipped,
					// since return leaves just the lambda; the info's other names still get the
					// command.
					debug.errorLine("Command ID conflicts between " + commandGroup.Name + " and " + commandName);
					return; // Name conflict
				}

				commandGroup.add(command);
			});
		}

		/// <summary>
		/// 条件を追加する
		/// </summary>
		/// <param name="info"></param>
		/// <param name="number"></param>
		/// <returns></returns>
		private Command createCommand(CommandInfo info, int number)
		{
			// This number is what removeRelatedCommand matches when the set is removed.
			var command = new Command(number);
			info.Conditions.ForEach(condition => {
				command.addCondition(condition);
			});
			return command;
		}

		/// <summary>
		/// コマンドのセットを削除する
		/// </summary>
		/// <param name="index"></param>
		private void removeCommandSet(int index)
		{
			// とりあえず全てのコマンドを検索するようにする
			foreach(CommandGroup commandGroup in _Commands.Values)
			{
				// Every registered group is visited because _Commands keeps no mapping from a set
				// to its groups.
				commandGroup.removeRelatedCommand(index);
			}
		}

		/// <summary>
		/// パーミッションの適応
		/// </summary>
		/// <param name="commandId"></param>
		/// <param name="commandGroup"></param>
		private void applyPermitter(uint commandId, CommandGroup commandGroup)
		{
			// リクエストされていない or 強制で応答を確認しないものでない
			if(!commandGroup.IsRequested && !commandGroup.IsForceCheckPermitter)
				return;

			// Groups that are neither requested nor forced to check were skipped above. With no
			// permitter for the ID the group is left as it is.
			Func<bool> permitter = null;
			if(_InternalCommandPermitters.ContainsKey(commandId))
			{
				// 許可されていないのでリセットして終了
				permitter = _InternalCommandPermitters[commandId];
				if(!permitter())
				{
					// A refusal resets the group, which is how a denied command is withdrawn for
					// this update.
					commandGroup.reset();
				}
			}
		}
	}
}

namespace app
{
	/// <summary>
	/// UIコマンド更新クラス
	/// </summary>
	[UpdateOrder(-30)]
	public class UICommandUpdater : app.Command.CommandUpdater
	{
	}
}
