// Engine stand-in for the scene graph: via.GameObject (create, destroy, Name, Tag, Transform,
// Folder: its parent's once put under one, Valid, components), via.Component (GameObject, Valid), via.Transform (position,
// rotation, scale, parent and children, lookAt), via.Joint (the joints of a Transform are the names
// of its object's skeleton, the via.motion.DummySkeleton's NameTbl of scene data, each placed
// under the object's transform, or under its parent joint at its place where the skeleton's
// JointDescTbl gives them: `+ JointDescTbl Name=R_Shin Parent=R_Thigh Position=X,Y,Z`, the base pose
// a Motion's joints take each frame before lateUpdate, Pose), via.Folder, via.Scene and via.SceneManager (one main scene; find
// by name, path or tag; activate), via.SceneView (its primary camera: the first camera on a
// running object; its Size a full-HD view unless set) and via.Camera's matrices (the view from the
// camera's transform, looking along its -Z; the projection from its FOV, aspect of the view and
// clip planes). A GameObject updates while it (UpdateSelf), its parents and its folders are active.
// A folder the scene data names is a scene folder: its objects are loaded from the scene data while
// it and its parents are active; its deactivation (or a parent's) unloads them (their behaviours
// get onDisable and onDestroy), its activation loads them again.
using System;
using System.Collections.Generic;
using System.Linq;
using via;

namespace StandIn
{
	public static class World
	{
		sealed class Node
		{
			public Transform Transform;
			public Folder Folder;
			public readonly Guid Id = Guid.NewGuid();
			public readonly List<Component> Components = new List<Component>();
			public bool Alive = true;
		}

		internal sealed class Part
		{
			public GameObject Owner;
			public bool Valid = true;
			public bool Enabled = true;
			public bool Loaded, Awoken, Started, OnEnabled;
		}

		sealed class Place
		{
			public vec3 LocalPosition;
			public Quaternion LocalRotation = new Quaternion(0, 0, 0, 1);
			public vec3 LocalScale = new vec3(1, 1, 1);
			public object Parent; // a Transform, or a joint's parent joint
			public readonly List<Transform> Children = new List<Transform>();
		}

		sealed class Shelf
		{
			public string Name, Path;
			public Folder Parent;
			public readonly List<Folder> Children = new List<Folder>();
			public readonly List<Action> Content = new List<Action>();
			public bool Active = true, Valid = true, Scene;
			public int LoadFrames;
		}

		const string EulerOrder = "ZXY";
		static readonly object gate = new object();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<object, Node> nodes = new Dictionary<object, Node>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Part> parts = new Dictionary<object, Part>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Place> places = new Dictionary<object, Place>(ReferenceEqualityComparer.Instance);
		static readonly List<Folder> rootFolders = new List<Folder>();
		static readonly Dictionary<object, Shelf> shelves = new Dictionary<object, Shelf>(ReferenceEqualityComparer.Instance);
		static Scene main;

		public static Scene MainScene
		{
			get { lock (gate) return main ??= new Scene(); }
		}

		/// <summary>The folders of the scene data the engine would load: each part of the path is made when missing (active), the last as given.</summary>
		public static Folder AddFolder(string path, bool active = true)
		{
			lock (gate)
			{
				Folder parent = null;
				Folder folder = null;
				string at = null;
				foreach (string name in path.Split('/'))
				{
					at = at == null ? name : at + "/" + name;
					folder = FindFolder(at);
					if (folder == null)
					{
						folder = new Folder();
						shelves[folder] = new Shelf { Name = name, Path = at, Parent = parent };
						(parent == null ? rootFolders : shelves[parent].Children).Add(folder);
					}
					parent = folder;
				}
				shelves[folder].Active = active;
				shelves[folder].Scene = true;
				return folder;
			}
		}

		/// <summary>A scene folder's objects from the scene data: loaded now if the folder runs, else at its activation, and again at each activation after an unload.</summary>
		public static void AddContent(Folder folder, Action load)
		{
			lock (gate)
				shelves[folder].Content.Add(load);
			if (Runs(folder))
				load();
		}

