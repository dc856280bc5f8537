// Engine stand-in for via.storage.saveService.SaveService, the platform's save data. As a console's
// save storage outlasts a run, each slot is a file, slot<N>.sav, in the folder that the environment
// variable STANDIN_SAVES names (else saves/ under the current directory), the first user's there and
// another user's in a folder under it named by the user (User1 …), set by setCurrentUserIndex; with no
// files there a run starts as a machine with no save data. addDataClass registers the objects the next save or load
// works on, under a key; saveSingle writes their fields' values to the slot's file, loadSingle reads
// them back into the objects registered under the same keys, isUseSlot tells whether the file is
// there, removeSingle deletes it. The file holds the slot's detail (SystemSaveFileDetail's title,
// subtitle and detail at the save), then the object graph, walked by reflection: each
// object's fields by name (those marked NonSerialized left out; via's IgnoreDataMember keeps a field out of
// the scene data, not out of a save: FileSaveData's file list is one), an array's
// elements, a dictionary's or hash set's entries (rebuilt on load: string hashes differ between
// runs); delegates, pointers and types are not written, so a loaded object keeps its own. A load
// fills the objects the game holds (a field's object, an array's elements) where they are of the
// saved class, and makes new ones with their class's parameterless constructor where it has one.
// The save area has the game slots 0 (auto) to GameSlots - 1; its detail table lists every one of them,
// an empty one flagged EmptyData, and the other slots with a file (system data), by slot; SaveSlotLast
// is the game slot saved last (-1: none). The platform's slot dialogs take their first choice at once:
// saveSlotDialog saves to a new slot (the first game slot after the auto slot with no file),
// loadSlotDialog loads the slot saved last. Each
// call completes at once, so SaveState is Idle between calls; LastSaveResult is the last call's
// result. Saves and loads are traced.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using via.storage.saveService;

namespace StandIn
{
	static class Storage
	{
		const string Service = "via.storage.saveService.SaveService::";
		const int GameSlots = 10;
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, object> registered = new Dictionary<string, object>();
		static SaveResult last = SaveResult.Null;
		static via.UserIndex user = via.UserIndex.User0;

		static string SlotFile(int slot)
		{
			string folder = Environment.GetEnvironmentVariable("STANDIN_SAVES");
			folder = string.IsNullOrEmpty(folder) ? Path.GetFullPath("saves") : folder;
			return Path.Combine(user == via.UserIndex.User0 ? folder : Path.Combine(folder, user.ToString()), $"slot{slot}.sav");
		}

		/// <summary>The fields a save holds, by "DeclaringType.name".</summary>
		static IEnumerable<FieldInfo> FieldsOf(Type type)
		{
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
					if (!f.IsNotSerialized && !Skipped(f.FieldType))
						yield return f;
		}

		static string Key(FieldInfo f) => f.DeclaringType.Name + "." + f.Name;

		static bool Skipped(Type t) => typeof(Delegate).IsAssignableFrom(t) || typeof(Type).IsAssignableFrom(t) || t.IsPointer || t == typeof(IntPtr) || t == typeof(UIntPtr);

