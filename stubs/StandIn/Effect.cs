// Engine stand-in for via.effect.EffectFactory, via.render.Mesh's parts and the stamps a render target's
// texture (via.render.RenderTargetOperator) holds, saved and loaded (see Painted). An effect provider
// (via.effect.ProviderData, a user data asset) holds the count of its effect resources (engine
// data, kept through setResourcesCount); EffectFactory.create makes one GameObject of the given
// name for each, with an EffectPlayer, and none where the provider holds none. A mesh's parts
// (PartsEnable) are its mesh data: a scene file gives them as `+ PartsEnable true` lines of the
// via.render.Mesh component; each part keeps its enabled flag. An effect player keeps the group names the game
// gives it (GroupNames, none as it is created).
// A provider's effect events (via.behavior.EffectEvent, engine data: scene data's `+ Events CLASS` items) start as each
// of its effects plays, at the effect's place (its GameObject, emitter position and world matrix): each play runs its
// own events, made anew from the scene data with the provider's values, and a flight's end (below) terminates its own.
// An event updated per particle (EnableParticleUpdate) flies the effect's particles (engine data, the event's item):
// its MaxParticleNum particles leave the emitter as the effect starts and move by its ParticleDirection (metres a
// second along the effect's axes as it started) for ParticleLife seconds; each frame (Frame, before lateUpdate) each
// gets OnUpdateParticle, spawned, then updated, then terminated (none once its effect is gone), and at the end of its life
// its event gets OnTerminate.
// An effect player takes its play request in the frame after it is set playing (Frame: its Action back to Idle, its
// State Running) and ends (State Error, as the engine gives a finished player) when it is stopped, finished or killed
// (Action Stop, Fade_Stop, Finish or Kill) and, unless its effect resource loops, once that resource's length is over:
// a provider's resources' engine data, scene data's `++ Resources Length=SECONDS [Loop=true]` items under it, one for
// each of its resources in order (none given: it plays until stopped).
// What is drawn is traced, with no rendering, where the call puts it (world position to two places):
// an effect set playing as "effect: NAME on PARENT[/JOINT] at X,Y,Z", a stamp drawn (via.render.Stamp.requestDraw)
// as "stamp: OBJECT at X,Y,Z" (its box's centre) and a volume decal's box set as "decal: OBJECT at X,Y,Z".
using System;
using System.Collections.Generic;
using System.Linq;
using via;

namespace StandIn
{
	static class Effect
	{
		/// <summary>An engine array of an object (a mesh's parts, an effect player's group names): its count, sized (new
		/// items take fill), and its items.</summary>
		static void Table<T>(string type, string name, T fill)
		{
			var lists = new Dictionary<object, List<T>>(ReferenceEqualityComparer.Instance);
			List<T> Of(object self)
			{
				lock (lists)
				{
					if (!lists.TryGetValue(self, out var list))
						lists[self] = list = new List<T>();
					return list;
				}
			}
			Dispatcher.On(type + "get" + name + "Count", (self, a) => (ulong)Of(self).Count);
			Dispatcher.On(type + "set" + name + "Count", (self, a) =>
			{
				var list = Of(self);
				lock (list)
				{
					while ((ulong)list.Count > (ulong)a[0])
						list.RemoveAt(list.Count - 1);
					while ((ulong)list.Count < (ulong)a[0])
						list.Add(fill);
				}
				return null;
			});
			Dispatcher.On(type + "get" + name, (self, a) =>
			{
				var list = Of(self);
				lock (list)
					return (ulong)a[0] < (ulong)list.Count ? list[(int)(ulong)a[0]] : default;
			});
			Dispatcher.On(type + "set" + name, (self, a) =>
			{
				var list = Of(self);
				lock (list)
					if ((ulong)a[0] < (ulong)list.Count)
						list[(int)(ulong)a[0]] = (T)a[1];
				return null;
			});
		}

		static readonly Dictionary<object, List<via.behavior.EffectEvent>> events = new Dictionary<object, List<via.behavior.EffectEvent>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, object> providers = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

		/// <summary>An effect resource's engine data: its length in seconds, and whether it loops.</summary>
		sealed class Resource { public float Length; public bool Loop; }

		static readonly Dictionary<object, List<Resource>> resources = new Dictionary<object, List<Resource>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Resource> resourceOf = new Dictionary<object, Resource>(ReferenceEqualityComparer.Instance);
		// the players playing, each with the seconds it has played (-1: its play request not taken yet)
		static readonly Dictionary<object, float> playing = new Dictionary<object, float>(ReferenceEqualityComparer.Instance);

		static List<T> Of<T>(Dictionary<object, List<T>> lists, object provider)
		{
			lock (lists)
			{
				if (!lists.TryGetValue(provider, out var list))
					lists[provider] = list = new List<T>();
				return list;
			}
		}

