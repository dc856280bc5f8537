// Engine stand-in for the engine's scene and prefab data and for via.Prefab (instantiate, Valid;
// an instantiated prefab's behaviours are awake when instantiate returns).
// Scenes and prefabs are engine data and are not written; the start ships the plain text form of
// what its code needs, which this reads. One line each ('#' starts a comment):
//   folder PATH [active=false]          a scene folder (and its parents), active unless said
//          [load=FRAMES]                and the frames its activation takes to load (World.cs)
//   object NAME [folder=PATH] [tag=TAG] [parent=NAME] [position=X,Y,Z] [rotation=X,Y,Z,W] [active=false]
//                                       a GameObject: its position and rotation (a quaternion; local
//                                       under a parent, of its file or else of the scene), and placed inactive if said
//     TYPE [FIELD=VALUE ...]           a component of the object above (its class's full name)
//       + FIELD [CLASS] [FIELD=VALUE ...]   an item (of CLASS if named) added to a list field or property
//                                       of that component, or to a list the stand-in holds for it
//       + FIELD VALUE                  a value added to a list of texts or values (a skeleton's joint names);
//                                       FIELD may also be an engine table the component sizes and sets by
//                                       get/setFIELDCount and setFIELD (a Colliders component's Colliders)
//         ++ FIELD [FIELD=VALUE ...]   an item added to a list of the item above (and so on)
//     gui PATH=TYPE ...                 the elements of its via.gui.GUI asset (Gui.cs), by path;
//         PATH:STATE=FRAMES[,NEXT]      and an element's play state that ends (its frames, the state after)
//   layer NAME [MASK ...] [meets=LAYER,...]  a collision layer of the physics system's definition, its masks and the layers it meets (Physics.cs)
//   message GUID [SoundID=TRIGGER] [NAME=N ...]  a message of the message tables, its voice's trigger and its int
//                                       parameters by name (Gui.cs)
//   prefab PATH                         the objects that follow, up to the next prefab line, are
//                                       that prefab's; the first is its root, the rest its children
// "new:CLASS" gives an object of that class (its full name), X,Y a vec2, X,Y,Z a vec3 and X,Y,Z,W a quaternion. A
// FIELD may be a dotted path, FIELD.FIELD…: the field of the object or struct (written back) the first field holds (made with
// its class's defaults if it holds none), so an object's own fields are set as "ID.Group=Player", and
// "+ ID.List" adds to a list under it.
// Objects before the first prefab line are the boot scene's; those in a folder are loaded while the
// folder runs, and again at each activation after a deactivation unloaded them (World.cs). A value is
// converted to the field's
// type: text, number, bool, enum name, Guid, a via.Prefab's path (a via.Prefab field the data leaves unset is an empty
// prefab, Valid false, as the engine's loader gives), a GameObjectRef's or GameObject's object name (in
// the same scene or prefab, else one already placed), or a list or array of those, comma-separated; "new" gives an object of the
// field's class with its defaults (a user data asset in its plainest form; an array: an empty one). A read-only property of a
// via native class (a movie's DurationTime) is engine data: its value is what the engine answers.
// A FIELD that a via native class sets by a setFIELD method (an effect provider's ResourcesCount) is set through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using via;

namespace StandIn
{
	public static class SceneData
	{
		class Item { public string Field, Type; public Dictionary<string, string> Values; public readonly List<Item> Items = new List<Item>(); }
		sealed class Comp : Item { }
		sealed class Obj
		{
			public string Name;
			public Dictionary<string, string> Options;
			public readonly List<Comp> Comps = new List<Comp>();
			public Dictionary<string, string> Gui;
		}

		/// <summary>A list the stand-in holds whose items are in force over frames (a motion's tags and sequence tracks):
		/// each item added is given its StartFrame= and EndFrame= (null when its line names none).</summary>
		internal interface IFramed { void Frames(float? start, float? end); }

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, List<Obj>> prefabs = new Dictionary<string, List<Obj>>();