		static bool IsSet(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(HashSet<>);

		/// <summary>Writes a value: 0 null, 1 an object written before (its number), 2 its type and contents.</summary>
		static void Put(BinaryWriter w, object value, Dictionary<object, int> seen)
		{
			var type = value?.GetType();
			if (value == null || Skipped(type))
			{
				w.Write((byte)0);
				return;
			}
			if (!type.IsValueType && seen.TryGetValue(value, out int number))
			{
				w.Write((byte)1);
				w.Write(number);
				return;
			}
			w.Write((byte)2);
			w.Write(type.AssemblyQualifiedName);
			if (!type.IsValueType)
				seen[value] = seen.Count;
			if (value is string || type.IsPrimitive || type.IsEnum || value is decimal)
				w.Write(Convert.ToString(type.IsEnum ? Convert.ChangeType(value, Enum.GetUnderlyingType(type)) : value, CultureInfo.InvariantCulture));
			else if (value is Array || value is IDictionary || IsSet(type))
			{
				var items = value is IDictionary d ? d.Keys.Cast<object>().SelectMany(k => new[] { k, d[k] }).ToList() : ((IEnumerable)value).Cast<object>().ToList();
				w.Write(value is IDictionary entries ? entries.Count : items.Count);	// a dictionary's entries, each its key and value
				foreach (var item in items)
					Put(w, item, seen);
			}
			else
			{
				foreach (var f in FieldsOf(type))
				{
					w.Write(Key(f));
					Put(w, f.GetValue(value), seen);
				}
				w.Write("");
			}
		}

		/// <summary>Reads a value that Put wrote; an object of into's class is read into that object.</summary>
		static object Get(BinaryReader r, List<object> seen, object into = null)
		{
			byte tag = r.ReadByte();
			if (tag == 0)
				return null;
			if (tag == 1)
				return seen[r.ReadInt32()];
			var type = Type.GetType(r.ReadString(), true);
			if (type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(decimal))
			{
				string text = r.ReadString();
				object value = type.IsEnum ? Enum.ToObject(type, Convert.ChangeType(text, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture))
					: Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				if (type == typeof(string))
					seen.Add(value);
				return value;
			}
			if (type.IsArray || typeof(IDictionary).IsAssignableFrom(type) || IsSet(type))
			{
				int count = r.ReadInt32();
				var held = into != null && into.GetType() == type ? into : null;
				object made = type.IsArray ? (held is Array a && a.Length == count ? held : Array.CreateInstance(type.GetElementType(), count))
					: held != null ? held : Activator.CreateInstance(type);
				if (!type.IsArray)
					type.GetMethod("Clear", Type.EmptyTypes).Invoke(made, null);
				seen.Add(made);
				for (int i = 0; i < count; i++)
					if (made is Array array)
						array.SetValue(Get(r, seen, held is Array old && i < old.Length ? old.GetValue(i) : null), i);
					else if (made is IDictionary d)
						d[Get(r, seen)] = Get(r, seen);
					else
						type.GetMethod("Add").Invoke(made, new[] { Get(r, seen) });
				return made;
			}
			object obj = into != null && into.GetType() == type ? into
				: type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
			if (!type.IsValueType)
				seen.Add(obj);
			var fields = FieldsOf(type).ToDictionary(Key);
			for (string key = r.ReadString(); key != ""; key = r.ReadString())
			{
				bool known = fields.TryGetValue(key, out var f);
				object value = Get(r, seen, known ? f.GetValue(obj) : null);
				if (known)
					f.SetValue(obj, value);
			}
			return obj;
		}

		static bool Save(int slot)
		{
			string file = SlotFile(slot);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			var detail = Dispatcher.Get<SaveFileDetail>(null, Service + "SystemSaveFileDetail", null);
			using (var w = new BinaryWriter(File.Create(file)))
			{
				foreach (string text in new[] { detail?.Title, detail?.SubTitle, detail?.Detail })
					w.Write(text ?? "");
				var seen = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
				w.Write(registered.Count);
				foreach (var (key, value) in registered)
				{
					w.Write(key);
					Put(w, value, seen);
				}
			}
			Trace.Write("save", $"slot {slot}");
			last = SaveResult.Success;
			return true;
		}

		static bool Fail()
		{
			last = SaveResult.Failed_NullSaveDataError;
			return false;
		}

		static bool Load(int slot)
		{
			string file = SlotFile(slot);
			if (!File.Exists(file))
				return Fail();
			using (var r = new BinaryReader(File.OpenRead(file)))
			{
				for (int i = 0; i < 3; i++)
					r.ReadString();
				var seen = new List<object>();
				for (int n = r.ReadInt32(); n > 0; n--)
				{
					string key = r.ReadString();
					Get(r, seen, registered.TryGetValue(key, out var target) ? target : null);
				}
			}
			Trace.Write("load", $"slot {slot}");
			last = SaveResult.Success;
			return true;
		}

		/// <summary>The slots of the detail table: every game slot and every other slot with a file, by slot.</summary>
		static int[] Slots()
		{
			string folder = Path.GetDirectoryName(SlotFile(0));
			var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "slot*.sav") : Array.Empty<string>();
			return files.Select(f => Path.GetFileNameWithoutExtension(f).Substring(4)).Select(n => int.TryParse(n, out int slot) ? slot : 0)
				.Concat(Enumerable.Range(0, GameSlots)).Distinct().OrderBy(n => n).ToArray();
		}

