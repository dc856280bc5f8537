// Engine stand-in for via.navigation: the AI maps an AIMap holds, their nodes, node and path queries, and a
// NavigationSurface's navigation and filter groups (a list per surface; a path query applies no filter). A map is
// engine data: a scene file gives it as a `+ Maps MapName=NAME` item of a via.navigation.AIMap component, its nodes as
// `++ Nodes ID=N Pos=X,Y,Z` lines and each node's links as `+++ Links ID` lines (a link leads from its node to the node
// of that ID). A path between two positions is the shortest way from the start into the map (at the node nearest it or
// a node linked to that one), over the links to the node nearest the end, then to the end; no nodes or no such way, no
// path. A NavigationSurface uses the map its MapName names, else the scene's first. Started, each frame (Loop.cs) it
// routes its object to its target (its TargetGameObject's position, else its TargetPos): within its AgentDetectRad of
// the target the navigation completes, with no path it fails (each its delegate, and it stops), else its update
// delegate gets the way: the path's next point beyond its AgentDetectRad (CurrentDestination), the target and the
// direction to that point. AgentHeight and AgentDetectRad are engine data (scene data). The navigation steers nothing:
// the game moves its object.
using System;
using System.Collections.Generic;
using System.Linq;
using via;
using via.navigation;
using via.navigation.map;

namespace StandIn
{
	static class Navigation
	{
		const string NS = "via.navigation.NavigationSurface::";
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object> lists = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object>();
		static readonly HashSet<NavigationSurface> running = new HashSet<NavigationSurface>(ReferenceEqualityComparer.Instance);

		/// <summary>The list the stand-in holds for an object: an AIMap's maps, a map's nodes, a node's links, a node list's nodes.</summary>
		static List<T> Of<T>(object owner)
		{
			return (List<T>)lists.GetValue(owner, o => new List<T>());
		}

		static NodeInfoList List(IEnumerable<NodeInfo> nodes, NodeInfoList list = null)
		{
			list ??= new NodeInfoList();
			Of<NodeInfo>(list).AddRange(nodes);
			return list;
		}

		static IEnumerable<MapHandle> Maps()
		{
			return World.Objects.SelectMany(World.Running).OfType<AIMap>().SelectMany(m => Of<MapHandle>(m)).Where(m => m != null);
		}

		static List<NodeInfo> Nodes(MapHandle map) { return map == null ? new List<NodeInfo>() : Of<NodeInfo>(map); }
		static vec3 Pos(NodeInfo node) { return Dispatcher.Get(node, "via.navigation.map.NodeInfo::Pos", new vec3(0, 0, 0)); }
		static uint Id(NodeInfo node) { return Dispatcher.Get(node, "via.navigation.map.NodeInfo::ID", 0u); }
		static float Distance(vec3 a, vec3 b) { return Geometry.Length(a - b); }
		static float DistanceXZ(vec3 a, vec3 b) { return Geometry.Length(new vec3(a.x - b.x, 0, a.z - b.z)); }

		static List<NodeInfo> Linked(MapHandle map, NodeInfo node)
		{
			var nodes = Nodes(map);
			return Of<uint>(node).Select(id => nodes.FirstOrDefault(n => Id(n) == id)).Where(n => n != null).ToList();
		}

		/// <summary>The path's nodes from start to end (null: none): the shortest way from the start, entering the map at the
		/// node nearest it or a node linked to that one, over the links to the node nearest the end.</summary>
		static List<NodeInfo> Route(MapHandle map, vec3 start, vec3 end)
		{
			var nodes = Nodes(map);
			if (nodes.Count == 0)
				return null;
			var near = nodes.OrderBy(n => Distance(Pos(n), start)).First();
			var to = nodes.OrderBy(n => Distance(Pos(n), end)).First();
			var cost = new Dictionary<NodeInfo, float>(ReferenceEqualityComparer.Instance);
			var back = new Dictionary<NodeInfo, NodeInfo>(ReferenceEqualityComparer.Instance);
			var open = Linked(map, near).Append(near).ToList();
			foreach (var n in open)
				cost[n] = Distance(start, Pos(n));
			while (open.Count > 0)
			{
				var n = open.OrderBy(o => cost[o]).First();
				open.Remove(n);
				foreach (var next in Linked(map, n))
				{
					float c = cost[n] + Distance(Pos(n), Pos(next));
					if (!cost.TryGetValue(next, out float old) || c < old)
					{
						cost[next] = c;
						back[next] = n;
						open.Add(next);
					}
				}
			}
			if (!cost.ContainsKey(to))
				return null;
			var path = new List<NodeInfo> { to };
			while (back.TryGetValue(path[0], out var before))
				path.Insert(0, before);
			return path;
		}

