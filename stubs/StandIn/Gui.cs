// Engine stand-in for via.gui's GUI assets and views: a via.gui.GUI component holds the elements
// its asset names in the scene data (SceneData.cs), made when first asked for; its View opens
// ("gui open" on the trace) and closes, and a closed view plays its "DISABLE" state and reports
// StateFinished the next frame; a window element opened or closed by its Open flag plays its DEFAULT or DISABLE state. via.gui.ImageSlide plays its
// slide list on the clock, each slide fading in (FadeInBlackEnd when done), shown (Wait), fading
// out (FadeOutBlackEnd when done) and invisible, raising FadeEvent at each step and End after the
// last; it may be paused, resumed, skipped to its fade-out, or faded in or out at a slide. The
// trace shows each fade in and out. A ScrollList has ItemMax items ("LIST/itemN", their children
// typed by "LIST/item/CHILD" in the asset; "LIST:ItemMax=N" the rows its asset has; a ScrollGrid's "GRID:ItemMax=C,R" its columns and rows), a SimpleList the SelectItems its asset names under it; a list
// starts interactive and focused (UseFocus), and in the GUI system's frame an interactive, focused list moves its
// selection on its input check. A control's play state plays for the frames its asset gives it ("PATH:STATE=FRAMES[,NEXT]" in the
// scene data: an animation that ends, and the state that follows it; an element starts in DEFAULT); each frame of a running GUI moves its
// PlayFrame on, and at StateFinishFrame it raises StateFinished, then goes to NEXT if given. A state
// the asset gives no frames plays on (a loop); a control no state was set on plays its asset's DEFAULT. A frame the game sets on a
// stopped panel (a gauge) is traced when it changes. An element's Child and Next follow its asset's paths and their
// order. A control's common state (its look: Normal, Pushed, MouseOver, Disable) is traced when set. A control's duplicate is a new
// element of its type beside it, with the children its asset gives the original. via.gui.message answers
// a message's name for its text (MsgID's ids are derived from names; there is no message text), and its voice's
// trigger id (getSoundID) and its int parameters by name (hasParamInt, getParamInt: a speaker's FaceMotionID) from the
// message tables' data, which scene data gives as a line "message GUID [SoundID=TRIGGER] [NAME=N ...]" (a trigger's
// name, hashed as the id tables hold it, or its id; none: 0; a parameter's whole number). A font
// the game asks the GUI system to load is loaded at once (there is no font data). The debug text overlay
// (via.gui.debug.drawString at a screen point) is what a frame draws at each point, its lines joined by " / ", traced
// ("debug text") when what a point shows changes, at most once a second (a counter drawn every frame would flood the trace).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using via;
using via.gui;

namespace StandIn
{
	public static class Gui
	{
		sealed class Asset
		{
			public Dictionary<string, string> Types;
			public readonly Dictionary<string, PlayObject> Made = new Dictionary<string, PlayObject>();
			public View View;
		}

		sealed class Slides
		{
			public readonly List<ImageSlideObject> List = new List<ImageSlideObject>();
			public int Index = -1;
			public float Time;
			public FadeMode Phase;
			public bool Running, Paused;
		}

		static readonly Dictionary<object, Asset> assets = new Dictionary<object, Asset>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, GUI> views = new Dictionary<object, GUI>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, (GUI Gui, string Path)> elements = new Dictionary<object, (GUI, string)>(ReferenceEqualityComparer.Instance);
		static readonly Dictionary<object, Slides> slides = new Dictionary<object, Slides>(ReferenceEqualityComparer.Instance);

		static readonly Dictionary<Guid, Dictionary<string, string>> messages = new Dictionary<Guid, Dictionary<string, string>>();

		/// <summary>A message of the message tables, from scene data: its fields (SoundID, its int parameters).</summary>
		internal static void Message(string id, Dictionary<string, string> fields) { messages[Guid.Parse(id)] = fields; }

		/// <summary>A message's int parameter of that name (a field whose value is a whole number), if it has one.</summary>
		static int? ParamInt(Guid id, object name)
		{
			return messages.TryGetValue(id, out var fields) && name is string key && fields.TryGetValue(key, out string text) && int.TryParse(text, out int n) ? n : null;
		}