		static bool Runs(Folder f)
		{
			lock (gate)
			{
				for (; f != null; f = shelves[f].Parent)
					if (!shelves[f].Active)
						return false;
				return true;
			}
		}

		static IEnumerable<Folder> Tree(Folder f)
		{
			return new[] { f }.Concat(shelves[f].Children.ToArray().SelectMany(Tree));
		}

		/// <summary>The id that scene data (a via.GameObjectRef) names a GameObject by.</summary>
		public static Guid IdOf(GameObject go)
		{
			lock (gate)
				return nodes.TryGetValue(go, out var n) ? n.Id : Guid.Empty;
		}

		/// <summary>Every GameObject alive, in creation order.</summary>
		public static GameObject[] Objects
		{
			get { lock (gate) return objects.ToArray(); }
		}

		/// <summary>The components of a GameObject that the frame loop runs: alive, updating and in an active folder.</summary>
		internal static Component[] Running(GameObject go)
		{
			lock (gate)
				return nodes.TryGetValue(go, out var n) && Updates(go, n) ? n.Components.ToArray() : Array.Empty<Component>();
		}

		/// <summary>The components of a GameObject that is alive (loaded), its updates on or off.</summary>
		internal static Component[] Loaded(GameObject go)
		{
			lock (gate)
				return nodes.TryGetValue(go, out var n) && n.Alive ? n.Components.ToArray() : Array.Empty<Component>();
		}

		internal static Part Of(Component c)
		{
			lock (gate)
				return parts.TryGetValue(c, out var p) ? p : null;
		}

		/// <summary>Whether a component's object is in a scene folder: a sub-scene the engine loads after the scene that holds it.</summary>
		internal static bool InFolder(Component c)
		{
			lock (gate)
				return parts.TryGetValue(c, out var p) && nodes.TryGetValue(p.Owner, out var n) && n.Folder != null;
		}

		static bool Updates(GameObject go, Node n)
		{
			if (!n.Alive || !Dispatcher.Get(go, "via.GameObject::UpdateSelf", true))
				return false;
			var parent = At(n.Transform).Parent as Transform;
			if (parent != null && nodes.TryGetValue(parent.GameObject, out var up) && !Updates(parent.GameObject, up))
				return false;
			for (var f = n.Folder; f != null; f = shelves[f].Parent)
				if (!shelves[f].Active)
					return false;
			return true;
		}

		static Folder FindFolder(string path)
		{
			return shelves.FirstOrDefault(s => s.Value.Valid && s.Value.Path == path).Key as Folder;
		}

		static GameObject Create(string name, Folder folder)
		{
			var go = new GameObject();
			var tr = new Transform();
			lock (gate)
			{
				nodes[go] = new Node { Transform = tr, Folder = folder };
				objects.Add(go);
			}
			Attach(go, tr);
			go.Name = name;
			return go;
		}

		static void Attach(GameObject go, Component c)
		{
			lock (gate)
			{
				parts[c] = new Part { Owner = go };
				nodes[go].Components.Add(c);
			}
		}

		static Component CreateComponent(GameObject go, Type type)
		{
			if (type == null || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || !nodes.ContainsKey(go))
				return null;
			if (type == typeof(Transform))
				return nodes[go].Transform;
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(go, c);
			return c;
		}

		static Component[] Find(GameObject go, Type type)
		{
			lock (gate)
				return nodes.TryGetValue(go, out var n) ? n.Components.Where(c => type.IsInstanceOfType(c)).ToArray() : Array.Empty<Component>();
		}

		static void Destroy(GameObject go)
		{
			Node n;
			lock (gate)
			{
				if (!nodes.TryGetValue(go, out n) || !n.Alive)
					return;
				n.Alive = false;
			}
			foreach (var child in At(n.Transform).Children.ToArray())
				Destroy(child.GameObject);
			foreach (var c in n.Components.ToArray())
				DestroyComponent(c);
			lock (gate)
			{
				SetParent(n.Transform, null);
				objects.Remove(go);
			}
		}