		/// <summary>A path query's report: its path (the route's nodes, from start to end) or its failure.</summary>
		static PathQueryReport Report(MapHandle map, vec3 start, vec3 end, PathQueryReport report = null)
		{
			report ??= new PathQueryReport();
			var route = Route(map, start, end);
			Dispatcher.Keep(report, "via.navigation.PathQueryReport::Exist", route != null);
			if (route == null)
			{
				var fail = new FailReport();
				Dispatcher.Keep(fail, "via.navigation.FailReport::StartPos", start);
				Dispatcher.Keep(fail, "via.navigation.FailReport::DestPos", end);
				Dispatcher.Keep(report, "via.navigation.PathQueryReport::FailReport", fail);
				return report;
			}
			var path = (PathInfo)List(route, new PathInfo());
			var points = new[] { start }.Concat(route.Select(Pos)).Append(end).ToList();
			Dispatcher.Keep(path, "Points", points);
			Dispatcher.Keep(report, "via.navigation.PathQueryReport::PathInfo", path);
			return report;
		}

		static float Length(object path)
		{
			var points = Dispatcher.Get(path, "Points", new List<vec3>());
			return points.Skip(1).Select((p, i) => Distance(points[i], p)).Sum();
		}

		static MapHandle MapOf(NavigationSurface surface)
		{
			string name = Dispatcher.Get<string>(surface, NS + "MapName", null);
			return Maps().FirstOrDefault(m => string.IsNullOrEmpty(name) || Dispatcher.Get<string>(m, "via.navigation.MapHandle::MapName", null) == name);
		}

		static void Query(object surface, object[] a)
		{
			var report = Report(MapOf((NavigationSurface)surface), (vec3)a[0], (vec3)a[1]);
			var finished = (QueryFinished)a[2];
			if ((bool)a[4])
				Loop.Later(() => finished?.Invoke(report));
			else
				finished?.Invoke(report);
		}

		/// <summary>The frame's navigation of each started surface on a running object.</summary>
		internal static void Frame()
		{
			List<NavigationSurface> all;
			lock (running)
				all = running.Where(s => s.GameObject != null && World.Running(s.GameObject).Contains(s)).ToList();
			foreach (var surface in all)
			{
				var handle = Dispatcher.Get<NavigationDelegateHandle>(surface, NS + "DelegateHandle", null);
				const string DH = "via.navigation.NavigationDelegateHandle::";
				vec3 pos = surface.GameObject.Transform.Position;
				var target = Dispatcher.Get<GameObject>(surface, NS + "TargetGameObject", null);
				vec3 end = target != null ? target.Transform.Position : Dispatcher.Get(surface, NS + "TargetPos", new vec3(0, 0, 0));
				var report = Report(MapOf(surface), pos, end);
				float radius = Dispatcher.Get(surface, NS + "AgentDetectRad", 0f);
				if (!report.Exist || DistanceXZ(pos, end) <= radius)
				{
					lock (running)
						running.Remove(surface);
					if (report.Exist)
						Dispatcher.Get<void___>(handle, DH + "NavigationCompleteDelegate", null)?.Invoke();
					else
						Dispatcher.Get<void__via_navigation_FailReport___>(handle, DH + "NavigationFailDelegate", null)?.Invoke(report.FailReport);
					continue;
				}
				var points = Dispatcher.Get(report.PathInfo, "Points", new List<vec3>());
				vec3 next = points.Skip(1).First(p => DistanceXZ(pos, p) > radius), way = next - pos, xz = new vec3(way.x, 0, way.z);
				var info = new NavigationInfo();
				const string NI = "via.navigation.NavigationInfo::";
				Dispatcher.Keep(info, NI + "CurrentDestination", next);
				Dispatcher.Keep(info, NI + "FinalDestination", end);
				Dispatcher.Keep(info, NI + "NavigationVector", way);
				Dispatcher.Keep(info, NI + "DirectionVector", Geometry.Normal(way));
				Dispatcher.Keep(info, NI + "DirectionVectorXZ", Geometry.Normal(xz));
				Dispatcher.Keep(info, "Report", report);
				Dispatcher.Get<void__via_navigation_NavigationInfo___>(handle, DH + "NavigationUpdateDelegate", null)?.Invoke(info);
			}
		}

