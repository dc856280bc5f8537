// Engine stand-in for via.motion.Motion's layers and via.motion.TreeLayer's playback. A Motion's
// layers are its motion asset's (engine data): a scene file gives them as `+ Layer` items of the
// via.motion.Motion component (one line a layer, [FIELD=VALUE] for its settings), and the game adds
// its private layers itself; a count that grows makes new empty layers. A layer told to change its
// motion plays it from the start frame at its Speed, a frame a frame of the clock, and keeps its
// motion's bank, id and start frame. A via.motion.DummySkeleton keeps its joint name table (scene
// data: `+ NameTbl NAME` lines), which World.cs makes the object's joints of. A via.motion.MotionCamera
// has layers and motions of the same form; a layer given a MotionID plays that motion of its bank.
// A Motion's motions are its motion banks' (engine data): a scene file gives them as `+ Motions`
// items of the Motion component, a via.motion.MotionInfo each (BankID=, MotionID=, MotionEndFrame=,
// MotionName=, [WrapMode=], [MotionType=, Motion (a plain motion) when not given]) with its tags as
// `++ Tags NAME [StartFrame=F] [EndFrame=F]` lines; its banks by name (a motion list's, findMotionBankByNameHash: the name
// hashed as via.str.makeHash does) are `+ MotionBanks BankID=N Name=NAME` items, a via.motion.MotionBank each.
// A tag (and a sequence track, below) is in force over the frames its line gives (from StartFrame up to, not at,
// EndFrame; one of them missing: from the motion's start or to its end);
// a line with neither is the whole motion's, in force on every frame the motion is on its layer. getMotionInfo of the
// Motion answers the first tag of the whole motion as its TagHash; a layer's motion node (its getMotionInfo, hasTag,
// getTagCount, getTagHash) and the layer's MotionTagHash answer those in force at the layer's frame. The game reads a
// layer's tags at its transitions, so a layer whose tags in force change within its motion makes a transition (as a
// motion change, below). A layer playing one
// stops at its MotionEndFrame (a Loop motion wraps) and is then at the end of its motion (no event: the game asks the layer).
// A public layer's motion change (changeMotion: a state's ActionPlayMotion, a motion group's motion, its connection's next
// one) is a transition: at the next motion update (below) the Motion's TransitionEvent gets, once for the layer's last
// change of the frame, Before (the change under way: the layer answers its new motion), Begin, Setuped (the motion set
// up) and End (the transition over); a change here blends nothing, so no Update (a blend's frames), InterpBehind or InterpFront. A motion
// fsm state's via.motion.ActionPlayMotion (Fsm.cs) plays its BankID and MotionID on the state's layer
// (of the jack fsm's target for a via.motion.MotionJackFsm's state, JackFsm.cs); a via.motion.ConditionMotionEnd
// holds when that Motion's layer 0 is at the end of its motion, a via.fsm.ConditionUserDataExpression when the Bool
// variable its Expression names (a variable's Guid) is true in its own state machine's variables (a jack fsm's own
// store, where the game writes a jack's variables), else, for a jack fsm, in its target's motion fsm's.
// A motion's append data (engine data, as a foot's contact a frame) are `++ AppendData ID=N Name=PROPERTY Values=V,V,…`
// lines of its item, an array each, a value a frame of the motion; a layer's motion node's getAppendDataArrayByID
// answers the array of that ID and property name hash into an AppendDataArrayInfo (Count, getU32 … at a frame).
// A motion's sequence tracks (engine data) are `++ Sequence CLASS [FIELD=VALUE ...] [StartFrame=F] [EndFrame=F]`
// lines of its item, a via.motion.Tracks subclass each (made by its onInitialize, then given its fields), in force
// over their frames as tags are; a layer playing a motion has one motion node (weight 1), whose tracks are those in
// force at its frame and whose getSequenceTracks fills a Tracks object of the track's class with its fields.
// Each frame, after the behaviours' update and the state machines (Loop.cs), the motions update: the
// changed layers' transitions, then every running Motion applies its root motion: its RootApplyEvent gets the
// root's move and turn of the frame, and its registered expression functions get AfterUpdate. A motion's root
// movement is engine data: a `++ Root X,Y,Z` line of its item, metres a second in the object's own space; the move of
// the frame is that of layer 0's motion (none at its end), rotated by the object's rotation and scaled by the frame's
// time and the layer's Speed; no turn. A Motion with no RootApplyEvent handler moves its object by it itself.
using System.Collections.Generic;
using System.Linq;
using via;
using via.motion;