		static List<via.behavior.EffectEvent> Events(object provider) => Of(events, provider);

		/// <summary>A player ends: its State is a finished player's.</summary>
		static void End(object player)
		{
			lock (playing)
				playing.Remove(player);
			Dispatcher.Keep(player, "via.effect.EffectPlayer::State", via.effect.PlayerState.Error);
		}

		// A render target's texture (via.render.RenderTargetOperator): the stamps painted on it (a stamp paints on the
		// first render target on its object or up its parents), each as "OBJECT at X,Y,Z texture N"; its saved data is
		// that list as text, and a load paints the list back.
		static readonly Dictionary<object, List<string>> painted = new Dictionary<object, List<string>>(ReferenceEqualityComparer.Instance);

		static List<string> Painted(object target)
		{
			if (!painted.TryGetValue(target, out var list))
				painted[target] = list = new List<string>();
			return list;
		}

		static byte[] Saved(object target)
		{
			lock (painted)
				return System.Text.Encoding.UTF8.GetBytes(string.Join("\n", Painted(target)) + "\n");
		}

		sealed class Flight
		{
			public via.behavior.EffectEvent Event;
			public object Player;
			public mat4 From;
			public float Age;
			public int Frames;
		}

		static readonly List<Flight> flights = new List<Flight>();

		static T Get<T>(via.behavior.EffectEvent e, string name) => (T)Property(name).GetValue(e);

		static System.Reflection.PropertyInfo Property(string name) => typeof(via.behavior.EffectEvent).GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		/// <summary>The frame's effects: each player set playing takes its request or plays on to its end; each flight's particles
		/// move on, each told its place and stage.</summary>
		internal static void Frame()
		{
			KeyValuePair<object, float>[] players;
			lock (playing)
				players = playing.ToArray();
			foreach (var (player, age) in players)
			{
				Resource r;
				lock (resourceOf)
					r = resourceOf.GetValueOrDefault(player);
				if (!((Component)player).Valid)
					lock (playing)
						playing.Remove(player);
				else if (age < 0)
				{
					Dispatcher.Keep(player, "via.effect.EffectPlayer::Action", via.effect.PlayerAction.Idle);
					Dispatcher.Keep(player, "via.effect.EffectPlayer::State", via.effect.PlayerState.Running);
					lock (playing)
						playing[player] = 0;
				}
				else if (r != null && !r.Loop && age + Clock.Step >= r.Length)
					End(player);
				else
					lock (playing)
						playing[player] = age + Clock.Step;
			}
			Flight[] now;
			lock (flights)
				now = flights.ToArray();
			foreach (var f in now)
			{
				if (!((Component)f.Player).Valid)
				{
					lock (flights)
						flights.Remove(f);
					continue;
				}
				if (f.Frames++ > 0)
					f.Age += Clock.Step;
				var e = f.Event;
				bool end = f.Age >= Get<float>(e, "ParticleLife");
				var v = Get<vec3>(e, "ParticleDirection") * f.Age;
				var at = f.From;
				at.m3 = f.From.m3 + f.From.m0 * v.x + f.From.m1 * v.y + f.From.m2 * v.z;
				uint n = Get<uint>(e, "MaxParticleNum");
				Property("ActiveParticleCount").SetValue(e, end ? 0u : n);
				for (int i = 0; i < n; i++)
				{
					Property("ParticleIndex").SetValue(e, i);
					Property("ParticleWorldMatrix").SetValue(e, at);
					Property("LastSpawned").SetValue(e, i == n - 1);
					Property("ParticleLifeState").SetValue(e, Enum.Parse(Property("ParticleLifeState").PropertyType, f.Frames == 1 ? "Spawned" : end ? "Terminated" : "Updated"));
					e.OnUpdateParticle();
				}
				if (end)
				{
					lock (flights)
						flights.Remove(f);
					e.OnTerminate();
				}
			}
		}

		static void Start(object player, Transform t)
		{
			object provider;
			lock (providers)
				if (!providers.TryGetValue(player, out provider))
					return;
			foreach (var e in Events(provider).ToArray().Select(SceneData.Copy))
			{
				foreach (var (name, value) in new (string, object)[] { ("GameObject", t.GameObject), ("EmitterPosition", t.Position), ("WorldMatrix", t.WorldMatrix) })
					Property(name).SetValue(e, value);
				e.OnInitialize();
				e.OnStart();
				if (Get<bool>(e, "EnableParticleUpdate"))
					lock (flights)
						flights.Add(new Flight { Event = e, Player = player, From = t.WorldMatrix });
			}
		}