		/// <summary>An engine table of an object (an AIMap's maps, a surface's filter groups): its count, sized, and its items.</summary>
		static void Table<T>(string type, string name) where T : class
		{
			Dispatcher.On(type + "get" + name + "Count", (self, a) => (uint)Of<T>(self).Count);
			Dispatcher.On(type + "set" + name + "Count", (self, a) =>
			{
				var items = Of<T>(self);
				int count = Convert.ToInt32(a[0]);
				if (items.Count > count)
					items.RemoveRange(count, items.Count - count);
				while (items.Count < count)
					items.Add(null);
				return null;
			});
			Dispatcher.On(type + "get" + name, (self, a) => Of<T>(self)[Convert.ToInt32(a[0])]);
			Dispatcher.On(type + "set" + name, (self, a) => Of<T>(self)[Convert.ToInt32(a[0])] = (T)a[1]);
		}

		internal static void Register()
		{
			const string AM = "via.navigation.AIMap::", MH = "via.navigation.MapHandle::", NL = "via.navigation.map.NodeInfoList::", PI = "via.navigation.map.PathInfo::";
			Table<MapHandle>(AM, "Maps");
			Table<FilterSet>(NS, "FilterGroups");
			Dispatcher.On(AM + "findMapHandle", (self, a) => Of<MapHandle>(self).FirstOrDefault(m => m != null && (a.Length == 0
				|| (a[0] is string name ? Dispatcher.Get<string>(m, MH + "MapName", null) == name : m.MapType == (MapType)a[0]))));
			Dispatcher.On(MH + "get_Nodes", (self, a) => Of<NodeInfo>(self));
			Dispatcher.On(MH + "queryNode", (self, a) =>
			{
				object region = a.Length > 0 && Dispatcher.Kept(a[0], "Region", out object r) ? r : null;
				return List(Nodes((MapHandle)self).Where(n => region is not Sphere s || Distance(Pos(n), s.pos) <= s.r));
			});
			Dispatcher.On("via.navigation.NodeQueryInfo::setRegion", (self, a) => { Dispatcher.Keep(self, "Region", a[0]); return null; });
			Dispatcher.On("via.navigation.map.NodeInfo::get_Links", (self, a) => Of<uint>(self));
			Dispatcher.On("via.navigation.map.NodeInfo::queryLinkToNodes", (self, a) =>
				List(Linked(Maps().FirstOrDefault(m => Of<NodeInfo>(m).Contains(self)), (NodeInfo)self)));
			Dispatcher.On("via.navigation.map.NodeInfo::isSame", (self, a) => a[0] is NodeInfo n && Id(n) == Id((NodeInfo)self));
			Dispatcher.On(NL + "getNodeCount", (self, a) => (uint)Of<NodeInfo>(self).Count);
			Dispatcher.On(NL + "getNode", (self, a) => Of<NodeInfo>(self)[Convert.ToInt32(a[0])]);
			Dispatcher.On(PI + "calcDistance", (self, a) => Length(self));
			Dispatcher.On(PI + "calcDistanceSq", (self, a) => Length(self) * Length(self));
			Dispatcher.On("via.navigation.NavigationInfo::queryPath", (self, a) => Dispatcher.Get<PathQueryReport>(self, "Report", null));
			Dispatcher.On(NS + "start", (self, a) => { lock (running) running.Add((NavigationSurface)self); return null; });
			Dispatcher.On(NS + "stop", (self, a) => { lock (running) running.Remove((NavigationSurface)self); return null; });
			Dispatcher.On(NS + "queryPath", (self, a) => { Query(self, a); return null; });
			Dispatcher.On(NS + "queryPathSync", (self, a) => { Report(MapOf((NavigationSurface)self), (vec3)a[0], (vec3)a[1], (PathQueryReport)a[2]); return true; });
		}
	}
}
