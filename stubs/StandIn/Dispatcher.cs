// Engine stand-in: the native side of every via member that has no body. stubs/weave makes each
// such member call Run or Call here with its "Namespace.Type::member" name, this and its arguments.
// Answer order: the stand-in's own implementation of that member; else a property set keeps the
// value on that object and its get returns it (a get typed as a via native class with nothing kept
// creates one and keeps it); else the return type's default.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace StandIn
{
	public delegate object Member(object self, object[] args);

	public static class Dispatcher
	{
		static readonly Dictionary<string, Member> members = new Dictionary<string, Member>();
		static readonly ConditionalWeakTable<object, Dictionary<string, object>> kept = new ConditionalWeakTable<object, Dictionary<string, object>>();
		static readonly object statics = new object();

		static Dispatcher()
		{
			Clock.Register();
			Strings.Register();
			World.Register();
			Input.Register();
			Maths.Register();
			Vectors.Register();
			SceneData.Register();
			Gui.Register();
			Storage.Register();
			MotionLayers.Register();
			Physics.Register();
			StateMachines.Register();
			Variables.Register();
			RandomNumbers.Register();
			Platform.Register();
			Headset.Register();
			Sound.Register();
			Movies.Register();
			Timelines.Register();
			Trophy.Register();
			Store.Register();
			Users.Register();
			Effect.Register();
			RequestSets.Register();
			JackFsms.Register();
			Havok.Register();
			Network.Register();
			Navigation.Register();
			Ik.Register();
		}

		/// <summary>Gives the stand-in's implementation of the member named "Namespace.Type::member".</summary>
		public static void On(string name, Member member) { members[name] = member; }

		public static void Run(string name, object self, object[] args) { Answer(name, self, args, typeof(void)); }

		public static T Call<T>(string name, object self, object[] args)
		{
			return Answer(name, self, args, typeof(T)) is T t ? t : default;
		}

		static object Answer(string name, object self, object[] args, Type ret)
		{
			Trace.Watch(name, self, args);
			if (members.TryGetValue(name, out var member))
				return member(self, args);
			int sep = name.IndexOf("::") + 2;
			if (string.CompareOrdinal(name, sep, "set_", 0, 4) == 0 && args.Length == 1)
			{
				Keep(self, name.Remove(sep, 4), args[0]);
				return null;
			}
			if (string.CompareOrdinal(name, sep, "get_", 0, 4) == 0 && args.Length == 0)
			{
				string key = name.Remove(sep, 4);
				if (Kept(self, key, out object value))
					return value;
				if (IsNativeClass(ret))
				{
					value = Activator.CreateInstance(ret, true);
					Keep(self, key, value);
					return value;
				}
			}
			return null;
		}

		static bool IsNativeClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(via.attribute.NativeTypeAttribute), false)
				&& t.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		/// <summary>Keeps a value of a property ("Namespace.Type::Property") on an object (null: static).</summary>
		public static void Keep(object self, string key, object value)
		{
			var values = kept.GetOrCreateValue(self ?? statics);
			lock (values)
				values[key] = value;
		}

		public static bool Kept(object self, string key, out object value)
		{
			value = null;
			return kept.TryGetValue(self ?? statics, out var values) && TryGet(values, key, out value);
		}

		static bool TryGet(Dictionary<string, object> values, string key, out object value)
		{
			lock (values)
				return values.TryGetValue(key, out value);
		}

		/// <summary>The kept value of a property, or fallback when none is kept.</summary>
		public static T Get<T>(object self, string key, T fallback)
		{
			return Kept(self, key, out object value) && value is T t ? t : fallback;
		}
	}
}