		static GameObject[] Create(via.effect.ProviderData holder, string name)
		{
			ulong count = holder == null ? 0 : Dispatcher.Get(holder, "via.effect.ProviderData::ResourcesCount", 0UL);
			return Enumerable.Range(0, (int)count).Select(i =>
			{
				var go = GameObject.create(name);
				var player = go.createComponent<via.effect.EffectPlayer>();
				lock (providers)
					providers[player] = holder;
				lock (resourceOf)
					resourceOf[player] = Of(resources, holder).ElementAtOrDefault(i);
				return go;
			}).ToArray();
		}

		static string At(vec3 v) => FormattableString.Invariant($"{v.x:0.##},{v.y:0.##},{v.z:0.##}");

		internal static void Register()
		{
			Dispatcher.On("via.effect.EffectPlayer::set_Action", (self, a) =>
			{
				Dispatcher.Keep(self, "via.effect.EffectPlayer::Action", a[0]);
				var t = ((Component)self).GameObject.Transform;
				string joint = t.Parent == null || string.IsNullOrEmpty(t.ParentJoint) ? "" : "/" + t.ParentJoint;
				var action = (via.effect.PlayerAction)a[0];
				if (action == via.effect.PlayerAction.Play)
				{
					Trace.Write("effect", $"{t.GameObject.Name} on {t.Parent?.GameObject.Name ?? "scene"}{joint} at {At(t.Position)}");
					lock (playing)
						playing[self] = -1;
					Start(self, t);
				}
				else if (action is via.effect.PlayerAction.Stop or via.effect.PlayerAction.Fade_Stop or via.effect.PlayerAction.Finish or via.effect.PlayerAction.Kill)
					End(self);
				return null;
			});
			Dispatcher.On("via.render.Stamp::requestDraw", (self, a) =>
			{
				string stamp = $"{((Component)self).GameObject.Name} at {At(((OBB)a[0]).Position)}";
				Trace.Write("stamp", stamp);
				for (var t = ((Component)self).GameObject.Transform; t != null; t = t.Parent)
					if (t.GameObject.getComponent<via.render.RenderTargetOperator>() is { } target)
					{
						lock (painted)
							Painted(target).Add($"{stamp} texture {(a.Length > 3 ? a[3] : a[1])}");
						break;
					}
				return true;
			});
			const string rto = "via.render.RenderTargetOperator::";
			Dispatcher.On(rto + "calculateMaxSerializedBinSize", (self, a) => (uint)Saved(self).Length);
			Dispatcher.On(rto + "serialize", (self, a) =>
			{
				byte[] data = Saved(self);
				if (a[0] is not byte[] bin || bin.Length < data.Length)
					return 0u;
				data.CopyTo(bin, 0);
				return (uint)data.Length;
			});
			Dispatcher.On(rto + "deserialize", (self, a) =>
			{
				if (a[0] is not byte[] bin)
					return false;
				string name = ((Component)self).GameObject.Name;
				foreach (string line in System.Text.Encoding.UTF8.GetString(bin).TrimEnd('\0').Split('\n', StringSplitOptions.RemoveEmptyEntries))
				{
					lock (painted)
						Painted(self).Add(line);
					Trace.Write("stamp", $"{line} back on {name}");
				}
				return true;
			});
			Dispatcher.On("via.render.VolumeDecal::set_Obb", (self, a) =>
			{
				Dispatcher.Keep(self, "via.render.VolumeDecal::Obb", a[0]);
				Trace.Write("decal", $"{((Component)self).GameObject.Name} at {At(((OBB)a[0]).Position)}");
				return null;
			});
			const string pd = "via.effect.ProviderData::";
			Dispatcher.On(pd + "setResourcesCount", (self, a) => { Dispatcher.Keep(self, pd + "ResourcesCount", (ulong)a[0]); return null; });
			Dispatcher.On(pd + "getResourcesCount", (self, a) => Dispatcher.Get(self, pd + "ResourcesCount", 0UL));
			Dispatcher.On(pd + "isValid", (self, a) => (ulong)a[0] < Dispatcher.Get(self, pd + "ResourcesCount", 0UL));
			Dispatcher.On(pd + "get_Valid", (self, a) => true);
			Dispatcher.On(pd + "get_Events", (self, a) => Events(self));
			Dispatcher.On(pd + "get_Resources", (self, a) => Of(resources, self));
			Dispatcher.On("via.effect.EffectFactory::create", (self, a) => Create((via.effect.ProviderData)a[0], (string)a[1]));
			Dispatcher.On("via.effect.EffectFactory::hasInstance", (self, a) => true);

			Table("via.render.Mesh::", "PartsEnable", true);
			Table<via.effect.GroupName>("via.effect.EffectPlayer::", "GroupNames", null);
		}
	}
}