		static uint SoundId(Guid id)
		{
			if (!messages.TryGetValue(id, out var fields) || !fields.TryGetValue("SoundID", out string sound))
				return 0;
			return uint.TryParse(sound, out uint n) ? n : Strings.Hash(sound);
		}

		/// <summary>The asset of a GUI component: its elements' types by element path.</summary>
		internal static void Define(GUI gui, Dictionary<string, string> types)
		{
			assets[gui] = new Asset { Types = types ?? new Dictionary<string, string>() };
		}

		static Asset Of(object gui)
		{
			if (!assets.TryGetValue(gui, out var a))
				assets[gui] = a = new Asset { Types = new Dictionary<string, string>() };
			return a;
		}

		static PlayObject Element(GUI gui, string path)
		{
			var a = Of(gui);
			if (a.Made.TryGetValue(path, out var made))
				return made;
			if (!a.Types.TryGetValue(path, out string name) && !a.Types.TryGetValue(Regex.Replace(path, @"/item\d+", "/item"), out name))
				return null;
			var type = Type.GetType("via.gui." + name + ", via");
			var e = (PlayObject)Activator.CreateInstance(type, true);
			elements[e] = (gui, path);
			if (e is ScrollList || e is SimpleList)
				Dispatcher.Keep(e, "via.gui.Control::Interactive", true);
			if (e is Control)
				Dispatcher.Keep(e, PlayState, "DEFAULT");
			if (e is ScrollList || e is SimpleList)
				Dispatcher.Keep(e, $"via.gui.{name}::UseFocus", true);
			if (e is ScrollList rows && a.Types.TryGetValue(path + ":ItemMax", out string max))
				rows.ItemMax = uint.Parse(max);
			if (e is ScrollGrid grid && a.Types.TryGetValue(path + ":ItemMax", out string cells))
				grid.ItemMax = new Uint2(uint.Parse(cells.Split(',')[0]), uint.Parse(cells.Split(',')[1]));
			return a.Made[path] = e;
		}

		/// <summary>" on NAME" for an element of a GUI asset: the name of the GameObject that shows it.</summary>
		internal static string On(object element)
		{
			return elements.TryGetValue(element, out var e) ? $" ({e.Path} on {e.Gui.GameObject?.Name})" : "";
		}

		static string Owner(object view)
		{
			return views.TryGetValue(view, out var gui) ? gui.GameObject?.Name : "?";
		}

		static Slides Of(ImageSlide s)
		{
			if (!slides.TryGetValue(s, out var l))
				slides[s] = l = new Slides();
			return l;
		}

		static void Show(ImageSlide s, Slides l, int index, FadeMode phase)
		{
			l.Index = index;
			l.Time = 0;
			l.Phase = phase;
			l.Running = index < l.List.Count;
			if (!l.Running)
			{
				Trace.Write("gui slides end", s.GameObject.Name);
				s.FadeEvent?.Invoke(FadeMode.End, (uint)index);
				return;
			}
			if (phase == FadeMode.In || phase == FadeMode.Out)
				Trace.Write("gui slide " + (phase == FadeMode.In ? "in" : "out"), $"{index + 1}/{l.List.Count} on {s.GameObject.Name}");
			s.FadeEvent?.Invoke(phase, (uint)index);
		}

		/// <summary>A frame of a playing slide list: fade in, display (Wait), fade out, invisible time, then the next slide.</summary>
		static void Step(ImageSlide s)
		{
			var l = Of(s);
			if (!l.Running || l.Paused)
				return;
			var slide = l.List[l.Index];
			l.Time += Clock.Step;
			switch (l.Phase)
			{
				case FadeMode.In when l.Time >= slide.FadeTime:
					Show(s, l, l.Index, FadeMode.Wait);
					s.FadeEvent?.Invoke(FadeMode.FadeInBlackEnd, (uint)l.Index);
					break;
				case FadeMode.Wait when l.Time >= slide.DisplayTime:
					Show(s, l, l.Index, FadeMode.Out);
					break;
				case FadeMode.Out when l.Time >= slide.FadeTime:
					Show(s, l, l.Index, FadeMode.Invisible);
					s.FadeEvent?.Invoke(FadeMode.FadeOutBlackEnd, (uint)l.Index);
					break;
				case FadeMode.Invisible when l.Time >= slide.InvisibleTime:
					Show(s, l, l.Index + 1, FadeMode.In);
					break;
			}
		}