namespace StandIn
{
	static class MotionLayers
	{
		sealed class Play
		{
			public float Start;
			public uint From;
			public MotionInfo Info;
		}

		static readonly Dictionary<object, List<MotionInfo>> motions = new Dictionary<object, List<MotionInfo>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Spans<string>> tags = new Dictionary<object, Spans<string>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, List<vec3>> roots = new Dictionary<object, List<vec3>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, List<MotionBank>> banks = new Dictionary<object, List<MotionBank>>(ReferenceEqualityComparer.Instance);

		static L ListOf<L>(Dictionary<object, L> table, object key) where L : new()
		{
			lock (table)
			{
				if (!table.TryGetValue(key, out var list))
					table[key] = list = new L();
				return list;
			}
		}

		/// <summary>A motion's tags or sequence tracks, each with the frames it is in force over (null: the whole motion).</summary>
		internal sealed class Spans<T> : List<T>, SceneData.IFramed
		{
			readonly List<(float, float)?> frames = new List<(float, float)?>();

			public void Frames(float? start, float? end)
			{
				while (frames.Count < Count - 1)
					frames.Add(null);
				frames.Add(start == null && end == null ? null : (start ?? 0f, end ?? float.PositiveInfinity));
			}

			/// <summary>Those in force at a frame of the motion (from the start frame, up to but not at the end frame);
			/// with no frame, those of the whole motion.</summary>
			public List<T> At(float? frame)
			{
				return this.Where((x, i) =>
				{
					var f = i < frames.Count ? frames[i] : null;
					return f == null || frame is float at && f.Value.Item1 <= at && at < f.Value.Item2;
				}).ToList();
			}
		}

		/// <summary>An array of a motion's append data (engine data): its append data ID, its property's name and a value a frame.</summary>
		internal sealed class AppendArray
		{
			public uint ID;
			public string Name = "";
			public List<double> Values = new List<double>();
		}

		static readonly Dictionary<object, List<AppendArray>> appends = new Dictionary<object, List<AppendArray>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, List<double>> arrays = new Dictionary<object, List<double>>(ReferenceEqualityComparer.Instance);

		/// <summary>Fills info with the node's motion's append data array of that ID and property name hash.</summary>
		static bool AppendArrayOf(object node, uint id, uint property, object info)
		{
			var info0 = NodeInfo(node);
			var found = info0 == null ? null : ListOf(appends, info0).FirstOrDefault(x => x.ID == id && via.str.makeHash(x.Name) == property);
			lock (arrays)
				arrays[info] = found?.Values ?? new List<double>();
			return found != null;
		}

		static double ArrayAt(object info, object at)
		{
			lock (arrays)
				return arrays.TryGetValue(info, out var values) && (uint)at < values.Count ? values[(int)(uint)at] : 0.0;
		}

		/// <summary>The hash of a motion's first tag in force at a frame (with none, of its first tag of the whole motion).</summary>
		static uint TagAt(MotionInfo info, float? frame)
		{
			return info == null ? 0u : ListOf(tags, info).At(frame).Select(t => via.str.makeHash(t)).FirstOrDefault();
		}

		static MotionInfo Find(object motion, uint bank, uint id)
		{
			return motion == null ? null : ListOf(motions, motion).FirstOrDefault(m => m.BankID == bank && m.MotionID == id);
		}