		/// <summary>Reads a data file: creates its boot scene's objects and keeps its prefabs for Prefab.instantiate.</summary>
		public static GameObject[] Load(string path)
		{
			var scene = new List<Obj>();
			List<Obj> objs = scene;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Split('#')[0].TrimEnd();
				var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				int depth = words[0].Trim('+').Length == 0 ? words[0].Length : 0;
				var values = Pairs(words.Skip(depth > 0 ? 2 : 1));
				if (words[0] == "folder" && values.TryGetValue("load", out string load))
					World.LoadFrames(words[1], int.Parse(load));
				if (words[0] == "folder")
					World.AddFolder(words[1], !values.TryGetValue("active", out string active) || bool.Parse(active));
				else if (words[0] == "layer")
					Physics.Layer(words[1], words.Skip(2).ToArray());
				else if (words[0] == "message")
					Gui.Message(words[1], Pairs(words.Skip(2)));
				else if (words[0] == "prefab")
					prefabs[words[1]] = objs = new List<Obj>();
				else if (words[0] == "object")
					objs.Add(new Obj { Name = words[1], Options = Pairs(words.Skip(2)) });
				else if (words[0] == "gui")
					foreach (var pair in values)
						(objs.Last().Gui ??= new Dictionary<string, string>())[pair.Key] = pair.Value;
				else if (depth > 0)
				{
					Item under = objs.Last().Comps.Last();
					for (int d = 1; d < depth; d++)
						under = under.Items.Last();
					string type = words.Length > 2 && !words[2].Contains('=') ? words[2] : null;
					under.Items.Add(new Item { Field = words[1], Type = type, Values = type == null ? values : Pairs(words.Skip(3)) });
				}
				else
					objs.Last().Comps.Add(new Comp { Type = words[0], Values = values });
			}
			// a scene folder's objects load while it runs (World.AddContent); a GameObjectRef may name an object of another folder
			var made = new Dictionary<string, GameObject>();
			var list = Create(scene.Where(o => !o.Options.ContainsKey("folder")).ToList(), null, new vec3(0, 0, 0), new Quaternion(0, 0, 0, 1), null, made);
			foreach (var group in scene.Where(o => o.Options.ContainsKey("folder")).GroupBy(o => o.Options["folder"]).ToList())
				World.AddContent(World.MainScene.findFolder(group.Key) ?? World.AddFolder(group.Key), () => Create(group.ToList(), null, new vec3(0, 0, 0), new Quaternion(0, 0, 0, 1), null, made));
			return list;
		}

		static Dictionary<string, string> Pairs(IEnumerable<string> words)
		{
			var pairs = new Dictionary<string, string>();
			foreach (string w in words)
			{
				int eq = w.IndexOf('=');
				pairs[eq < 0 ? w : w.Substring(0, eq)] = eq < 0 ? "" : w.Substring(eq + 1);
			}
			return pairs;
		}

		/// <summary>Creates objects, then their components, then sets the fields (a GameObjectRef may name any of them).</summary>
		static GameObject[] Create(List<Obj> objs, string prefab, vec3 position, Quaternion rotation, Folder folder, Dictionary<string, GameObject> made = null)
		{
			made ??= new Dictionary<string, GameObject>();
			var list = new List<GameObject>();
			foreach (var o in objs)
			{
				var f = o.Options.TryGetValue("folder", out string fp) ? World.MainScene.findFolder(fp) ?? World.AddFolder(fp) : folder;
				var go = f == null ? GameObject.create(o.Name) : GameObject.create(o.Name, f);
				if (o.Options.TryGetValue("tag", out string tag))
					go.Tag = tag;
				if (o.Options.TryGetValue("active", out string active) && !bool.Parse(active))
					go.UpdateSelf = go.DrawSelf = false;
				made[o.Name] = go;
				list.Add(go);
			}
			for (int i = 0; i < objs.Count; i++)
			{
				var o = objs[i];
				var go = list[i];
				if (o.Options.TryGetValue("parent", out string parent))
					go.Transform.Parent = (made.TryGetValue(parent, out var up) ? up : World.MainScene.findGameObject(parent)).Transform;
				else if (prefab != null && i > 0)
					go.Transform.Parent = list[0].Transform;
				bool local = go.Transform.Parent != null;
				if (o.Options.TryGetValue("position", out string p))
				{
					var v = (vec3)Value(typeof(vec3), p, made);
					if (local)
						go.Transform.LocalPosition = v;
					else
						go.Transform.Position = v;
				}
				if (o.Options.TryGetValue("rotation", out string r))
				{
					var q = (Quaternion)Value(typeof(Quaternion), r, made);
					if (local)
						go.Transform.LocalRotation = q;
					else
						go.Transform.Rotation = q;
				}
			}
			if (list.Count > 0 && prefab != null)
			{
				list[0].Transform.Position = position;
				list[0].Transform.Rotation = rotation;
			}
			var set = new List<Action>();
			for (int i = 0; i < objs.Count; i++)
				foreach (var c in objs[i].Comps)
				{
					var comp = Unset(list[i].createComponent(TypeOf(c.Type)));
					if (comp is via.gui.GUI gui)
						Gui.Define(gui, objs[i].Gui);
					set.Add(() => Fill(comp, c, made));
				}
			foreach (var s in set)
				s();
			return list.ToArray();
		}