		/// <summary>The items of a scroll list, ItemMax of them (of a grid, its columns times its rows; "LIST/itemN" in its
		/// asset), made when first asked for.</summary>
		static SelectItem[] Items(Control list, uint count)
		{
			var (gui, path) = elements[list];
			var items = new SelectItem[count];
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = (SelectItem)Element(gui, path + "/item" + i);
				items[i].ListIndex = i;
			}
			return items;
		}

		/// <summary>The GUI system's frame: the play states of enabled GUIs move on (Animate); an interactive list (ScrollList, SimpleList) of an enabled GUI on a running object
		/// moves its selection when its input check (or the GUI system's default) asks for the next or previous item.</summary>
		internal static void Frame()
		{
			Animate();
			Overlay();
			foreach (var (element, (gui, path)) in elements.Select(e => (e.Key, e.Value)).ToList())
			{
				if (element is ScrollList scroll)
					Move(scroll, gui, path, (int)scroll.ItemMax, scroll.Loop, scroll.SelectedIndex, i => scroll.SelectedIndex = i,
						d => scroll.InputCheckEvent?.Invoke(d), () => scroll.SelectionChanged?.Invoke());
				else if (element is SimpleList simple)
					Move(simple, gui, path, Items(simple).Length, simple.Loop, (int)simple.SelectedIndex, i => simple.SelectedIndex = (uint)i,
						d => simple.InputCheckEvent?.Invoke(d), () => simple.SelectionChanged?.Invoke());
			}
		}

		static readonly Dictionary<string, string> drawn = new Dictionary<string, string>(), shown = new Dictionary<string, string>();
		static readonly Dictionary<string, uint> shownAt = new Dictionary<string, uint>();

		/// <summary>A debug text drawn at a screen point in this frame (its lines; an empty one draws nothing).</summary>
		static object Draw(object[] a)
		{
			string lines = string.Join(" / ", ((string)a[0] ?? "").Split('\n').Where(l => l != ""));
			if (a[1] is Point p && lines != "")
			{
				string at = $"{p.x:0},{p.y:0}";
				drawn[at] = drawn.TryGetValue(at, out string before) ? before + " / " + lines : lines;
			}
			return null;
		}

		/// <summary>The debug text of the frame: a point that shows other text than traced is traced, once a second at most.</summary>
		static void Overlay()
		{
			foreach (var (at, text) in drawn)
				if ((!shown.TryGetValue(at, out string was) || was != text) && (!shownAt.TryGetValue(at, out uint f) || Clock.Frame - f >= Math.Round(1 / Clock.Step)))
				{
					shown[at] = text;
					shownAt[at] = Clock.Frame;
					Trace.Write("debug text", $"{text} (at {at})");
				}
			drawn.Clear();
		}

		static void Move(Control list, GUI gui, string path, int count, bool loop, int at, Action<int> select, Func<ListInputDirection, bool?> check, Action changed)
		{
			if (!list.Interactive || !Dispatcher.Get(list, $"via.gui.{list.GetType().Name}::UseFocus", true) || !gui.Enabled || gui.GameObject?.Update != true || count == 0)
				return;
			Func<ListInputDirection, bool> asked = d => check(d) ?? GUISystem.DefaultListInputCheckEvent?.Invoke(d) ?? false;
			int step = asked(ListInputDirection.Down) ? 1 : asked(ListInputDirection.Up) ? -1 : 0;
			if (step == 0 || !loop && (at + step < 0 || at + step >= count))
				return;
			select((at + step + count) % count);
			Trace.Write("gui select", $"{path} item {(at + step + count) % count} on {gui.GameObject.Name}");
			try
			{
				changed();
			}
			catch (Exception e)
			{
				Loop.Fault("via.gui list SelectionChanged", e);
			}
		}

