// Engine stand-in for user variables (via.userdata): GlobalUserData's variable sets, an fsm's own
// set (via.fsm.Fsm.findUserVariable: its hub, which refers to the global hub) and the hubs, sets
// and variables the game reads and writes: found by name, name hash (via.str.makeHash) or Guid,
// typed values, reset to their initial values. The sets are user data assets, engine data, so
// scene data gives them, each variable named and typed with its initial value:
//   via.userdata.UserVariablesShare        a component holding the global sets (its hub is GlobalUserData's)
//     + Sets Name=SET [Guid=GUID]
//       ++ Variables Name=NAME Type=Bool|S32|U32|F32|String|… [Value=VALUE] [Guid=GUID]
//   via.fsm.Fsm
//     + Variables Name=NAME Type=… [Value=VALUE] [Guid=GUID]     the fsm's own set
//   via.motion.Motion
//     + Variables Name=NAME Type=… [Value=VALUE]                 a motion's own set (its VariablesHub)
// A variable's setTrigger sets it (a Trigger or Bool reads true until it is set again).
// The game's save data keeps the global values (SaveData, SystemData) through these members.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using via.userdata;

namespace StandIn
{
	public static class Variables
	{
		/// <summary>A variable of scene data: name, type, initial value and Guid.</summary>
		public sealed class Var
		{
			public string Name = "";
			public TypeKind Type = TypeKind.Boolean;
			public string Value = "";
			public Guid Guid;
			internal object Now;
			internal Variable Native;
		}

		/// <summary>A variable set of scene data.</summary>
		public sealed class Set
		{
			public string Name = "";
			public Guid Guid;
			public readonly List<Var> Variables = new List<Var>();
			internal UserVariables Native;
		}

		sealed class Hub
		{
			public readonly List<Set> Sets = new List<Set>();
			public readonly List<UserVariablesHub> Refs = new List<UserVariablesHub>();
		}

		static readonly UserVariablesHub global = new UserVariablesHub();
		static readonly Dictionary<object, Hub> hubs = new Dictionary<object, Hub>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Set> sets = new Dictionary<object, Set>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Var> vars = new Dictionary<object, Var>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, UserVariablesHub> fsmHubs = new Dictionary<object, UserVariablesHub>(ReferenceEqualityComparer.Instance);

		static Hub HubOf(object hub)
		{
			lock (hubs)
			{
				if (!hubs.TryGetValue(hub, out var h))
					hubs[hub] = h = new Hub();
				return h;
			}
		}

		/// <summary>The hub of an fsm: its own set (scene data) and, by reference, the global sets.</summary>
		internal static UserVariablesHub FsmHub(object fsm)
		{
			lock (hubs)
			{
				if (!fsmHubs.TryGetValue(fsm, out var hub))
				{
					fsmHubs[fsm] = hub = new UserVariablesHub();
					HubOf(hub).Refs.Add(global);
					HubOf(hub).Sets.Add(OwnSet(fsm));
				}
				return hub;
			}
		}

		static Set OwnSet(object fsm)
		{
			lock (hubs)
			{
				if (!Dispatcher.Kept(fsm, "via.fsm.Fsm::Variables", out object set))
					Dispatcher.Keep(fsm, "via.fsm.Fsm::Variables", set = new Set());
				return (Set)set;
			}
		}

		static UserVariables NativeOf(Set s)
		{
			lock (sets)
			{
				if (s.Native == null)
					sets[s.Native = new UserVariables()] = s;
				return s.Native;
			}
		}

		static Variable NativeOf(Var v)
		{
			lock (vars)
			{
				if (v.Native == null)
				{
					vars[v.Native = new Variable()] = v;
					v.Now = Initial(v);
				}
				return v.Native;
			}
		}

		static Set SetOf(object self) { lock (sets) return sets.TryGetValue(self, out var s) ? s : new Set(); }