		/// <summary>Copies a motion of the scene data into the info the game asked with (its tag: the first in force at the
		/// frame a motion node plays it at; asked of the motion, one of the whole motion).</summary>
		static bool Fill(MotionInfo from, MotionInfo dest, float? frame = null)
		{
			if (from == null || dest == null)
				return false;
			const string mi = "via.motion.MotionInfo::";
			foreach (string p in new[] { "BankID", "MotionID", "MotionEndFrame", "MotionName", "WrapMode" })
				if (Dispatcher.Kept(from, mi + p, out object v))
					Dispatcher.Keep(dest, mi + p, v);
			Dispatcher.Keep(dest, mi + "MotionType", from.MotionType);
			Dispatcher.Keep(dest, mi + "TagHash", Dispatcher.Kept(from, mi + "TagHash", out object hash) ? hash : TagAt(from, frame));
			return true;
		}

		/// <summary>The Motion whose layer (public or private) this is, and the layer's number.</summary>
		static (object, uint) Owner(object layer)
		{
			foreach (var table in new[] { layers, privates })
				lock (table)
					foreach (var pair in table)
						lock (pair.Value)
							if (pair.Value.IndexOf((TreeLayer)layer) is int i && i >= 0)
								return (pair.Key, (uint)i);
			return (null, 0);
		}

		static MotionInfo InfoOf(object layer)
		{
			lock (plays)
				return plays.TryGetValue(layer, out var p) ? p.Info : null;
		}

		static WrapMode Wrap(object layer)
		{
			return Dispatcher.Get(layer, "via.motion.TreeLayer::WrapMode", InfoOf(layer)?.WrapMode ?? WrapMode.Default);
		}

		static float Raw(object layer)
		{
			Play p;
			lock (plays)
				if (!plays.TryGetValue(layer, out p))
					return Dispatcher.Get(layer, "via.motion.TreeLayer::Frame", 0f);
			return p.Start + (Clock.Frame - p.From) * Dispatcher.Get(layer, "via.motion.TreeLayer::Speed", 1f);
		}

		static float End(object layer)
		{
			return InfoOf(layer)?.MotionEndFrame ?? Dispatcher.Get(layer, "via.motion.TreeLayer::EndFrame", 0f);
		}

		static bool AtEnd(object layer)
		{
			return InfoOf(layer) != null && Wrap(layer) != WrapMode.Loop && Raw(layer) >= End(layer);
		}

		/// <summary>The state's motion (its ActionPlayMotion's) on the Motion beside the motion fsm.</summary>
		static bool StateInfo(object fsm, string state, MotionInfo dest)
		{
			var states = Dispatcher.Call<List<StateMachines.State>>("via.fsm.Fsm::get_States", fsm, new object[0]);
			var play = states?.FirstOrDefault(s => s.Name == state)?.Actions.OfType<ActionPlayMotion>().FirstOrDefault();
			var motion = ((via.Component)fsm).GameObject?.getComponent<Motion>();
			return play != null && Fill(Find(motion, play.BankID, play.MotionID), dest);
		}

		static readonly List<(object, uint)> transitions = new List<(object, uint)>();

		static void Transition(object motion, uint no)
		{
			lock (transitions)
				if (!transitions.Any(t => ReferenceEquals(t.Item1, motion) && t.Item2 == no))
					transitions.Add((motion, no));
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
			float frame = Raw(layer), end = End(layer);
			if (InfoOf(layer) == null || end <= 0 || frame < end)
				return frame;
			return Wrap(layer) == WrapMode.Loop ? frame % end : end;
		}

		static readonly Dictionary<object, List<void__via_GameObject____via_motion_ExpressionUpdate_>> expressions = new Dictionary<object, List<void__via_GameObject____via_motion_ExpressionUpdate_>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Spans<object>> sequences = new Dictionary<object, Spans<object>>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, MotionNodeCtrl> nodes = new Dictionary<object, MotionNodeCtrl>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, object> layerOf = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);

