// Engine stand-in for the engine's state machines: via.fsm.Fsm (and the states of via.motion.MotionFsm,
// the same mechanism, a layer for a core), their actions (via.fsm.Action) and conditions. A state
// machine's asset is engine data, so scene data gives its states, each with its actions and their
// fields and its transitions with their conditions (a list item names its class):
//   via.fsm.Fsm
//     + States Name=STATE                       the first state is the one the machine starts in
//       ++ Actions CLASS [FIELD=VALUE ...]      a via.fsm.Action subclass
//       ++ Transitions To=STATE                 taken when all its conditions hold
//         +++ Conditions CLASS [FIELD=VALUE ...] a via.fsm.Condition subclass
// Each frame (Loop.cs) but while via.fsm.FsmManager.setPause(true) holds them, every enabled, executing Fsm on a running GameObject
// first, before the behaviours' update (PreFrame), gives the actions of each core's current state, one
// with no state requested, preupdate (the game's actions set think states and orders and test areas
// there, for the behaviours' update of the same frame); then, after the behaviours' update (Frame), it
// takes a requested state (setCurrentState, restart) or, the first time, its first state (a core, a
// motion fsm's layer, the first of the states given its Layer=N, core 0 those given none): the
// state's actions get prestart(ActionArg), then start; otherwise its actions get update (all of the
// state's actions one step, then the next); ended ones too get preupdate and update until the state is left (the game's
// actions read DoneAction there). An action ends by
// notifyActionEnd or notifyActionFailed; every action started gets end when its state is left.
// Then the first transition whose conditions all hold is taken. ConditionTrue holds;
// ConditionNodeWorkEnd and ConditionAllActionNodeWorkEnd hold when every action of the state has
// ended, the Failed ones when one (all) failed; the game's own conditions answer by their evaluate.
// State ids are the states' places in the asset, from 1 (0: no state).
// A machine whose scene data sets UseExecuteOnScene=true starts its cores executing as ExecuteOnScene says
// (ExecuteOnScene=false: idle until the game's setExecute(true)); else executing.
// A machine's resources (its states) are there from its first step, once its object's folder has loaded it: then, before
// its cores step, its ResourceLoadedDelegate is called for each core (fsm, core id), and again at the next step after
// another delegate is set on it (SaveData restores a saved state so). A state asked for with ForceExecute (or the
// force_execute argument) sets its core executing.
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.fsm;

namespace StandIn
{
	public static class StateMachines
	{
		/// <summary>A state of scene data: its actions and its transitions.</summary>
		public sealed class State
		{
			public string Name = "";
			public uint Layer;
			public readonly List<via.fsm.Action> Actions = new List<via.fsm.Action>();
			public readonly List<Transition> Transitions = new List<Transition>();
		}

		public sealed class Transition
		{
			public string To = "";
			public readonly List<Condition> Conditions = new List<Condition>();
		}

		sealed class Run
		{
			public Machine Machine;
			public via.fsm.Action Action;
			public ActionArg Arg;
			public uint Core;
			public bool Done, Failed;
		}

		sealed class Core
		{
			public State State;
			public List<Run> Runs = new List<Run>();
			public string Request;
			public bool Started, Execute;
		}

		sealed class Machine
		{
			public Fsm Fsm;
			public Delegate Told;
			public readonly List<State> States = new List<State>();
			public readonly Dictionary<uint, Core> Cores = new Dictionary<uint, Core>();
			public bool Stepping;

			public Core Core(uint id)
			{
				if (!Cores.TryGetValue(id, out var core))
					Cores[id] = core = new Core { Execute = !Dispatcher.Get(Fsm, "via.fsm.Fsm::UseExecuteOnScene", false) || Dispatcher.Get(Fsm, "via.fsm.Fsm::ExecuteOnScene", false) };
				return core;
			}
		}

		static readonly Dictionary<object, Machine> machines = new Dictionary<object, Machine>(ReferenceEqualityComparer.Instance);
		static bool paused;
		static readonly Dictionary<object, Run> runs = new Dictionary<object, Run>(ReferenceEqualityComparer.Instance);