		/// <summary>A slot's detail: as saved, with the file's time, or empty.</summary>
		static SaveFileDetail Detail(int slot)
		{
			const string d = "via.storage.saveService.SaveFileDetail::";
			var detail = new SaveFileDetail();
			string file = SlotFile(slot);
			bool empty = !File.Exists(file);
			var texts = new[] { "", "", "" };
			if (!empty)
				using (var r = new BinaryReader(File.OpenRead(file)))
					for (int i = 0; i < 3; i++)
						texts[i] = r.ReadString();
			detail.Title = texts[0];
			detail.SubTitle = texts[1];
			detail.Detail = texts[2];
			Dispatcher.Keep(detail, d + "Slot", slot);
			Dispatcher.Keep(detail, d + "EmptyData", empty);
			Dispatcher.Keep(detail, d + "LastUpdateTimeStamp", empty ? 0L : File.GetLastWriteTime(file).Ticks);
			return detail;
		}

		/// <summary>The game slot saved last, -1 when none is.</summary>
		static int LastSlot()
		{
			return Slots().Where(n => n >= 0 && File.Exists(SlotFile(n)))
				.OrderByDescending(n => File.GetLastWriteTimeUtc(SlotFile(n))).DefaultIfEmpty(-1).First();
		}

		static int NewSlot()
		{
			int slot = 1;
			while (File.Exists(SlotFile(slot)))
				slot++;
			return slot;
		}

		internal static void Register()
		{
			const string s = Service;
			Dispatcher.On(s + "setCurrentUserIndex", (self, a) => user = (via.UserIndex)a[0]);
			Dispatcher.On(s + "addDataClass", (self, a) => { registered[(string)a[0]] = a[1]; return true; });
			Dispatcher.On(s + "cleanData", (self, a) => { registered.Clear(); return null; });
			Dispatcher.On(s + "isUseSlot", (self, a) => File.Exists(SlotFile((int)a[0])));
			Dispatcher.On(s + "saveSingle", (self, a) => Save((int)a[0]));
			Dispatcher.On(s + "loadSingle", (self, a) => Load((int)a[0]));
			Dispatcher.On(s + "removeSingle", (self, a) =>
			{
				string file = SlotFile((int)a[0]);
				last = File.Exists(file) ? SaveResult.Success : SaveResult.Failed_NullSaveDataError;
				File.Delete(file);
				return last == SaveResult.Success;
			});
			Dispatcher.On(s + "getSaveFileDetailTblCount", (self, a) => (ulong)Slots().Length);
			Dispatcher.On(s + "getSaveFileDetailTbl", (self, a) => Slots() is int[] slots && (ulong)a[0] < (ulong)slots.Length ? Detail(slots[(int)(ulong)a[0]]) : null);
			Dispatcher.On(s + "findSaveFileDetailTbl", (self, a) => Slots().Contains((int)a[0]) ? Detail((int)a[0]) : null);
			Dispatcher.On(s + "get_SaveSlotLast", (self, a) => LastSlot());
			Dispatcher.On(s + "get_LastTimeStampSlot", (self, a) => LastSlot());
			Dispatcher.On(s + "get_NewSaveSlot", (self, a) => NewSlot());
			Dispatcher.On(s + "saveSlotDialog", (self, a) => Save(NewSlot()));
			Dispatcher.On(s + "loadSlotDialog", (self, a) => LastSlot() is int slot && slot >= 0 ? Load(slot) : Fail());
			Dispatcher.On(s + "get_SaveState", (self, a) => SaveState.Idle);
			Dispatcher.On(s + "get_LastSaveResult", (self, a) => last);
		}
	}
}