		/// <summary>The motion node of a layer playing a motion (null when it plays none).</summary>
		static MotionNodeCtrl Node(object layer)
		{
			if (InfoOf(layer) == null)
				return null;
			lock (nodes)
			{
				if (!nodes.TryGetValue(layer, out var node))
				{
					nodes[layer] = node = new MotionNodeCtrl();
					layerOf[node] = layer;
				}
				return node;
			}
		}

		static object NodeLayer(object node)
		{
			lock (nodes)
				return layerOf.TryGetValue(node, out var l) ? l : null;
		}

		/// <summary>The motion the node's layer plays (null when none).</summary>
		static MotionInfo NodeInfo(object node)
		{
			var layer = NodeLayer(node);
			return layer == null ? null : InfoOf(layer);
		}

		/// <summary>The node's frame of its motion (its layer's).</summary>
		static float NodeFrame(object node)
		{
			return NodeLayer(node) is object layer ? Frame(layer) : 0f;
		}

		/// <summary>The sequence tracks of the node's motion in force at its frame.</summary>
		static List<object> TracksOf(object node)
		{
			var info = NodeInfo(node);
			return info == null ? new List<object>() : ListOf(sequences, info).At(NodeFrame(node));
		}

		/// <summary>The tags of the node's motion in force at its frame.</summary>
		static List<string> TagsOf(object node)
		{
			var info = NodeInfo(node);
			return info == null ? new List<string>() : ListOf(tags, info).At(NodeFrame(node));
		}