		static void DestroyComponent(Component c)
		{
			var p = Of(c);
			if (p == null || !p.Valid)
				return;
			if (c is Behavior b)
				Loop.Leave(b);
			lock (gate)
			{
				p.Valid = false;
				nodes[p.Owner].Components.Remove(c);
			}
		}

		static Place At(object t)
		{
			lock (gate)
			{
				if (!places.TryGetValue(t, out var p))
					places[t] = p = new Place();
				return p;
			}
		}

		static void SetParent(Transform t, Transform parent)
		{
			var p = At(t);
			if (p.Parent != null)
				At(p.Parent).Children.Remove(t);
			p.Parent = parent;
			if (parent == null)
				return;
			At(parent).Children.Add(t);
			// an object put under another moves into its parent's folder
			if (parts.TryGetValue(t, out var c) && parts.TryGetValue(parent, out var up) && nodes.TryGetValue(c.Owner, out var n))
				n.Folder = nodes[up.Owner].Folder;
		}

		// world placement from the chain of parents
		static vec3 Position(object t)
		{
			var p = At(t);
			if (p.Parent == null)
				return p.LocalPosition;
			return Geometry.Add(Position(p.Parent), Geometry.Rotate(Rotation(p.Parent), Geometry.Scale(p.LocalPosition, Scale(p.Parent))));
		}

		static Quaternion Rotation(object t)
		{
			var p = At(t);
			return p.Parent == null ? p.LocalRotation : Geometry.Mul(Rotation(p.Parent), p.LocalRotation);
		}

		static vec3 Scale(object t)
		{
			var p = At(t);
			return p.Parent == null ? p.LocalScale : Geometry.Scale(p.LocalScale, Scale(p.Parent));
		}

		static void SetPosition(object t, vec3 v)
		{
			var p = At(t);
			p.LocalPosition = p.Parent == null ? v
				: Geometry.Unscale(Geometry.Rotate(Geometry.Inverse(Rotation(p.Parent)), Geometry.Sub(v, Position(p.Parent))), Scale(p.Parent));
		}

		static void SetRotation(object t, Quaternion q)
		{
			var p = At(t);
			p.LocalRotation = p.Parent == null ? q : Geometry.Mul(Geometry.Inverse(Rotation(p.Parent)), q);
		}

		#region joints
		static readonly Dictionary<object, Joint[]> skeletons = new Dictionary<object, Joint[]>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Transform> owners = new Dictionary<object, Transform>(ReferenceEqualityComparer.Instance);

		/// <summary>The joints of a transform: one a name of its object's skeleton, made at the first ask.</summary>
		static Joint[] Joints(Transform t)
		{
			lock (gate)
			{
				if (skeletons.TryGetValue(t, out var joints))
					return joints;
				var go = nodes.FirstOrDefault(n => ReferenceEquals(n.Value.Transform, t)).Key as GameObject;
				var names = go == null ? Enumerable.Empty<string>() : Find(go, typeof(via.motion.DummySkeleton)).SelectMany(c => ((via.motion.DummySkeleton)c).NameTbl.ToArray());
				joints = names.Select(name => new Joint()).ToArray();
				int i = 0;
				foreach (string name in names)
				{
					Dispatcher.Keep(joints[i], "via.Joint::Name", name);
					owners[joints[i]] = t;
					At(joints[i++]).Parent = t;
				}
				foreach (var d in go == null ? Enumerable.Empty<JointDesc>() : Find(go, typeof(via.motion.DummySkeleton)).SelectMany(Descs))
					if (joints.FirstOrDefault(j => j.Name == d.Name) is Joint joint)
					{
						var p = At(joint);
						p.Parent = (object)joints.FirstOrDefault(j => j.Name == d.Parent) ?? t;
						// its Parent: the parent joint; a joint under none answers, as a native class get does, a joint of its own
						if (p.Parent is Joint up)
							Dispatcher.Keep(joint, "via.Joint::Parent", up);
						(p.LocalPosition, p.LocalRotation) = (d.Position, d.Rotation);
						posed.Add((joint, d, go));
					}
				return skeletons[t] = joints;
			}
		}