		static Var VarOf(object self)
		{
			lock (vars)
				return vars.TryGetValue(self, out var v) ? v : new Var();
		}

		/// <summary>The CLR type a variable's kind keeps its value in.</summary>
		static Type Held(TypeKind kind)
		{
			switch (kind)
			{
				case TypeKind.Boolean:
				case TypeKind.Trigger:
					return typeof(bool);
				case TypeKind.Enum:
				case TypeKind.Int8:
				case TypeKind.Int16:
				case TypeKind.Int32:
				case TypeKind.Int64:
					return typeof(long);
				case TypeKind.Uint8:
				case TypeKind.Uint16:
				case TypeKind.Uint32:
				case TypeKind.Uint64:
					return typeof(ulong);
				case TypeKind.Single:
				case TypeKind.Double:
					return typeof(double);
				default:
					return typeof(string);
			}
		}

		static object As(object value, Type type)
		{
			if (value is string s && type != typeof(string))
				value = s == "" ? 0 : type == typeof(bool) ? bool.Parse(s) : double.Parse(s, CultureInfo.InvariantCulture);
			if (value is bool b && type != typeof(bool) && type != typeof(string))
				value = b ? 1 : 0;
			if (type == typeof(bool) && !(value is bool))
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static object Initial(Var v) { return As(v.Value, Held(v.Type)); }

		static object Read(object self)
		{
			var v = VarOf(self);
			return v.Now ?? Initial(v);
		}

		static object Write(object self, object value)
		{
			var v = VarOf(self);
			v.Now = As(value, Held(v.Type));
			return null;
		}

		static bool Named(Var v, object key)
		{
			return key is string name ? v.Name == name : key is uint hash ? via.str.makeHash(v.Name) == hash : key is Guid id && v.Guid == id;
		}

		static bool Named(Set s, object key)
		{
			return key is string name ? s.Name == name : key is uint hash ? via.str.makeHash(s.Name) == hash : key is Guid id && s.Guid == id;
		}

		static Variable Find(Set s, object key)
		{
			var v = s.Variables.FirstOrDefault(x => Named(x, key));
			return v == null ? null : NativeOf(v);
		}

		/// <summary>A variable of the hub's sets, else of the hubs it refers to.</summary>
		static Variable Find(Hub hub, object key)
		{
			foreach (var s in hub.Sets)
				if (Find(s, key) is Variable found)
					return found;
			foreach (var r in hub.Refs)
				if (Find(HubOf(r), key) is Variable found)
					return found;
			return null;
		}

		static void Reset(Set s)
		{
			foreach (var v in s.Variables)
				v.Now = Initial(v);
		}