		/// <summary>Fills dest with the node's track number no when it is of dest's class.</summary>
		static bool FillTrack(object node, uint no, object dest)
		{
			var track = TracksOf(node).ElementAtOrDefault((int)no);
			if (track == null || dest == null || !dest.GetType().IsInstanceOfType(track))
				return false;
			for (var t = track.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					f.SetValue(dest, f.GetValue(track));
			return true;
		}

		static readonly Dictionary<object, (MotionInfo, string)> inForce = new Dictionary<object, (MotionInfo, string)>(ReferenceEqualityComparer.Instance);

		/// <summary>A public layer whose motion's tags in force changed within the motion (a tag's frames began or ended)
		/// makes a transition, as a change of motion does: the game reads a layer's tags at its transitions.</summary>
		static void Spanned()
		{
			foreach (var motion in World.Objects.SelectMany(World.Running).OfType<Motion>().ToList())
				for (uint no = 0; Get(layers, motion, no) is TreeLayer layer; no++)
				{
					var info = InfoOf(layer);
					var now = (info, info == null ? "" : string.Join(",", ListOf(tags, info).At(Frame(layer))));
					lock (inForce)
					{
						if (inForce.TryGetValue(layer, out var was) && ReferenceEquals(was.Item1, info) && was.Item2 != now.Item2)
							Transition(motion, no);
						inForce[layer] = now;
					}
				}
		}

		/// <summary>The frame's motion update: the layers changed since the last one get their TransitionEvent, then every
		/// running Motion's root motion of the frame (layer 0's motion's Root, none without it) goes to its RootApplyEvent.</summary>
		internal static void Frame()
		{
			Spanned();
			List<(object, uint)> due;
			lock (transitions)
			{
				due = transitions.ToList();
				transitions.Clear();
			}
			foreach (var (motion, no) in due)
			{
				var handler = Dispatcher.Get<void__u32__via_motion_TransitionState_>(motion, "via.motion.Motion::TransitionEvent", null);
				handler?.Invoke(no, TransitionState.Before);
				handler?.Invoke(no, TransitionState.Begin);
				handler?.Invoke(no, TransitionState.Setuped);
				handler?.Invoke(no, TransitionState.End);
			}
			foreach (var motion in World.Objects.SelectMany(World.Running).OfType<Motion>().ToList())
			{
				var layer = Get(layers, motion, 0);
				var info = layer == null || AtEnd(layer) ? null : InfoOf(layer);
				var move = info == null ? new vec3(0f, 0f, 0f) : ListOf(roots, info).FirstOrDefault();
				move = motion.GameObject.Transform.Rotation * move * (Clock.Step * Dispatcher.Get(layer, "via.motion.TreeLayer::Speed", 1f));
				var apply = Dispatcher.Get<void__via_vec3__via_Quaternion_>(motion, "via.motion.Motion::RootApplyEvent", null);
				if (apply != null)
					apply(move, Quaternion.Identity);
				else
					motion.GameObject.Transform.Position = motion.GameObject.Transform.Position + move;
				foreach (var function in ListOf(expressions, motion).ToList())
					function?.Invoke(motion.GameObject, ExpressionUpdate.AfterUpdate);
			}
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

			const string mc = "via.motion.MotionCamera::";
			Dispatcher.On(mc + "getLayerCount", (self, a) => Of(layers, self).Count);
			Dispatcher.On(mc + "setLayerCount", (self, a) => Count(layers, self, (uint)(int)a[0]));
			Dispatcher.On(mc + "getLayer", (self, a) => Get(layers, self, (uint)(int)a[0]) as TreeCameraLayer);
			Dispatcher.On(mc + "setLayer", (self, a) => Set(layers, self, (uint)(int)a[0], (TreeLayer)a[1]));
			Dispatcher.On(mc + "get_Motions", (self, a) => ListOf(motions, self));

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
				var (motion, no) = Owner(self);
				lock (plays)
					plays[self] = new Play { Start = (float)a[2], From = Clock.Frame, Info = Find(motion, (uint)a[0], (uint)a[1]) };
				if (motion != null && Of(layers, motion).Contains((TreeLayer)self))  // a private layer's change is no layer's transition
					Transition(motion, no);
				return null;
			});
			Dispatcher.On(tl + "set_MotionID", (self, a) =>
			{
				var layer = (TreeLayer)self;
				layer.changeMotion(layer.MotionBankID, (uint)a[0], Dispatcher.Get(self, tl + "NextStartFrame", 0f), 0f, InterpolationMode.None, InterpolationCurve.Linear);
				return null;
			});
			Dispatcher.On(tl + "get_PrevStateEndOfMotion", (self, a) => AtEnd(self));
			Dispatcher.On(tl + "get_Frame", (self, a) => Frame(self));
			Dispatcher.On(tl + "set_Frame", (self, a) =>
			{
				lock (plays)
					plays[self] = new Play { Start = (float)a[0], From = Clock.Frame, Info = InfoOf(self) };
				return null;
			});
			Dispatcher.On(tl + "get_EndFrame", (self, a) => End(self));
			Dispatcher.On(tl + "get_NormalizeTime", (self, a) => End(self) > 0 ? Frame(self) / End(self) : 0f);
			Dispatcher.On(tl + "get_StateEndOfMotion", (self, a) => AtEnd(self));
			Dispatcher.On(tl + "get_Loop", (self, a) => InfoOf(self) != null && Wrap(self) == WrapMode.Loop);
			Dispatcher.On(tl + "get_StateEndOrNextEndOfMotion", (self, a) => AtEnd(self));
			Dispatcher.On(tl + "get_MotionTagHash", (self, a) => TagAt(InfoOf(self), Frame(self)));

