// Engine stand-in for via.motion.Motion's layers and via.motion.TreeLayer's playback. A Motion's
// layers are its motion asset's (engine data): a scene file gives them as `+ Layer` items of the
// via.motion.Motion component (one line a layer, [FIELD=VALUE] for its settings), and the game adds
// its private layers itself; a count that grows makes new empty layers. A layer told to change its
// motion plays it from the start frame at its Speed, a frame a frame of the clock, and keeps its
// motion's bank, id and start frame. A via.motion.DummySkeleton keeps its joint name table (scene
// data: `+ NameTbl NAME` lines), which World.cs makes the object's joints of.
using System.Collections.Generic;
using via.motion;

namespace StandIn
{
	static class MotionLayers
	{
		sealed class Play
		{
			public float Start;
			public uint From;
		}

		static readonly Dictionary<object, List<TreeLayer>> layers = new Dictionary<object, List<TreeLayer>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, List<TreeLayer>> privates = new Dictionary<object, List<TreeLayer>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Play> plays = new Dictionary<object, Play>(ReferenceEqualityComparer.Instance);

		static List<TreeLayer> Of(Dictionary<object, List<TreeLayer>> table, object motion)
		{
			lock (table)
			{
				if (!table.TryGetValue(motion, out var list))
					table[motion] = list = new List<TreeLayer>();
				return list;
			}
		}

		static object Count(Dictionary<object, List<TreeLayer>> table, object motion, uint count)
		{
			var list = Of(table, motion);
			lock (list)
			{
				while (list.Count > count)
					list.RemoveAt(list.Count - 1);
				while (list.Count < count)
					list.Add(new TreeLayer());
			}
			return null;
		}

		static object Set(Dictionary<object, List<TreeLayer>> table, object motion, uint no, TreeLayer layer)
		{
			var list = Of(table, motion);
			lock (list)
				if (no < list.Count)
					list[(int)no] = layer;
			return null;
		}

		static TreeLayer Get(Dictionary<object, List<TreeLayer>> table, object motion, uint no)
		{
			var list = Of(table, motion);
			lock (list)
				return no < list.Count ? list[(int)no] : null;
		}

		static readonly Dictionary<object, List<string>> names = new Dictionary<object, List<string>>(ReferenceEqualityComparer.Instance);

		static List<string> Names(object skeleton)
		{
			lock (names)
			{
				if (!names.TryGetValue(skeleton, out var list))
					names[skeleton] = list = new List<string>();
				return list;
			}
		}

		static float Frame(object layer)
		{
			Play p;
			lock (plays)
				if (!plays.TryGetValue(layer, out p))
					return Dispatcher.Get(layer, "via.motion.TreeLayer::Frame", 0f);
			return p.Start + (Clock.Frame - p.From) * Dispatcher.Get(layer, "via.motion.TreeLayer::Speed", 1f);
		}

		internal static void Register()
		{
			const string mo = "via.motion.Motion::";
			Dispatcher.On(mo + "getLayerCount", (self, a) => (uint)Of(layers, self).Count);
			Dispatcher.On(mo + "setLayerCount", (self, a) => Count(layers, self, (uint)a[0]));
			Dispatcher.On(mo + "getLayer", (self, a) => Get(layers, self, (uint)a[0]));
			Dispatcher.On(mo + "setLayer", (self, a) => Set(layers, self, (uint)a[0], (TreeLayer)a[1]));
			Dispatcher.On(mo + "getPrivateLayerCount", (self, a) => (uint)Of(privates, self).Count);
			Dispatcher.On(mo + "setPrivateLayerCount", (self, a) => Count(privates, self, (uint)a[0]));
			Dispatcher.On(mo + "getPrivateLayer", (self, a) => Get(privates, self, (uint)a[0]));
			Dispatcher.On(mo + "setPrivateLayer", (self, a) => Set(privates, self, (uint)a[0], (TreeLayer)a[1]));

			const string sk = "via.motion.DummySkeleton::";
			Dispatcher.On(sk + "getNameTblCount", (self, a) => Names(self).Count);
			Dispatcher.On(sk + "getNameTbl", (self, a) => (int)a[0] < Names(self).Count ? Names(self)[(int)a[0]] : null);
			Dispatcher.On(sk + "setNameTbl", (self, a) =>
			{
				if ((int)a[0] < Names(self).Count)
					Names(self)[(int)a[0]] = (string)a[1];
				return null;
			});
			Dispatcher.On(sk + "setNameTblCount", (self, a) =>
			{
				var list = Names(self);
				while (list.Count > (int)a[0])
					list.RemoveAt(list.Count - 1);
				while (list.Count < (int)a[0])
					list.Add(null);
				return null;
			});

			const string tl = "via.motion.TreeLayer::";
			Dispatcher.On(tl + "changeMotion", (self, a) =>
			{
				Dispatcher.Keep(self, tl + "MotionBankID", (uint)a[0]);
				Dispatcher.Keep(self, tl + "MotionID", (uint)a[1]);
				lock (plays)
					plays[self] = new Play { Start = (float)a[2], From = Clock.Frame };
				return null;
			});
			Dispatcher.On(tl + "get_Frame", (self, a) => Frame(self));
			Dispatcher.On(tl + "set_Frame", (self, a) =>
			{
				lock (plays)
					plays[self] = new Play { Start = (float)a[0], From = Clock.Frame };
				return null;
			});
			Dispatcher.On(tl + "get_Speed", (self, a) => Dispatcher.Get(self, tl + "Speed", 1f));
			Dispatcher.On(tl + "get_BlendRate", (self, a) => Dispatcher.Get(self, tl + "BlendRate", 1f));
		}
	}
}
