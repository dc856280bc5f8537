// Engine stand-in for via.storage.saveService.SaveService, the platform's save data: the slots of
// this run, kept in memory (each run starts as a machine with no save data). addDataClass registers
// the objects the next save or load works on, under a key; saveSingle keeps a copy of their
// fields' values in the slot, loadSingle writes a slot's copy back into the objects registered
// under the same keys, removeSingle drops a slot. Each call completes at once, so SaveState is
// Idle between calls; LastSaveResult is the last call's result. Saves and loads are traced.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using via.storage.saveService;

namespace StandIn
{
	static class Storage
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, object> registered = new Dictionary<string, object>();
		static readonly Dictionary<int, Dictionary<string, object>> slots = new Dictionary<int, Dictionary<string, object>>();
		static SaveResult last = SaveResult.Null;

		static IEnumerable<FieldInfo> FieldsOf(Type type)
		{
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
					yield return f;
		}

		/// <summary>A copy of a value: its own objects, lists and arrays copied, strings, value types and delegates kept.</summary>
		static object Copy(object value, Dictionary<object, object> made)
		{
			if (value == null || value is string || value is Delegate || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			if (made.TryGetValue(value, out var copy))
				return copy;
			var type = value.GetType();
			if (value is Array array)
			{
				var to = (Array)array.Clone();
				made[value] = to;
				for (int i = 0; i < array.Length; i++)
					to.SetValue(Copy(array.GetValue(i), made), i);
				return to;
			}
			copy = type.IsValueType ? value : RuntimeHelpers.GetUninitializedObject(type);
			if (!type.IsValueType)
				made[value] = copy;
			foreach (var f in FieldsOf(type))
				f.SetValue(copy, Copy(f.GetValue(value), made));
			return copy;
		}

		static bool Save(int slot)
		{
			var made = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			slots[slot] = registered.ToDictionary(p => p.Key, p => Copy(p.Value, made));
			Trace.Write("save", $"slot {slot}");
			last = SaveResult.Success;
			return true;
		}

		static bool Load(int slot)
		{
			if (!slots.TryGetValue(slot, out var saved))
			{
				last = SaveResult.Failed_NullSaveDataError;
				return false;
			}
			var made = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			foreach (var (key, target) in registered)
				if (saved.TryGetValue(key, out var data) && data != null && target.GetType() == data.GetType())
					foreach (var f in FieldsOf(target.GetType()))
						f.SetValue(target, Copy(f.GetValue(data), made));
			Trace.Write("load", $"slot {slot}");
			last = SaveResult.Success;
			return true;
		}

		internal static void Register()
		{
			const string s = "via.storage.saveService.SaveService::";
			Dispatcher.On(s + "addDataClass", (self, a) => { registered[(string)a[0]] = a[1]; return true; });
			Dispatcher.On(s + "cleanData", (self, a) => { registered.Clear(); return null; });
			Dispatcher.On(s + "isUseSlot", (self, a) => slots.ContainsKey((int)a[0]));
			Dispatcher.On(s + "saveSingle", (self, a) => Save(a.Length > 0 ? (int)a[0] : 0));
			Dispatcher.On(s + "loadSingle", (self, a) => Load(a.Length > 0 ? (int)a[0] : 0));
			Dispatcher.On(s + "removeSingle", (self, a) =>
			{
				last = slots.Remove(a.Length > 0 ? (int)a[0] : 0) ? SaveResult.Success : SaveResult.Failed_NullSaveDataError;
				return last == SaveResult.Success;
			});
			Dispatcher.On(s + "get_SaveState", (self, a) => SaveState.Idle);
			Dispatcher.On(s + "get_LastSaveResult", (self, a) => last);
		}
	}
}