		internal static void Register()
		{
			const string gud = "via.userdata.GlobalUserData::";
			Dispatcher.On(gud + "get_VariablesHub", (self, a) => global);
			Dispatcher.On(gud + "hasInstance", (self, a) => true);
			Dispatcher.On("via.userdata.UserVariablesShare::get_VariabelsHub", (self, a) => global);
			Dispatcher.On("via.userdata.UserVariablesShare::get_Sets", (self, a) => HubOf(global).Sets);
			Dispatcher.On("via.fsm.Fsm::get_Variables", (self, a) => OwnSet(self).Variables);
			Dispatcher.On("via.fsm.Fsm::findUserVariable", (self, a) => FsmHub(self));
			Dispatcher.On("via.motion.Motion::get_Variables", (self, a) => OwnSet(self).Variables);
			Dispatcher.On("via.motion.Motion::get_VariablesHub", (self, a) => FsmHub(self));

			const string hub = "via.userdata.UserVariablesHub::";
			Dispatcher.On(hub + "findUserVariables", (self, a) =>
			{
				var s = HubOf(self).Sets.FirstOrDefault(x => Named(x, a[0]));
				return s == null ? null : NativeOf(s);
			});
			Dispatcher.On(hub + "findVariable", (self, a) => Find(HubOf(self), a[0]));
			Dispatcher.On(hub + "getUserVariables", (self, a) => NativeOf(HubOf(self).Sets[(int)(uint)a[0]]));
			Dispatcher.On(hub + "getUserVariablesCount", (self, a) => (uint)HubOf(self).Sets.Count);
			Dispatcher.On(hub + "get_VariableSum", (self, a) => (uint)HubOf(self).Sets.Sum(s => s.Variables.Count));
			Dispatcher.On(hub + "getVariableFromIndex", (self, a) =>
			{
				var h = HubOf(self);
				var v = a.Length == 2 ? h.Sets[(int)(uint)a[0]].Variables[(int)(uint)a[1]] : h.Sets.SelectMany(s => s.Variables).ElementAt((int)(uint)a[0]);
				return NativeOf(v);
			});
			Dispatcher.On(hub + "reset", (self, a) =>
			{
				HubOf(self).Sets.ForEach(Reset);
				return null;
			});
			Dispatcher.On(hub + "registerReferenceHub", (self, a) =>
			{
				if (a[0] is UserVariablesHub r && !HubOf(self).Refs.Contains(r))
					HubOf(self).Refs.Add(r);
				return null;
			});
			Dispatcher.On(hub + "unregisterReferenceHub", (self, a) =>
			{
				HubOf(self).Refs.Remove((UserVariablesHub)a[0]);
				return null;
			});
			Dispatcher.On(hub + "clearReferenceHub", (self, a) =>
			{
				HubOf(self).Refs.Clear();
				return null;
			});

			const string uv = "via.userdata.UserVariables::";
			Dispatcher.On(uv + "findVariable", (self, a) => Find(SetOf(self), a[0]));
			Dispatcher.On(uv + "getVariable", (self, a) => NativeOf(SetOf(self).Variables[(int)(uint)a[0]]));
			Dispatcher.On(uv + "getVariableCount", (self, a) => (uint)SetOf(self).Variables.Count);
			Dispatcher.On(uv + "reset", (self, a) =>
			{
				Reset(SetOf(self));
				return null;
			});
			Dispatcher.On(uv + "get_Name", (self, a) => SetOf(self).Name);
			Dispatcher.On(uv + "get_HashName", (self, a) => via.str.makeHash(SetOf(self).Name));
			Dispatcher.On(uv + "get_Guid", (self, a) => SetOf(self).Guid);

			const string va = "via.userdata.Variable::";
			Dispatcher.On(va + "get_Name", (self, a) => VarOf(self).Name);
			Dispatcher.On(va + "get_NameHash", (self, a) => via.str.makeHash(VarOf(self).Name));
			Dispatcher.On(va + "get_Guid", (self, a) => VarOf(self).Guid);
			Dispatcher.On(va + "get_TypeKind", (self, a) => VarOf(self).Type);
			Dispatcher.On(va + "get_Trigger", (self, a) => VarOf(self).Type == TypeKind.Trigger);
			foreach (var (name, type) in new[] { ("Bool", typeof(bool)), ("S32", typeof(int)), ("U32", typeof(uint)), ("U64", typeof(ulong)), ("F32", typeof(float)), ("String", typeof(string)) })
			{
				Dispatcher.On(va + "get_" + name, (self, a) => As(Read(self), type));
				Dispatcher.On(va + "set_" + name, (self, a) => Write(self, a[0]));
				Dispatcher.On(va + "get_Cast" + name, (self, a) => As(Read(self), type));
				Dispatcher.On(va + "get_Origin" + name, (self, a) => As(Initial(VarOf(self)), type));
			}
			Dispatcher.On(va + "resetValue", (self, a) =>
			{
				VarOf(self).Now = Initial(VarOf(self));
				return null;
			});
			Dispatcher.On(va + "setZero", (self, a) => Write(self, 0));
			Dispatcher.On(va + "setTrigger", (self, a) => Write(self, true));
		}
	}
}