		/// <summary>A joint's base pose in its skeleton's scene data: its parent joint and its place under it.</summary>
		public sealed class JointDesc { public string Name, Parent; public vec3 Position; public Quaternion Rotation = new Quaternion(0, 0, 0, 1); }

		static readonly Dictionary<object, List<JointDesc>> descs = new Dictionary<object, List<JointDesc>>(ReferenceEqualityComparer.Instance);

		static List<JointDesc> Descs(object skeleton)
		{
			lock (descs)
				return descs.TryGetValue(skeleton, out var list) ? list : descs[skeleton] = new List<JointDesc>();
		}

		static readonly List<(Joint, JointDesc, GameObject)> posed = new List<(Joint, JointDesc, GameObject)>();

		/// <summary>The motion's pose of the frame: with no joint tracks, a Motion's joints take their base pose.</summary>
		internal static void Pose()
		{
			lock (gate)
				foreach (var (joint, d, go) in posed)
					if (Find(go, typeof(via.motion.Motion)).Length > 0)
						(At(joint).LocalPosition, At(joint).LocalRotation) = (d.Position, d.Rotation);
		}

		static void Joint(string name, Member member) { Dispatcher.On("via.Joint::" + name, member); }

		static void RegisterJoints(string tr)
		{
			Dispatcher.On(tr + "get_Joints", (self, a) => Joints((Transform)self));
			Dispatcher.On(tr + "getJointByName", (self, a) => Joints((Transform)self).FirstOrDefault(j => j.Name == (string)a[0]));
			Dispatcher.On(tr + "getJointByHash", (self, a) => Joints((Transform)self).FirstOrDefault(j => j.NameHash == (uint)a[0]));
			Joint("get_NameHash", (self, a) => Strings.Hash(((Joint)self).Name));
			Dispatcher.On("via.motion.DummySkeleton::get_JointDescTbl", (self, a) => Descs(self));
			Joint("get_Owner", (self, a) => owners.TryGetValue(self, out var t) ? t : null);
			Joint("get_Valid", (self, a) => owners.TryGetValue(self, out var t) && nodes.Values.Any(n => n.Alive && ReferenceEquals(n.Transform, t)));
			Joint("get_Position", (self, a) => Position(self));
			Joint("set_Position", (self, a) => { SetPosition(self, (vec3)a[0]); return null; });
			Joint("get_Rotation", (self, a) => Rotation(self));
			Joint("set_Rotation", (self, a) => { SetRotation(self, (Quaternion)a[0]); return null; });
			Joint("get_EulerAngle", (self, a) => Geometry.Angles(Rotation(self), EulerOrder));
			Joint("set_EulerAngle", (self, a) => { SetRotation(self, Geometry.Euler((vec3)a[0], EulerOrder)); return null; });
			Joint("get_LocalPosition", (self, a) => At(self).LocalPosition);
			Joint("set_LocalPosition", (self, a) => { At(self).LocalPosition = (vec3)a[0]; return null; });
			Joint("get_LocalRotation", (self, a) => At(self).LocalRotation);
			Joint("set_LocalRotation", (self, a) => { At(self).LocalRotation = (Quaternion)a[0]; return null; });
			Joint("get_LocalEulerAngle", (self, a) => Geometry.Angles(At(self).LocalRotation, EulerOrder));
			Joint("set_LocalEulerAngle", (self, a) => { At(self).LocalRotation = Geometry.Euler((vec3)a[0], EulerOrder); return null; });
			Joint("get_LocalScale", (self, a) => At(self).LocalScale);
			Joint("set_LocalScale", (self, a) => { At(self).LocalScale = (vec3)a[0]; return null; });
			Joint("get_BaseLocalRotation", (self, a) => Quaternion.Identity);
			Joint("get_BaseLocalScale", (self, a) => vec3.One);
			Joint("get_AxisX", (self, a) => Geometry.Rotate(Rotation(self), new vec3(1, 0, 0)));
			Joint("get_AxisY", (self, a) => Geometry.Rotate(Rotation(self), new vec3(0, 1, 0)));
			Joint("get_AxisZ", (self, a) => Geometry.Rotate(Rotation(self), new vec3(0, 0, 1)));
			Joint("get_WorldMatrix", (self, a) => Geometry.Matrix(Position(self), Rotation(self), Scale(self)));
			Joint("lookAt", (self, a) => { SetRotation(self, Geometry.LookAt(Geometry.Sub((vec3)a[0], Position(self)), (vec3)a[1])); return null; });
			Joint("rotateAxis", (self, a) =>
			{
				var p = At(self);
				p.LocalRotation = Geometry.Mul(p.LocalRotation, Geometry.Axis((vec3)a[0], (float)a[1]));
				return null;
			});
		}
		#endregion