		/// <summary>The items of a simple list: the SelectItem elements its asset names right under it, in the asset's order.</summary>
		static SelectItem[] Items(SimpleList list)
		{
			var (gui, path) = elements[list];
			var names = Of(gui).Types.Where(t => t.Value == "SelectItem" && t.Key.StartsWith(path + "/") && t.Key.IndexOf('/', path.Length + 1) < 0).Select(t => t.Key).ToList();
			var items = names.Select(n => (SelectItem)Element(gui, n)).ToArray();
			for (int i = 0; i < items.Length; i++)
				items[i].ListIndex = i;
			return items;
		}

		/// <summary>A play state set on a control: it plays from frame 0.</summary>
		static void Play(Control control, string state)
		{
			Dispatcher.Keep(control, PlayState, state);
			Dispatcher.Keep(control, PlayFrame, 0f);
			ended.Remove(control);
		}

		/// <summary>A state's frames and the state after it, as the control's asset gives them (frames 0: it plays on).</summary>
		static (float Frames, string Next) Animation(object control, string state)
		{
			if (state == null || !elements.TryGetValue(control, out var e) || !Of(e.Gui).Types.TryGetValue(e.Path + ":" + state, out string played))
				return (0, null);
			var parts = played.Split(',');
			return (float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), parts.Length > 1 ? parts[1] : null);
		}

		/// <summary>A frame of the play states of a running GUI's controls: one that reaches its end raises StateFinished, then goes to the next state.</summary>
		static void Animate()
		{
			foreach (var (element, (gui, path)) in elements.Select(e => (e.Key, e.Value)).ToList())
			{
				if (!(element is Control control) || ended.Contains(control) || !gui.Enabled || gui.GameObject?.Update != true)
					continue;
				// a control no state was set on plays its asset's DEFAULT
				string state = Dispatcher.Get<string>(control, PlayState, null) ?? "DEFAULT";
				var (frames, next) = Animation(control, state);
				if (frames <= 0)
					continue;
				float frame = Math.Min(Dispatcher.Get(control, PlayFrame, 0f) + 1, frames);
				Dispatcher.Keep(control, PlayFrame, frame);
				if (frame < frames)
					continue;
				ended.Add(control);
				try
				{
					control.StateFinished?.Invoke(control);
				}
				catch (Exception e)
				{
					Loop.Fault("via.gui.Control StateFinished", e);
				}
				if (next != null && Dispatcher.Get<string>(control, PlayState, null) == state)
				{
					Play(control, next);
					Trace.Write("gui " + control.GetType().Name, next + On(control));
				}
			}
		}

		/// <summary>A copy of a control beside it, named name, with the children its asset gives the original.</summary>
		static PlayObject Duplicate(Control control, string name)
		{
			if (!elements.TryGetValue(control, out var e))
				return null;
			string path = e.Path.Contains('/') ? e.Path.Substring(0, e.Path.LastIndexOf('/') + 1) + name : name;
			var types = Of(e.Gui).Types;
			foreach (var (key, type) in types.Where(t => t.Key == e.Path || t.Key.StartsWith(e.Path + "/") || t.Key.StartsWith(e.Path + ":")).ToList())
				types[path + key.Substring(e.Path.Length)] = type;
			return Element(e.Gui, path);
		}

		/// <summary>The element paths of a GUI's asset right under a path ("" the top), in the asset's order.</summary>
		static List<string> Children(GUI gui, string path)
		{
			string under = path.Trim('/') == "" ? "" : path.Trim('/') + "/";
			return Of(gui).Types.Keys.Where(k => !k.Contains(':') && k.TrimStart('/').StartsWith(under) && k.Length > under.Length && k.TrimStart('/').IndexOf('/', under.Length) < 0).ToList();
		}

		/// <summary>An element's first child, or (sibling) the element after it under its parent, as its asset orders them.</summary>
		static PlayObject Link(object element, bool sibling)
		{
			if (!elements.TryGetValue(element, out var e))
				return null;
			string path = e.Path.TrimStart('/');
			if (!sibling)
				return Children(e.Gui, path).Select(k => Element(e.Gui, k)).FirstOrDefault();
			var siblings = Children(e.Gui, path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : "");
			int at = siblings.FindIndex(k => k.TrimStart('/') == path);
			return at >= 0 && at + 1 < siblings.Count ? Element(e.Gui, siblings[at + 1]) : null;
		}

		internal const string PlayState = "via.gui.Control::PlayState";
		const string PlayFrame = "via.gui.Control::PlayFrame";
		const string ShownFrame = "StandIn.Gui::ShownFrame";
		static readonly HashSet<object> ended = new HashSet<object>(ReferenceEqualityComparer.Instance);

		internal static void Register()
		{
			Member getState = (self, a) => Dispatcher.Get<string>(self, PlayState, null);
			Member setState = (self, a) => { Play((Control)self, (string)a[0]); return null; };
			foreach (string type in new[] { "via.gui.Control::", "via.gui.Panel::" })
			{
				Dispatcher.On(type + "get_PlayState", getState);
				Dispatcher.On(type + "set_PlayState", setState);
				Dispatcher.On(type + "get_PlayFrame", (self, a) => Dispatcher.Get(self, PlayFrame, 0f));
				Dispatcher.On(type + "set_PlayFrame", (self, a) =>
				{
					// a frame the game holds on a stopped panel (a gauge) is what the player sees
					if (self is Panel panel && !panel.Play && On(self) != "" && !Equals(Dispatcher.Get(self, ShownFrame, -1f), a[0]))
					{
						Dispatcher.Keep(self, ShownFrame, a[0]);
						Trace.Write("gui Panel frame", ((float)a[0]).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + On(self));
					}
					Dispatcher.Keep(self, PlayFrame, a[0]);
					return null;
				});
			}
			Dispatcher.On("via.gui.Control::get_StateFinishFrame", (self, a) => Animation(self, Dispatcher.Get<string>(self, PlayState, null)).Frames);
			Dispatcher.On("via.gui.Control::duplicate", (self, a) => Duplicate((Control)self, (string)a[0]));
			Dispatcher.On("via.gui.SimpleList::setSelectedIndexSkipFocus", (self, a) => { ((SimpleList)self).SelectedIndex = (uint)a[0]; return null; });
			Dispatcher.On("via.gui.debug::drawString", (self, a) => Draw(a));
			Dispatcher.On("via.gui.message::get", (self, a) => Trace.MessageName((Guid)a[0]));
			Dispatcher.On("via.gui.message::getName", (self, a) => Trace.MessageName((Guid)a[0]));
			Dispatcher.On("via.gui.message::getSoundID", (self, a) => SoundId((Guid)a[0]));
			Dispatcher.On("via.gui.message::hasParamInt", (self, a) => ParamInt((Guid)a[0], a[1]) != null);
			Dispatcher.On("via.gui.message::getParamInt", (self, a) => ParamInt((Guid)a[0], a[1]) ?? 0);

			const string g = "via.gui.GUI::";
			Dispatcher.On(g + "getObject", (self, a) => Element((GUI)self, (string)a[0]));
			Dispatcher.On(g + "get_View", (self, a) =>
			{
				var asset = Of(self);
				if (asset.View == null)
					views[asset.View = new View()] = (GUI)self;
				return asset.View;
			});
			Dispatcher.On("via.gui.Control::getObject", (self, a) =>
				elements.TryGetValue(self, out var e) ? Element(e.Gui, e.Path + "/" + ((string)a[0]).TrimStart('/')) : views.TryGetValue(self, out var gui) ? Element(gui, (string)a[0]) : null);
			Dispatcher.On("via.gui.TransformObject::get_Child", (self, a) => Link(self, false));
			Dispatcher.On("via.gui.PlayObject::get_Next", (self, a) => Link(self, true));
			Dispatcher.On("via.gui.PlayObject::get_Name", (self, a) => elements.TryGetValue(self, out var e) ? e.Path.Substring(e.Path.LastIndexOf('/') + 1) : "");

			Dispatcher.On("via.gui.Control::setCommonState", (self, a) =>
			{
				Trace.Write("gui common state", a[0] + (self is View ? $" (view on {Owner(self)})" : On(self)));
				return null;
			});
			const string w = "via.gui.Window::";
			Dispatcher.On(w + "open", (self, a) =>
			{
				var view = (Window)self;
				view.Open = true;
				view.PlayState = "DEFAULT";
				Trace.Write("gui open", Owner(self));
				return null;
			});
			// a window of a GUI asset opened or closed by its Open flag plays its DEFAULT or DISABLE state
			Dispatcher.On(w + "set_Open", (self, a) =>
			{
				Dispatcher.Keep(self, w + "Open", a[0]);
				if (elements.ContainsKey(self) && Dispatcher.Get<string>(self, PlayState, null) != ((bool)a[0] ? "DEFAULT" : "DISABLE"))
				{
					Play((Control)self, (bool)a[0] ? "DEFAULT" : "DISABLE");
					Trace.Write("gui Window", ((bool)a[0] ? "DEFAULT" : "DISABLE") + On(self));
				}
				return null;
			});
			Dispatcher.On(w + "close", (self, a) =>
			{
				var view = (Window)self;
				view.Open = false;
				view.PlayState = "DISABLE";
				Trace.Write("gui close", Owner(self));
				Loop.Later(() =>
				{
					if (view.PlayState == "DISABLE")
						view.StateFinished?.Invoke(view);
				});
				return null;
			});

			// the stand-in has no font data: a font asked for is loaded at once
			var fonts = new HashSet<object>();
			Dispatcher.On("via.gui.GUISystem::loadFont", (self, a) => { fonts.Add(a[0]); return null; });
			Dispatcher.On("via.gui.GUISystem::unloadFont", (self, a) => { fonts.Remove(a[0]); return null; });
			Dispatcher.On("via.gui.GUISystem::isLoadedFont", (self, a) => fonts.Contains(a[0]));

			const string l = "via.gui.ScrollList::";
			Dispatcher.On(l + "get_Items", (self, a) => Items((ScrollList)self, ((ScrollList)self).ItemMax));
			Dispatcher.On("via.gui.ScrollGrid::get_Items", (self, a) => Items((ScrollGrid)self, ((ScrollGrid)self).ItemMax.x * ((ScrollGrid)self).ItemMax.y));
			Dispatcher.On(l + "get_SelectedItem", (self, a) => Items((ScrollList)self, ((ScrollList)self).ItemMax).ElementAtOrDefault(((ScrollList)self).SelectedIndex));
			Dispatcher.On("via.gui.SimpleList::get_Items", (self, a) => Items((SimpleList)self));

			const string s = "via.gui.ImageSlide::";
			Dispatcher.On(s + "getFadeTextureListCount", (self, a) => (ulong)Of((ImageSlide)self).List.Count);
			Dispatcher.On(s + "setFadeTextureListCount", (self, a) =>
			{
				var list = Of((ImageSlide)self).List;
				int count = (int)(ulong)a[0];
				while (list.Count > count)
					list.RemoveAt(list.Count - 1);
				while (list.Count < count)
					list.Add(null);
				return null;
			});
			Dispatcher.On(s + "getFadeTextureList", (self, a) => Of((ImageSlide)self).List[(int)(ulong)a[0]]);
			Dispatcher.On(s + "setFadeTextureList", (self, a) => { Of((ImageSlide)self).List[(int)(ulong)a[0]] = (ImageSlideObject)a[1]; return null; });
			Dispatcher.On(s + "fadeIn", (self, a) => { Show((ImageSlide)self, Of((ImageSlide)self), (int)(uint)a[0], FadeMode.In); return null; });
			Dispatcher.On(s + "fadeOut", (self, a) => { Show((ImageSlide)self, Of((ImageSlide)self), (int)(uint)a[0], FadeMode.Out); return null; });
			Dispatcher.On(s + "get_Playing", (self, a) => Of((ImageSlide)self) is Slides l && l.Running && !l.Paused);
			Dispatcher.On(s + "pause", (self, a) => { Of((ImageSlide)self).Paused = true; return null; });
			Dispatcher.On(s + "resume", (self, a) => { Of((ImageSlide)self).Paused = false; return null; });
			Dispatcher.On(s + "update", (self, a) => { Step((ImageSlide)self); return null; });
			Dispatcher.On(s + "skip", (self, a) =>
			{
				var l = Of((ImageSlide)self);
				if (l.Running && (l.Phase == FadeMode.In || l.Phase == FadeMode.Wait))
					Show((ImageSlide)self, l, l.Index, FadeMode.Out);
				return null;
			});
		}
	}
}
