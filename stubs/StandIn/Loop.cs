// Engine stand-in for the engine's frame loop: each frame reads the input script, calls the main
// scene's OnUpdate, then calls onLoad, awake, onEnable, start, update and lateUpdate of every
// enabled Behavior on a running GameObject, in the order of via.attribute.UpdateOrderAttribute
// (lowest first, 0 when absent; onLoad and awake of every loaded object, its updates on or off, those in scene folders after the others; the state machines' preupdate between start and update (Fsm.cs); the state machines, the navigation (Navigation.cs), the motions' root motion, their joints' pose and the effects' particles (Effect.cs) between update and lateUpdate), then the handlers the game set on via.physics.System.AfterLateUpdatePhaseFinished, then the rigid bodies' step (Havok.cs) and the frame's contacts (Physics.cs, RequestSets.cs); a behaviour created
// during a frame is awoken the next frame, before its start, but one of an instantiated prefab is
// loaded and awoken before instantiate returns (Wake). Then the GUI system's frame (Gui.cs) runs, and after it what the engine
// finishes a frame later (Later). onDisable when a behaviour stops running, and onDisable,
// onDestroy and onUnload when it is destroyed. An exception thrown by a behaviour is written to
// stderr and kept in Faults, and the frame goes on, as an engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using via;

namespace StandIn
{
	public static class Loop
	{
		static readonly HashSet<Behavior> enabled = new HashSet<Behavior>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
		static List<Action> later = new List<Action>(), next = new List<Action>();

		/// <summary>What behaviours threw, "Type::callback: message", in the order it happened.</summary>
		public static readonly List<string> Faults = new List<string>();

		/// <summary>Runs frames (fewer when the game asks to exit), with the input script at inputPath if given.</summary>
		public static void Run(int frames, string inputPath = null)
		{
			if (inputPath != null)
				Input.Load(inputPath);
			for (int i = 0; i < frames && !Clock.ExitAsked; i++)
				Frame();
		}

		public static void Frame()
		{
			Input.Frame(Clock.Frame);
			World.Loading();
			try
			{
				World.MainScene.OnUpdate?.Invoke();
			}
			catch (Exception e)
			{
				Fault("via.Scene::OnUpdate", e);
			}
			// a scene folder is a sub-scene that loads after the scene holding it: its objects load and awake after that scene's;
			// an object loads and wakes when it is loaded, its updates on or off (a pooled enemy is awake before it is switched on)
			var loaded = Loaded(World.Objects).OrderBy(World.InFolder).ToList();
			foreach (var b in loaded)
				Call(b, p => !p.Loaded, p => p.Loaded = true, b.onLoad, "onLoad");
			foreach (var b in loaded)
				Call(b, p => !p.Awoken, p => p.Awoken = true, b.awake, "awake");
			foreach (var b in enabled.Except(Running()).ToList())
				Leave(b, false);
			foreach (var b in Running())
				if (World.Of(b)?.Awoken == true && enabled.Add(b))
					Call(b, p => true, p => p.OnEnabled = true, b.onEnable, "onEnable");
			// a start may set going objects whose behaviours then start in this frame too
			for (var waiting = Unstarted(); waiting.Count > 0; waiting = Unstarted())
				foreach (var b in waiting)
					Call(b, p => p.Awoken && !p.Started, p => p.Started = true, b.start, "start");
			StateMachines.PreFrame();
			foreach (var b in Running())
				Call(b, p => p.Started && p.Awoken, p => { }, b.update, "update");
			StateMachines.Frame();
			Navigation.Frame();
			MotionLayers.Frame();
			World.Pose();
			Effect.Frame();
			foreach (var b in Running())
				Call(b, p => p.Started && p.Awoken, p => { }, b.lateUpdate, "lateUpdate");
			foreach (var handler in via.physics.System.AfterLateUpdatePhaseFinished?.GetInvocationList() ?? Array.Empty<Delegate>())
				try
				{
					((void___)handler)();
				}
				catch (Exception e)
				{
					Fault("via.physics.System::AfterLateUpdatePhaseFinished", e);
				}
			Havok.Frame();
			Physics.Frame();
			RequestSets.Frame();
			Trace.Camera();
			Gui.Frame();
			var due = later;
			(later, next) = (next, new List<Action>());
			foreach (var action in due)
				try
				{
					action();
				}
				catch (Exception e)
				{
					Fault("a state finished", e);
				}
			Clock.Frame++;
		}

