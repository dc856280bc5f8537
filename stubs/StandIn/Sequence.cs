// Engine stand-in for a motion's sequence tracks (via.motion.MotionNodeCtrl's SequenceActive,
// SequenceTracksCount and getSequenceTracks): a motion's tracks are its motion bank's
// (engine data): a scene file gives them as `++ Tracks CLASS [FIELD=VALUE ...]` items of a motion
// (a `+ Motions` item of the Motion component, Motion.cs), each a via.motion.Tracks of the game's
// track class with its values. A layer's highest-weight node is the node of the motion it plays
// (none while it plays none); getSequenceTracks fills a track of the same class with the values of
// that motion's track of that number.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using via.motion;

namespace StandIn
{
	static class Sequences
	{
		static readonly Dictionary<object, List<Tracks>> tracks = new Dictionary<object, List<Tracks>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, MotionNodeCtrl> nodes = new Dictionary<object, MotionNodeCtrl>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, object> layers = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

		static List<Tracks> Of(object info)
		{
			lock (tracks)
			{
				if (!tracks.TryGetValue(info, out var list))
					tracks[info] = list = new List<Tracks>();
				return list;
			}
		}

		/// <summary>The tracks of the motion the node's layer plays (none when it plays none).</summary>
		static List<Tracks> Playing(object node)
		{
			object layer;
			lock (layers)
				layers.TryGetValue(node, out layer);
			var info = layer == null ? null : MotionLayers.Playing(layer);
			return info == null ? new List<Tracks>() : Of(info);
		}

		static bool Fill(object node, uint no, object dest)
		{
			var from = Playing(node).ElementAtOrDefault((int)no);
			if (from == null || from.GetType() != dest.GetType())
				return false;
			for (var t = from.GetType(); t != typeof(Tracks); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dest, f.GetValue(from));
			return true;
		}

		internal static void Register()
		{
			Dispatcher.On("via.motion.MotionInfo::get_Tracks", (self, a) => Of(self));
			Dispatcher.On("via.motion.TreeLayer::get_HighestWeightMotionNode", (self, a) =>
			{
				if (MotionLayers.Playing(self) == null)
					return null;
				lock (nodes)
				{
					if (!nodes.TryGetValue(self, out var node))
					{
						nodes[self] = node = new MotionNodeCtrl();
						lock (layers)
							layers[node] = self;
					}
					return node;
				}
			});
			const string nc = "via.motion.MotionNodeCtrl::";
			Dispatcher.On(nc + "get_SequenceActive", (self, a) => Playing(self).Count > 0);
			Dispatcher.On(nc + "get_SequenceTracksCount", (self, a) => (uint)Playing(self).Count);
			Dispatcher.On(nc + "getSequenceTracks", (self, a) => Fill(self, (uint)a[0], a[1]));
		}
	}
}