		static Type TypeOf(string name)
		{
			return Type.GetType(name + ", app") ?? Type.GetType(name + ", via", true);
		}

		/// <summary>Sets the fields an entry names and adds its items to the lists they name.</summary>
		static void Fill(object target, Item entry, Dictionary<string, GameObject> made)
		{
			foreach (var pair in entry.Values)
				Set(target, pair.Key, pair.Value, made);
			foreach (var item in entry.Items)
			{
				var setAt = target.GetType().GetProperty(item.Field, Members) == null ? target.GetType().GetMethods().FirstOrDefault(m => m.Name == "set" + item.Field && m.GetParameters().Length == 2) : null;
				object list = setAt == null ? Get(target, item.Field) : null;
				var add = list?.GetType().GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.ReturnType == typeof(void));
				var type = (add ?? setAt).GetParameters().Last().ParameterType;
				bool plain = type == typeof(string) || type.IsValueType;
				var value = plain ? Value(type, item.Type ?? item.Values.Keys.First(), made) : Unset(Activator.CreateInstance(item.Type == null ? type : TypeOf(item.Type), true));
				var framed = list as IFramed;
				var own = item;
				if (framed != null)
				{
					own = new Item { Field = item.Field, Type = item.Type, Values = item.Values.Where(v => v.Key != "StartFrame" && v.Key != "EndFrame").ToDictionary(v => v.Key, v => v.Value) };
					own.Items.AddRange(item.Items);
					// a track of engine data is made by its own initializer before its data is set
					value.GetType().GetMethod("onInitialize", Members, null, Type.EmptyTypes, null)?.Invoke(value, null);
				}
				if (!plain)
				{
					Fill(value, own, made);
					var kind = value.GetType();
					remade.AddOrUpdate(value, () => { var copy = Unset(Activator.CreateInstance(kind, true)); Fill(copy, own, made); return copy; });
				}
				if (add != null)
					add.Invoke(list, new[] { value });
				else
					Table(target, item.Field, setAt, value);
				float? Frame(string key) => item.Values.TryGetValue(key, out string f) ? float.Parse(f, System.Globalization.CultureInfo.InvariantCulture) : null;
				framed?.Frames(Frame("StartFrame"), Frame("EndFrame"));
			}
		}

		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, Func<object>> remade = new System.Runtime.CompilerServices.ConditionalWeakTable<object, Func<object>>();

		/// <summary>A new item made as the scene data made this one, with its values (an effect's events for each play);
		/// one the data did not make is itself.</summary>
		internal static T Copy<T>(T item) where T : class
		{
			return remade.TryGetValue(item, out var make) ? (T)make() : item;
		}

		/// <summary>Gives each via.Prefab field the data leaves unset an empty prefab (no path: Valid false), as the engine's loader does.</summary>
		static T Unset<T>(T target)
		{
			for (var t = target?.GetType(); t != null; t = t.BaseType)
				foreach (var f in t.GetFields(Members | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(Prefab) && f.GetValue(target) == null)
						f.SetValue(target, new Prefab());
			return target;
		}

		/// <summary>Sets a dotted path's last field; a struct on the path is a copy, so it is written back into the field holding it.</summary>
		static void Set(object target, string path, string text, Dictionary<string, GameObject> made)
		{
			int dot = path.IndexOf('.');
			if (dot < 0)
			{
				var (type, set) = Member(target.GetType(), path);
				set(target, Value(type, text, made));
				return;
			}
			object owner = Get(target, path.Substring(0, dot));
			Set(owner, path.Substring(dot + 1), text, made);
			if (owner.GetType().IsValueType)
				Member(target.GetType(), path.Substring(0, dot)).Item2(target, owner);
		}

		/// <summary>Adds an item to an engine table a component gives by getFIELDCount, setFIELDCount and setFIELD(index, item).</summary>
		static void Table(object target, string field, MethodInfo setAt, object value)
		{
			ulong count = Convert.ToUInt64(target.GetType().GetMethod("get" + field + "Count").Invoke(target, null));
			var grow = target.GetType().GetMethod("set" + field + "Count");
			grow.Invoke(target, new[] { Convert.ChangeType(count + 1, grow.GetParameters()[0].ParameterType) });
			setAt.Invoke(target, new[] { Convert.ChangeType(count, setAt.GetParameters()[0].ParameterType), value });
		}

		static object Get(object target, string name)
		{
			int dot = name.IndexOf('.');
			if (dot > 0)
				return Get(Get(target, name.Substring(0, dot)), name.Substring(dot + 1));
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				if (t.GetField(name, Members | BindingFlags.DeclaredOnly) is FieldInfo f)
				{
					if (f.GetValue(target) == null && !f.FieldType.IsValueType && f.FieldType != typeof(string))
						f.SetValue(target, Unset(Activator.CreateInstance(f.FieldType, true)));
					return f.GetValue(target);
				}
				if (t.GetProperty(name, Members | BindingFlags.DeclaredOnly) is PropertyInfo p)
					return p.GetValue(target);
			}
			for (var t = target.GetType(); t != null; t = t.BaseType)
				if (Dispatcher.Call<object>(t.FullName + "::get_" + name, target, Array.Empty<object>()) is object held)
					return held;
			throw new MissingMemberException(target.GetType().FullName, name);
		}

		static (Type, Action<object, object>) Member(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				if (t.GetField(name, Members | BindingFlags.DeclaredOnly) is FieldInfo f)
					return (f.FieldType, f.SetValue);
				if (t.GetProperty(name, Members | BindingFlags.DeclaredOnly) is PropertyInfo p && p.GetSetMethod(true) != null)
					return (p.PropertyType, p.SetValue);
				if (t.GetProperty(name, Members | BindingFlags.DeclaredOnly) is PropertyInfo got && t.IsDefined(typeof(via.attribute.NativeTypeAttribute), false))
					return (got.PropertyType, (o, v) => Dispatcher.Keep(o, t.FullName + "::" + name, v));
				if (t.IsDefined(typeof(via.attribute.NativeTypeAttribute), false) && t.GetMethod("set" + name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) is MethodInfo setter && setter.GetParameters().Length == 1)
					return (setter.GetParameters()[0].ParameterType, (o, v) => setter.Invoke(o, new[] { v }));
			}
			throw new MissingMemberException(type.FullName, name);
		}

		static object Value(Type type, string text, Dictionary<string, GameObject> made)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(Guid))
				return Guid.Parse(text);
			if (type == typeof(Prefab))
			{
				var prefab = new Prefab();
				Dispatcher.Keep(prefab, "via.Prefab::Path", text);
				return prefab;
			}
			if (type == typeof(GameObjectRef))
			{
				object r = new GameObjectRef();
				typeof(GameObjectRef).GetField("mID", Members).SetValue(r, World.IdOf(made.TryGetValue(text, out var named) ? named : World.MainScene.findGameObject(text)));
				return r;
			}
			if (type == typeof(GameObject))
				return made.TryGetValue(text, out var obj) ? obj : World.MainScene.findGameObject(text);
			if (text == "new" && type.IsArray)
				return Array.CreateInstance(type.GetElementType(), 0);
			if (text == "new" && !type.IsValueType)
				return Unset(Activator.CreateInstance(type, true));
			if (text.StartsWith("new:"))
				return Unset(Activator.CreateInstance(TypeOf(text.Substring(4)), true));
			if (type == typeof(vec2) || type == typeof(vec3) || type == typeof(Quaternion))
			{
				var n = text.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
				return type == typeof(vec2) ? new vec2(n[0], n[1]) : type == typeof(vec3) ? new vec3(n[0], n[1], n[2]) : new Quaternion(n[0], n[1], n[2], n[3]);
			}
			if (type.IsArray)
			{
				string[] parts = text.Split(',');
				var array = Array.CreateInstance(type.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++)
					array.SetValue(Value(type.GetElementType(), parts[i], made), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (string part in text.Split(','))
					list.Add(Value(type.GetGenericArguments()[0], part, made));
				return list;
			}
			return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static GameObject Instantiate(object prefab, object[] a)
		{
			string path = Dispatcher.Get<string>(prefab, "via.Prefab::Path", null);
			if (path == null || !prefabs.TryGetValue(path, out var objs))
				return null;
			var position = a.Length > 0 ? (vec3)a[0] : new vec3(0, 0, 0);
			var rotation = a.OfType<Quaternion>().DefaultIfEmpty(new Quaternion(0, 0, 0, 1)).First();
			var made = Create(objs, path, position, rotation, a.OfType<Folder>().FirstOrDefault());
			Loop.Wake(made);
			return made.FirstOrDefault();
		}

		internal static void Register()
		{
			Dispatcher.On("via.Prefab::instantiate", Instantiate);
			Member known = (self, a) => Dispatcher.Get<string>(self, "via.Prefab::Path", null) is string p && prefabs.ContainsKey(p);
			Dispatcher.On("via.Prefab::get_Valid", known);
			Dispatcher.On("via.Prefab::get_Ready", known);
		}
	}
}