		static Machine Of(object fsm)
		{
			lock (machines)
			{
				if (!machines.TryGetValue(fsm, out var m))
					machines[fsm] = m = new Machine { Fsm = (Fsm)fsm };
				return m;
			}
		}

		static Run RunOf(object key)
		{
			lock (runs)
				return key != null && runs.TryGetValue(key, out var r) ? r : null;
		}

		/// <summary>Preupdates the current states of every enabled state machine of the running GameObjects, once a frame before the behaviours' update.</summary>
		public static void PreFrame()
		{
			foreach (var m in Stepping())
				foreach (var core in m.Cores.Values.Where(c => c.Execute && c.Started && c.Request == null).ToList())
					foreach (var run in core.Runs.ToList())
						Call(run, "preupdate", () => run.Action.preupdate(run.Arg));
		}

		/// <summary>Steps every enabled state machine of the running GameObjects, once a frame after the behaviours' update.</summary>
		public static void Frame()
		{
			foreach (var m in Stepping())
				Step(m);
		}

		static List<Machine> Stepping()
		{
			if (paused)
				return new List<Machine>();
			return World.Objects.SelectMany(World.Running).OfType<Fsm>().Where(Woken)
				.Where(fsm => Dispatcher.Get(fsm, "via.fsm.Fsm::Enabled", true) && !Dispatcher.Get(fsm, "via.fsm.Fsm::Paused", false)).Select(Of).ToList();
		}

		/// <summary>An object loaded during a frame steps its state machines once its behaviours woke, as the engine loads an object before it updates it.</summary>
		static bool Woken(Fsm fsm)
		{
			return !World.Running(fsm.GameObject).OfType<via.Behavior>().Any(b => World.Of(b) is World.Part p && p.Enabled && !p.Awoken);
		}

		static void Step(Machine m)
		{
			foreach (uint layer in m.States.Select(s => s.Layer).Distinct())
				m.Core(layer);
			if (Dispatcher.Get<void__via_fsm_Fsm____u32_>(m.Fsm, "via.fsm.Fsm::ResourceLoadedDelegate", null) is var loaded && loaded != null && loaded != m.Told)
			{
				m.Told = loaded;
				foreach (uint id in m.Cores.Keys.ToList())
					try
					{
						loaded(m.Fsm, id);
					}
					catch (Exception e)
					{
						Loop.Fault("via.fsm.Fsm::ResourceLoadedDelegate", e);
					}
			}
			m.Stepping = true;
			try
			{
				foreach (var (id, core) in m.Cores.ToList())
				{
					if (!core.Execute)
						continue;
					if (core.Request != null)
						Enter(m, core, Find(m, core.Request, id));
					else if (!core.Started)
						Enter(m, core, m.States.FirstOrDefault(s => s.Layer == id));
					else
						foreach (var run in core.Runs.ToList())
							Call(run, "update", () => run.Action.update(run.Arg));
					if (core.State?.Transitions.FirstOrDefault(t => t.Conditions.All(c => Holds(m, core, c))) is Transition taken)
						Enter(m, core, Find(m, taken.To, id));
				}
			}
			finally
			{
				m.Stepping = false;
			}
		}

		/// <summary>The core's state of that name (a motion fsm's layers may each hold a state of the same name).</summary>
		static State Find(Machine m, string name, uint core)
		{
			return m.States.FirstOrDefault(s => s.Name == name && s.Layer == core);
		}

		/// <summary>Leaves the core's state (its actions end) and enters the next (its actions start).</summary>
		static void Enter(Machine m, Core core, State next)
		{
			core.Request = null;
			core.Started = true;
			if (next == null)
				return;
			Leave(core);
			core.State = next;
			foreach (var c in next.Transitions.SelectMany(t => t.Conditions))
				c.clearCondition(Arg(new ContentArg(), m));
			foreach (var action in next.Actions)
			{
				var run = new Run { Machine = m, Action = action, Arg = Arg(new ActionArg(), m), Core = m.Cores.First(p => p.Value == core).Key };
				lock (runs)
					runs[run.Arg] = run;
				core.Runs.Add(run);
			}
			foreach (var run in core.Runs.ToList())
				Call(run, "prestart", () => run.Action.prestart(run.Arg));
			foreach (var run in core.Runs.ToList())
				if (!run.Done)
					Call(run, "start", () => run.Action.start(run.Arg));
		}