			Dispatcher.On(mo + "get_Motions", (self, a) => ListOf(motions, self));
			Dispatcher.On(mo + "get_MotionBanks", (self, a) => ListOf(banks, self));
			Dispatcher.On(mo + "findMotionBankByNameHash", (self, a) => ListOf(banks, self).FirstOrDefault(b => via.str.makeHash(b.Name) == (uint)a[0]));
			Dispatcher.On(mo + "getMotionInfo", (self, a) => Fill(Find(self, (uint)a[0], (uint)a[a.Length - 2]), (MotionInfo)a[a.Length - 1]));
			Dispatcher.On(mo + "getMotionInfoByIndex", (self, a) => Fill(ListOf(motions, self).Where(m => m.BankID == (uint)a[0]).ElementAtOrDefault((int)(uint)a[a.Length - 2]), (MotionInfo)a[a.Length - 1]));
			const string mf = "via.motion.MotionFsm::";
			Dispatcher.On(mf + "getMotionInfo", (self, a) => a[1] is string state && StateInfo(self, state, (MotionInfo)a[2]));
			Dispatcher.On(mf + "getMotionInfoByFullName", (self, a) => StateInfo(self, (string)a[1], (MotionInfo)a[2]));
			Dispatcher.On(mf + "getMotionInfoByID", (self, a) => Fill(Find(((via.Component)self).GameObject?.getComponent<Motion>(), (uint)a[0], (uint)a[a.Length - 2]), (MotionInfo)a[a.Length - 1]));
			const string mi = "via.motion.MotionInfo::";
			Dispatcher.On(mi + "get_Tags", (self, a) => ListOf(tags, self));
			Dispatcher.On(mi + "get_Root", (self, a) => ListOf(roots, self));
			Dispatcher.On(mi + "get_TagHash", (self, a) => Dispatcher.Get(self, mi + "TagHash", TagAt((MotionInfo)self, null)));
			Dispatcher.On(mi + "get_MotionType", (self, a) => Dispatcher.Get(self, mi + "MotionType", MotionType.Motion));