		#region cameras
		static Size ViewSize(object view) { return Dispatcher.Get(view, "via.SceneView::Size", new Size(1920, 1080)); }

		static mat4 View(Camera c)
		{
			var t = c.GameObject.Transform;
			var back = Geometry.Inverse(Rotation(t));
			return Geometry.Matrix(-Geometry.Rotate(back, Position(t)), back, vec3.One);
		}

		static mat4 Projection(Camera c)
		{
			float near = Dispatcher.Get(c, "via.Camera::NearClipPlane", 0.1f), far = Dispatcher.Get(c, "via.Camera::FarClipPlane", 1000f);
			float f = 1 / MathF.Tan(Dispatcher.Get(c, "via.Camera::FOV", 60f) * MathF.PI / 360);
			var size = ViewSize(SceneManager.MainView);
			float aspect = Dispatcher.Get(c, "via.Camera::AspectRatio", size.w / size.h);
			return new mat4(f / aspect, 0, 0, 0, 0, f, 0, 0, 0, 0, far / (near - far), -1, 0, 0, near * far / (near - far), 0);
		}

		static void RegisterCameras()
		{
			const string ca = "via.Camera::";
			Dispatcher.On(ca + "get_ViewMatrix", (self, a) => View((Camera)self));
			Dispatcher.On(ca + "get_ProjectionMatrix", (self, a) => Projection((Camera)self));
			Dispatcher.On(ca + "get_ViewProjMatrix", (self, a) => View((Camera)self) * Projection((Camera)self));
			Dispatcher.On(ca + "get_WorldMatrix", (self, a) => ((Camera)self).GameObject.Transform.WorldMatrix);
			Dispatcher.On(ca + "get_FOV", (self, a) => Dispatcher.Get(self, ca + "FOV", 60f));
			Dispatcher.On(ca + "get_NearClipPlane", (self, a) => Dispatcher.Get(self, ca + "NearClipPlane", 0.1f));
			Dispatcher.On(ca + "get_FarClipPlane", (self, a) => Dispatcher.Get(self, ca + "FarClipPlane", 1000f));
			Dispatcher.On("via.SceneView::get_Size", (self, a) => ViewSize(self));
		}
		#endregion

		static Transform Sibling(List<Transform> list, Transform t)
		{
			int i = list.IndexOf(t);
			return i >= 0 && i + 1 < list.Count ? list[i + 1] : null;
		}

		static Folder NextFolder(List<Folder> list, Folder f)
		{
			int i = list.IndexOf(f);
			return i >= 0 && i + 1 < list.Count ? list[i + 1] : null;
		}

		static void Activate(Folder f, bool on)
		{
			if (!shelves.TryGetValue(f, out var s) || s.Active == on)
				return;
			// a folder whose scene data gives its load frames is active once they have passed (Loading)
			if (on && s.LoadFrames > 0 && loading.TryAdd(f, s.LoadFrames))
				return;
			loading.Remove(f);
			bool ran = Runs(f);
			s.Active = on;
			Trace.Write("folder", (on ? "activate " : "deactivate ") + s.Path);
			if (!on && ran)
			{
				var tree = Tree(f).ToHashSet();
				foreach (var g in Alive(g => g.Folder is Folder of && tree.Contains(of)))
					Destroy(g);
			}
			else if (on && Runs(f))
				foreach (var load in Tree(f).Where(Runs).SelectMany(t => shelves[t].Content).ToList())
					load();
		}