		static void Leave(Core core)
		{
			var left = core.Runs;
			core.Runs = new List<Run>();
			core.State = null;
			foreach (var run in left)
			{
				Call(run, "end", () => run.Action.end(run.Arg));
				lock (runs)
					foreach (var key in runs.Where(p => p.Value == run).Select(p => p.Key).ToList())
						runs.Remove(key);
			}
		}

		static T Arg<T>(T arg, Machine m) where T : ContentArg
		{
			arg.OwnerComponent = m.Fsm;
			arg.OwnerGameObject = m.Fsm.GameObject;
			return arg;
		}

		static bool Holds(Machine m, Core core, Condition c)
		{
			var arg = Arg(new ConditionArg(), m);
			arg.NodeWorkEnd = arg.AllActionNodeWorkEnd = core.Runs.All(r => r.Done && !r.Failed);
			arg.NodeWorkFailed = core.Runs.Any(r => r.Failed);
			arg.AllActionNodeWorkFailed = core.Runs.Count > 0 && core.Runs.All(r => r.Failed);
			try
			{
				return c.evaluate(arg);
			}
			catch (Exception e)
			{
				Loop.Fault(c.GetType().FullName + "::evaluate", e);
				return false;
			}
		}

		static void Call(Run run, string name, System.Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				Loop.Fault($"{run.Action.GetType().FullName}::{name}", e);
			}
		}

		/// <summary>Asks for a state of a core: entered at once when immediate and the machine is not stepping, else at its next step.</summary>
		public static void Request(Fsm fsm, string name, uint core, bool immediate, bool force = false)
		{
			var m = Of(fsm);
			var c = m.Core(core);
			c.Execute |= force;
			if (immediate && !m.Stepping)
				Enter(m, c, Find(m, name, core));
			else
				c.Request = name;
		}

		/// <summary>The core (a motion fsm's layer) whose state runs the action of this argument.</summary>
		public static uint CoreOf(ActionArg arg)
		{
			return RunOf(arg)?.Core ?? 0;
		}

		static string NameOf(Machine m, uint id)
		{
			return id >= 1 && id <= m.States.Count ? m.States[(int)id - 1].Name : null;
		}

		static uint IdOf(Machine m, State s)
		{
			return s == null ? 0 : (uint)m.States.IndexOf(s) + 1;
		}

		/// <summary>setCurrentState's forms: (name | id [, info] | info [, core] [, immediate [, force]]) and the motion fsm's (name | info, layer, frames …).</summary>
		static object SetState(object self, object[] a)
		{
			var m = Of(self);
			string name = a[0] is string n ? n : a[0] is uint id ? NameOf(m, id) : (a[0] as SetStateInfo)?.Name;
			var info = a.OfType<SetStateInfo>().FirstOrDefault();
			uint core = a.Length > 1 && a[1] is uint k ? k : info?.CoreID ?? 0;
			bool immediate = a.Skip(1).OfType<bool>().FirstOrDefault() || info?.Immediate == true;
			bool force = a.Skip(1).OfType<bool>().Skip(1).FirstOrDefault() || info?.ForceExecute == true;
			if (name != null)
				Request((Fsm)self, name, core, immediate, force);
			return null;
		}

		static object Restart(Machine m, object[] a)
		{
			uint id = a.Length > 0 && a[0] is uint i ? i : 0;
			var type = a.OfType<RestartType>().FirstOrDefault();
			var core = m.Core(id);
			if (type == RestartType.ExecuteOn)
				core.Execute = true;
			else if (type == RestartType.ExecuteOff)
				core.Execute = false;
			core.Request = null;
			if (a.OfType<bool>().FirstOrDefault() && !m.Stepping)
				Enter(m, core, m.States.FirstOrDefault(s => s.Layer == id));
			else
			{
				Leave(core);
				core.Started = false;
			}
			return null;
		}

		static uint CoreArg(object[] a, int at) { return a.Length > at && a[at] is uint c ? c : 0; }