			Dispatcher.On("via.fsm.Action::start", (self, a) =>
			{
				if (self is ActionPlayMotion play && JackFsms.Target((via.fsm.ActionArg)a[0])?.getComponent<Motion>() is Motion motion
					&& Get(layers, motion, StateMachines.CoreOf((via.fsm.ActionArg)a[0])) is TreeLayer layer)
				{
					const string ap = "via.motion.ActionPlayMotion::";
					Dispatcher.Keep(layer, tl + "Speed", Dispatcher.Get(play, ap + "Speed", 1f));
					Dispatcher.Keep(layer, tl + "WrapMode", Dispatcher.Kept(play, ap + "WrapMode", out object wrap) ? wrap : Find(motion, play.BankID, play.MotionID)?.WrapMode ?? WrapMode.Default);
					layer.changeMotion(play.BankID, play.MotionID, 0f, 0f, InterpolationMode.None, InterpolationCurve.Linear);
				}
				return null;
			});
			// ConditionMotionEnd declares no evaluate of its own: the base's answers for it
			Dispatcher.On("via.fsm.Condition::evaluate", (self, a) =>
			{
				if (self is not ConditionMotionEnd)
					return false;
				var arg = (via.fsm.ConditionArg)a[0];
				var target = JackFsms.Target(arg);
				return target?.getComponent<Motion>() is Motion motion && Get(layers, motion, 0) is TreeLayer layer && AtEnd(layer);
			});
			Dispatcher.On("via.fsm.ConditionUserDataExpression::evaluate", (self, a) =>
			{
				var arg = (via.fsm.ConditionArg)a[0];
				var id = Dispatcher.Get(self, "via.fsm.Condition::Expression", System.Guid.Empty);
				var target = arg.OwnerComponent is MotionJackFsm ? JackFsms.Target(arg)?.getComponent<MotionFsm>() : null;
				foreach (var fsm in new object[] { arg.OwnerComponent, target }.Where(f => f != null))
				{
					var hub = Variables.FsmHub(fsm);
					for (uint i = 0; i < hub.getUserVariablesCount(); i++)
						if (hub.getUserVariables(i).findVariable(id) is via.userdata.Variable v)
							return v.Bool;
				}
				return false;
			});
			Dispatcher.On(mo + "registerExpression", (self, a) =>
			{
				var list = ListOf(expressions, self);
				lock (list)
					list.Add(a[0] as void__via_GameObject____via_motion_ExpressionUpdate_);
				return list.Count - 1;
			});
			Dispatcher.On(mo + "unregisterExpression", (self, a) =>
			{
				var list = ListOf(expressions, self);
				lock (list)
					if ((int)a[0] >= 0 && (int)a[0] < list.Count)
						list[(int)a[0]] = null;
				return null;
			});
			// a joint's index among its object's joints (World.cs), -1 when it has none of that name hash
			Dispatcher.On(mo + "getJointIndexByNameHash", (self, a) => System.Array.FindIndex(((Motion)self).GameObject?.Transform.Joints ?? new Joint[0], j => j.NameHash == (uint)a[0]));
			Dispatcher.On(tl + "getJointIndexByNameHash", (self, a) => (Owner(self).Item1 as Motion)?.getJointIndexByNameHash((uint)a[0]) ?? -1);
			Dispatcher.On(tl + "get_LayerNo", (self, a) => Owner(self).Item2);
			Dispatcher.On(tl + "get_Private", (self, a) => Owner(self).Item1 is object motion && Of(privates, motion).Contains((TreeLayer)self));
			Dispatcher.On(mi + "get_Sequence", (self, a) => ListOf(sequences, self));
			Dispatcher.On(tl + "getMotionNodeCount", (self, a) => Node(self) == null ? 0u : 1u);
			Dispatcher.On(tl + "getMotionNode", (self, a) => (uint)a[0] == 0 ? Node(self) : null);
			Dispatcher.On(tl + "get_HighestWeightMotionNode", (self, a) => Node(self));
			const string nc = "via.motion.MotionNodeCtrl::";
			Dispatcher.On(nc + "get_SequenceActive", (self, a) => TracksOf(self).Count > 0);
			Dispatcher.On(nc + "get_SequenceTracksCount", (self, a) => (uint)TracksOf(self).Count);
			Dispatcher.On(nc + "getSequenceTracks", (self, a) => FillTrack(self, (uint)a[0], a[1]));
			Dispatcher.On(nc + "get_Weight", (self, a) => 1f);
			Dispatcher.On(nc + "get_Frame", (self, a) => NodeFrame(self));
			Dispatcher.On(nc + "get_EndFrame", (self, a) => NodeInfo(self)?.MotionEndFrame ?? 0f);
			Dispatcher.On(nc + "getAppendDataArrayByID", (self, a) => AppendArrayOf(self, (uint)a[0], (uint)a[1], a[2]));
			Dispatcher.On(mi + "get_AppendData", (self, a) => ListOf(appends, self));
			const string ad = "via.motion.AppendDataArrayInfo::";
			Dispatcher.On(ad + "Clear", (self, a) =>
			{
				lock (arrays)
					arrays.Remove(self);
				return null;
			});
			Dispatcher.On(ad + "get_Count", (self, a) => { lock (arrays) return arrays.TryGetValue(self, out var v) ? (uint)v.Count : 0u; });
			Dispatcher.On(ad + "get_Valid", (self, a) => { lock (arrays) return arrays.TryGetValue(self, out var v) && v.Count > 0; });
			Dispatcher.On(ad + "getU32", (self, a) => (uint)ArrayAt(self, a[0]));
			Dispatcher.On(ad + "getU64", (self, a) => (ulong)ArrayAt(self, a[0]));
			Dispatcher.On(nc + "getMotionInfo", (self, a) => Fill(NodeInfo(self), (MotionInfo)a[0], NodeFrame(self)));
			Dispatcher.On(nc + "getTagCount", (self, a) => (uint)TagsOf(self).Count);
			Dispatcher.On(nc + "getTagHash", (self, a) => TagsOf(self).Select(t => via.str.makeHash(t)).ElementAtOrDefault((int)(uint)a[0]));
			Dispatcher.On(nc + "hasTag", (self, a) => TagsOf(self).Any(t => a[0] is string name ? t == name : via.str.makeHash(t) == (uint)a[0]));
			Dispatcher.On(nc + "get_MotionBankID", (self, a) => NodeInfo(self)?.BankID ?? 0u);
			Dispatcher.On(nc + "get_MotionID", (self, a) => NodeInfo(self)?.MotionID ?? 0xffffffffu);
			Dispatcher.On(tl + "get_Speed", (self, a) => Dispatcher.Get(self, tl + "Speed", 1f));
			Dispatcher.On(tl + "get_BlendRate", (self, a) => Dispatcher.Get(self, tl + "BlendRate", 1f));
		}
	}
}