		static readonly Dictionary<Folder, int> loading = new Dictionary<Folder, int>(ReferenceEqualityComparer.Instance);

		/// <summary>A scene folder's load frames (scene data: its folder line's load=FRAMES).</summary>
		public static void LoadFrames(string path, int frames)
		{
			lock (gate)
				shelves[FindFolder(path) ?? AddFolder(path, false)].LoadFrames = frames;
		}

		/// <summary>Each frame: a folder whose load frames have passed becomes active.</summary>
		internal static void Loading()
		{
			foreach (var f in loading.Keys.ToList())
				if (--loading[f] <= 0)
					Activate(f, true);
		}

		static GameObject[] Alive(Func<GameObject, bool> match)
		{
			return Objects.Where(match).ToArray();
		}

		internal static void Register()
		{
			const string go = "via.GameObject::";
			Dispatcher.On(go + "create", (self, a) => Create((string)a[0], a.Length > 1 ? (Folder)a[1] : null));
			Dispatcher.On(go + "destroy", (self, a) => { Destroy((GameObject)a[0]); return null; });
			Dispatcher.On(go + "createComponent", (self, a) => CreateComponent((GameObject)self, (Type)a[0]));
			Dispatcher.On(go + "getComponent", (self, a) => Find((GameObject)self, (Type)a[0]).FirstOrDefault());
			Dispatcher.On(go + "findComponents", (self, a) => Find((GameObject)self, (Type)a[0]));
			Dispatcher.On(go + "getSameComponent", (self, a) => Find((GameObject)self, (Type)a[0]).FirstOrDefault(c => c.GetType() == (Type)a[0]));
			Dispatcher.On(go + "get_Components", (self, a) => Find((GameObject)self, typeof(Component)));
			Dispatcher.On(go + "get_Transform", (self, a) => nodes.TryGetValue(self, out var n) ? n.Transform : null);
			Dispatcher.On(go + "get_Folder", (self, a) => nodes.TryGetValue(self, out var n) ? n.Folder : null);
			Dispatcher.On(go + "get_Valid", (self, a) => nodes.TryGetValue(self, out var n) && n.Alive);
			Dispatcher.On(go + "get_UpdateSelf", (self, a) => Dispatcher.Get(self, go + "UpdateSelf", true));
			Dispatcher.On(go + "get_DrawSelf", (self, a) => Dispatcher.Get(self, go + "DrawSelf", true));
			Dispatcher.On(go + "get_Update", (self, a) => { lock (gate) return nodes.TryGetValue(self, out var n) && Updates((GameObject)self, n); });
			Dispatcher.On(go + "get_Draw", (self, a) => ((GameObject)self).Update && ((GameObject)self).DrawSelf);

			const string comp = "via.Component::";
			Dispatcher.On(comp + "destroy", (self, a) => { DestroyComponent((Component)a[0]); return null; });
			Dispatcher.On(comp + "get_GameObject", (self, a) => Of((Component)self)?.Owner);
			Dispatcher.On(comp + "get_Valid", (self, a) => Of((Component)self) is Part p && p.Valid);
			Dispatcher.On("via.Behavior::get_Enabled", (self, a) => Of((Component)self)?.Enabled ?? true);
			Dispatcher.On("via.Behavior::set_Enabled", (self, a) =>
			{
				if (Of((Component)self) is Part p)
					p.Enabled = (bool)a[0];
				return null;
			});

			const string tr = "via.Transform::";
			Dispatcher.On(tr + "get_Position", (self, a) => Position((Transform)self));
			Dispatcher.On(tr + "set_Position", (self, a) => { SetPosition((Transform)self, (vec3)a[0]); return null; });
			Dispatcher.On(tr + "get_Rotation", (self, a) => Rotation((Transform)self));
			Dispatcher.On(tr + "set_Rotation", (self, a) => { SetRotation((Transform)self, (Quaternion)a[0]); return null; });
			Dispatcher.On(tr + "get_EulerAngle", (self, a) => Geometry.Angles(Rotation((Transform)self), EulerOrder));
			Dispatcher.On(tr + "set_EulerAngle", (self, a) => { SetRotation((Transform)self, Geometry.Euler((vec3)a[0], EulerOrder)); return null; });
			Dispatcher.On(tr + "get_LocalEulerAngle", (self, a) => Geometry.Angles(At(self).LocalRotation, EulerOrder));
			Dispatcher.On(tr + "set_LocalEulerAngle", (self, a) => { At(self).LocalRotation = Geometry.Euler((vec3)a[0], EulerOrder); return null; });
			Dispatcher.On(tr + "get_LocalPosition", (self, a) => At(self).LocalPosition);
			Dispatcher.On(tr + "set_LocalPosition", (self, a) => { At(self).LocalPosition = (vec3)a[0]; return null; });
			Dispatcher.On(tr + "get_LocalRotation", (self, a) => At(self).LocalRotation);
			Dispatcher.On(tr + "set_LocalRotation", (self, a) => { At(self).LocalRotation = (Quaternion)a[0]; return null; });
			Dispatcher.On(tr + "get_LocalScale", (self, a) => At(self).LocalScale);
			Dispatcher.On(tr + "set_LocalScale", (self, a) => { At(self).LocalScale = (vec3)a[0]; return null; });
			Dispatcher.On(tr + "get_Parent", (self, a) => At(self).Parent);
			Dispatcher.On(tr + "set_Parent", (self, a) => { lock (gate) SetParent((Transform)self, (Transform)a[0]); return null; });
			Dispatcher.On(tr + "get_Root", (self, a) =>
			{
				var t = (Transform)self;
				while (At(t).Parent != null)
					t = (Transform)At(t).Parent;
				return t;
			});
			Dispatcher.On(tr + "get_Child", (self, a) => At(self).Children.FirstOrDefault());
			Dispatcher.On(tr + "get_Next", (self, a) => At(self).Parent is Transform p ? Sibling(At(p).Children, (Transform)self) : null);
			Dispatcher.On(tr + "get_AxisX", (self, a) => Geometry.Rotate(Rotation((Transform)self), new vec3(1, 0, 0)));
			Dispatcher.On(tr + "get_AxisY", (self, a) => Geometry.Rotate(Rotation((Transform)self), new vec3(0, 1, 0)));
			Dispatcher.On(tr + "get_AxisZ", (self, a) => Geometry.Rotate(Rotation((Transform)self), new vec3(0, 0, 1)));
			Dispatcher.On(tr + "get_WorldMatrix", (self, a) => Geometry.Matrix(Position((Transform)self), Rotation((Transform)self), Scale((Transform)self)));
			RegisterJoints(tr);
			RegisterCameras();
			Dispatcher.On(tr + "lookAt", (self, a) =>
			{
				var t = (Transform)self;
				SetRotation(t, Geometry.LookAt(Geometry.Sub((vec3)a[0], Position(t)), (vec3)a[1]));
				return null;
			});
			Dispatcher.On(tr + "rotateAxis", (self, a) =>
			{
				var p = At(self);
				p.LocalRotation = Geometry.Mul(p.LocalRotation, Geometry.Axis((vec3)a[0], (float)a[1]));
				return null;
			});

			const string fo = "via.Folder::";
			Dispatcher.On(fo + "get_Name", (self, a) => shelves.TryGetValue(self, out var s) ? s.Name : null);
			Dispatcher.On(fo + "get_Path", (self, a) => shelves.TryGetValue(self, out var s) ? s.Path : null);
			Dispatcher.On(fo + "get_Parent", (self, a) => shelves.TryGetValue(self, out var s) ? s.Parent : null);
			Dispatcher.On(fo + "get_Child", (self, a) => shelves.TryGetValue(self, out var s) ? s.Children.FirstOrDefault() : null);
			Dispatcher.On(fo + "get_Next", (self, a) => shelves.TryGetValue(self, out var s) ? NextFolder(s.Parent == null ? rootFolders : shelves[s.Parent].Children, (Folder)self) : null);
			Dispatcher.On(fo + "get_Valid", (self, a) => shelves.TryGetValue(self, out var s) && s.Valid);
			Dispatcher.On(fo + "get_SceneFolder", (self, a) => shelves.TryGetValue(self, out var s) && s.Scene);
			Dispatcher.On(fo + "get_Active", (self, a) => shelves.TryGetValue(self, out var s) && s.Active);
			Dispatcher.On(fo + "get_Update", (self, a) => shelves.TryGetValue(self, out var s) && s.Active);
			Dispatcher.On(fo + "get_Draw", (self, a) => shelves.TryGetValue(self, out var s) && s.Active);
			Dispatcher.On(fo + "get_Ready", (self, a) => shelves.TryGetValue(self, out var s) && s.Active);
			Dispatcher.On(fo + "get_Scene", (self, a) => MainScene);
			Dispatcher.On(fo + "activate", (self, a) => { Activate((Folder)self, true); return null; });
			Dispatcher.On(fo + "deactivate", (self, a) => { Activate((Folder)self, false); return null; });
			Dispatcher.On(fo + "destroy", (self, a) =>
			{
				if (a[0] is Folder f && shelves.TryGetValue(f, out var s))
				{
					foreach (var g in Alive(g => g.Folder == f))
						Destroy(g);
					s.Valid = false;
				}
				return null;
			});

			const string sc = "via.Scene::";
			Dispatcher.On(sc + "findComponents", (self, a) => Objects.SelectMany(g => Find(g, (Type)a[0])).ToArray());
			Dispatcher.On(sc + "findFolder", (self, a) => { lock (gate) return FindFolder((string)a[0]); });
			Dispatcher.On(sc + "findFoldersWithTag", (self, a) => shelves.Keys.Cast<Folder>().Where(f => shelves[f].Valid && f.Tag == (string)a[0]).ToArray());
			Dispatcher.On(sc + "findGameObject", (self, a) =>
			{
				if (a[0] is Guid id)
					return Alive(g => IdOf(g) == id).FirstOrDefault();
				if (!(a[0] is string path))
					return null;
				int cut = path.LastIndexOf('/');
				string name = path.Substring(cut + 1);
				return Alive(g => g.Name == name && (cut < 0 || g.Folder?.Path == path.Substring(0, cut))).FirstOrDefault();
			});
			Dispatcher.On(sc + "findGameObjectsWithTag", (self, a) => Alive(g => g.Tag == (string)a[0]));
			Dispatcher.On(sc + "get_FirstTransform", (self, a) => Objects.Select(g => g.Transform).FirstOrDefault(t => At(t).Parent == null));
			Dispatcher.On(sc + "getNextTransform", (self, a) =>
			{
				var roots = Objects.Select(g => g.Transform).Where(t => At(t).Parent == null).ToList();
				return Sibling(roots, (Transform)a[0]);
			});
			Dispatcher.On(sc + "get_FirstFolder", (self, a) => rootFolders.FirstOrDefault());
			Dispatcher.On(sc + "getNextFolder", (self, a) => NextFolder(rootFolders, (Folder)a[0]));
			Dispatcher.On(sc + "get_FrameCount", (self, a) => Clock.Frame);
			Dispatcher.On(sc + "get_MainScene", (self, a) => ReferenceEquals(self, MainScene));
			Dispatcher.On(sc + "get_Enabled", (self, a) => Dispatcher.Get(self, sc + "Enabled", true));

			const string sm = "via.SceneManager::";
			Dispatcher.On(sm + "hasInstance", (self, a) => true);
			Dispatcher.On(sm + "get_MainScene", (self, a) => MainScene);
			Dispatcher.On(sm + "get_CurrentScene", (self, a) => MainScene);
			Dispatcher.On(sm + "get_Scenes", (self, a) => new[] { MainScene });
			Dispatcher.On("via.SceneView::get_PrimaryCamera", (self, a) => Objects.Where(g => Running(g).Length > 0).Select(g => g.getComponent<Camera>()).FirstOrDefault(c => c != null));
			Dispatcher.On(sm + "loadScene", (self, a) => { Trace.Write("scene", "load " + a[0]); return null; });
		}
	}
}