		internal static void Register()
		{
			const string f = "via.fsm.Fsm::";
			Dispatcher.On("via.fsm.FsmManager::setPause", (self, a) => paused = a.Length == 1 ? (bool)a[0] : paused);
			Dispatcher.On(f + "get_States", (self, a) => Of(self).States);
			Dispatcher.On(f + "get_Enabled", (self, a) => Dispatcher.Get(self, f + "Enabled", true));
			Dispatcher.On(f + "getCurrentState", (self, a) => Of(self).Core(CoreArg(a, 0)).State?.Name ?? "");
			Dispatcher.On(f + "getCurrentStateID", (self, a) => IdOf(Of(self), Of(self).Core(CoreArg(a, 0)).State));
			Member has = (self, a) => Find(Of(self), (string)a[0], CoreArg(a, 1)) != null;
			Dispatcher.On(f + "hasState", has);
			Dispatcher.On(f + "hasStateFullName", has);
			Member query = (self, a) => IdOf(Of(self), Find(Of(self), (string)a[0], CoreArg(a, 1)));
			Dispatcher.On(f + "queryStateID", query);
			Dispatcher.On(f + "queryStateIDFullName", query);
			Dispatcher.On(f + "setCurrentState", SetState);
			Dispatcher.On(f + "setCurrentStateFullName", SetState);
			Dispatcher.On("via.motion.MotionFsm::setCurrentState", SetState);
			Dispatcher.On("via.motion.MotionFsm::setCurrentStateFullName", SetState);
			Dispatcher.On(f + "queryExecute", (self, a) => Of(self).Core(CoreArg(a, 0)).Execute);
			Dispatcher.On(f + "setExecute", (self, a) =>
			{
				var m = Of(self);
				foreach (var core in a.Length > 1 ? new[] { m.Core((uint)a[0]) }.ToList() : m.States.Select(s => m.Core(s.Layer)).ToList().Concat(m.Cores.Values).Append(m.Core(0)).Distinct().ToList())
					core.Execute = (bool)a[a.Length - 1];
				return null;
			});
			Dispatcher.On(f + "restart", (self, a) => Restart(Of(self), a));
			Dispatcher.On(f + "restartImmediate", (self, a) => Restart(Of(self), a.Append(true).ToArray()));
			Dispatcher.On(f + "notifyActionEnd", (self, a) =>
			{
				if (RunOf(a[0]) is Run run)
					run.Done = true;
				return null;
			});

			const string arg = "via.fsm.ActionArg::";
			Dispatcher.On(arg + "notifyActionEnd", (self, a) =>
			{
				if (RunOf(self) is Run run)
					run.Done = true;
				return null;
			});
			Dispatcher.On(arg + "notifyActionFailed", (self, a) =>
			{
				if (RunOf(self) is Run run)
					run.Done = run.Failed = true;
				return null;
			});
			Dispatcher.On(arg + "get_DoneAction", (self, a) => RunOf(self)?.Done ?? false);
			Dispatcher.On(arg + "restartFsm", (self, a) => RunOf(self) is Run run ? Restart(run.Machine, a) : null);
			Dispatcher.On("via.fsm.ContentArg::getComponent", (self, a) => ((ContentArg)self).OwnerGameObject?.getComponent((Type)a[0]));
			Dispatcher.On("via.fsm.Action::getActionInfo", (self, a) =>
			{
				var info = new ActionInfo();
				lock (runs)
					if (RunOf(a[0]) is Run run)
						runs[info] = run;
				return info;
			});

			Dispatcher.On("via.fsm.ConditionTrue::evaluate", (self, a) => true);
			Dispatcher.On("via.fsm.ConditionNodeWorkEnd::evaluate", (self, a) => ((ConditionArg)a[0]).NodeWorkEnd);
			Dispatcher.On("via.fsm.ConditionAllActionNodeWorkEnd::evaluate", (self, a) => ((ConditionArg)a[0]).AllActionNodeWorkEnd);
			Dispatcher.On("via.fsm.ConditionNodeWorkFailed::evaluate", (self, a) => ((ConditionArg)a[0]).NodeWorkFailed);
			Dispatcher.On("via.fsm.ConditionAllActionNodeWorkFailed::evaluate", (self, a) => ((ConditionArg)a[0]).AllActionNodeWorkFailed);
		}
	}
}