		/// <summary>onLoad and awake of the behaviours of objects just instantiated from a prefab.</summary>
		public static void Wake(IEnumerable<GameObject> objects)
		{
			var woken = Loaded(objects);
			foreach (var b in woken)
				Call(b, p => !p.Loaded, p => p.Loaded = true, b.onLoad, "onLoad");
			foreach (var b in woken)
				Call(b, p => !p.Awoken, p => p.Awoken = true, b.awake, "awake");
		}

		/// <summary>Runs an action at the end of the next frame, as the engine finishes a state a frame later.</summary>
		public static void Later(Action action) { next.Add(action); }

		static List<Behavior> Unstarted()
		{
			return Running().Where(b => World.Of(b) is World.Part p && p.Awoken && !p.Started).ToList();
		}

		/// <summary>The enabled behaviours of loaded GameObjects, their updates on or off, in UpdateOrder.</summary>
		static List<Behavior> Loaded(IEnumerable<GameObject> objects)
		{
			return objects.SelectMany(World.Loaded).OfType<Behavior>().Where(b => World.Of(b)?.Enabled == true).OrderBy(b => Order(b.GetType())).ToList();
		}

		/// <summary>The enabled behaviours of the running GameObjects, in UpdateOrder.</summary>
		static List<Behavior> Running()
		{
			return World.Objects.SelectMany(World.Running).OfType<Behavior>()
				.Where(b => World.Of(b)?.Enabled == true)
				.OrderBy(b => Order(b.GetType())).ToList();
		}

		static int Order(Type type)
		{
			lock (orders)
			{
				if (orders.TryGetValue(type, out int order))
					return order;
				for (var t = type; t != null && order == 0; t = t.BaseType)
				{
					var found = t.GetCustomAttributesData().FirstOrDefault(d => d.AttributeType.FullName == "via.attribute.UpdateOrderAttribute");
					if (found != null && found.ConstructorArguments.Count > 0)
					{
						order = Convert.ToInt32(found.ConstructorArguments[0].Value);
						break;
					}
				}
				return orders[type] = order;
			}
		}

		/// <summary>A behaviour that stops running gets onDisable; one destroyed also gets onDestroy.</summary>
		internal static void Leave(Behavior b, bool destroyed = true)
		{
			if (enabled.Remove(b))
				Call(b, p => p.OnEnabled, p => p.OnEnabled = false, b.onDisable, "onDisable");
			if (destroyed)
				Call(b, p => p.Awoken, p => p.Awoken = false, b.onDestroy, "onDestroy");
			if (destroyed)
				Call(b, p => p.Loaded, p => p.Loaded = false, b.onUnload, "onUnload");
		}

		static void Call(Behavior b, Func<World.Part, bool> due, Action<World.Part> mark, Action callback, string name)
		{
			var p = World.Of(b);
			if (p == null || !due(p))
				return;
			mark(p);
			try
			{
				callback();
			}
			catch (Exception e)
			{
				Fault($"{b.GetType().FullName}::{name}", e);
			}
		}

		/// <summary>Keeps and reports what the game's code threw when the engine called it.</summary>
		internal static void Fault(string callee, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			string fault = $"{callee}: {e.GetType().Name}: {e.Message}";
			lock (Faults)
				Faults.Add(fault);
			Console.Error.WriteLine($"[{Clock.Frame}] {fault}\n{e.StackTrace}");
		}
	}
}
