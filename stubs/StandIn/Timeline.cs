// Engine stand-in for via.timeline.Timeline's playback: a timeline set to Play runs its Frame from
// where it was paused (from StartFrame when it was stopped or at its end) at PlaySpeed timeline
// frames a base-rate frame (1 unless set) to its EndFrame (engine data, which a scene file gives the
// component; none given, it is at its end at once), where it is at End, or goes on from StartFrame
// when it loops; one kicked (PlayStart) plays so from its StartFrame, one kicked to stop (KickStop) or pause (KickPause)
// stops or pauses. The timeline's tracks and their events are not played.
// TimelineManager.setPause(true, group) holds the timelines of that PauseGroup (the component's, scene data; unset,
// PauseGroup_00) at the frame they stand at, until setPause(false, group) releases them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using via.timeline;

namespace StandIn
{
	static class Timelines
	{
		sealed class Run { public uint From; public float At; public bool Held; }

		const string T = "via.timeline.Timeline::";
		static readonly ConditionalWeakTable<object, Run> runs = new ConditionalWeakTable<object, Run>();

		static float Get(object self, string name, float fallback) { return Dispatcher.Get(self, T + name, fallback); }

		static PlayState State(object self) { return Dispatcher.Get(self, T + "PlayState", PlayState.Stop); }

		/// <summary>The frame the timeline stands at; one played to its end is at End.</summary>
		static float Frame(object self)
		{
			if (!runs.TryGetValue(self, out var run))
				return Get(self, "Frame", 0f);
			if (run.Held)
				return run.At;
			float start = Get(self, "StartFrame", 0f), end = Get(self, "EndFrame", 0f);
			float frame = run.At + (Clock.Frame - run.From) * Clock.Step * Dispatcher.Get(null, "via.Application::BaseFps", 60f) * Get(self, "PlaySpeed", 1f);
			if (frame < end)
				return frame;
			if (Dispatcher.Get(self, T + "Loop", false) && end > start)
				return start + (frame - start) % (end - start);
			runs.Remove(self);
			Dispatcher.Keep(self, T + "Frame", end);
			Dispatcher.Keep(self, T + "PlayState", PlayState.End);
			return end;
		}

		static object SetState(object self, object[] a)
		{
			var state = (PlayState)a[0];
			float at = Frame(self);
			runs.Remove(self);
			bool kick = state == PlayState.PlayStart;
			if (kick)
				state = PlayState.Play;
			else if (state == PlayState.KickStop || state == PlayState.KickPause)
				state = state == PlayState.KickStop ? PlayState.Stop : PlayState.Pause;
			if (state == PlayState.Play)
			{
				if (kick || at >= Get(self, "EndFrame", 0f) || State(self) == PlayState.Stop)
					at = Get(self, "StartFrame", 0f);
				runs.Add(self, new Run { From = Clock.Frame, At = at, Held = Held(self) });
			}
			Dispatcher.Keep(self, T + "Frame", at);
			Dispatcher.Keep(self, T + "PlayState", state);
			return null;
		}

		/// <summary>The pause groups held.</summary>
		static readonly HashSet<PauseGroup> held = new HashSet<PauseGroup>();

		static bool Held(object self)
		{
			return held.Contains(Dispatcher.Get(self, "via.timeline.TimelineBase::PauseGroup", PauseGroup.PauseGroup_00));
		}

		/// <summary>Holds or releases a group: a playing timeline held stays at its frame, one released plays on from it.</summary>
		static object Pause(object self, object[] a)
		{
			var group = (PauseGroup)a[1];
			if ((bool)a[0] ? !held.Add(group) : !held.Remove(group))
				return null;
			foreach (var (timeline, run) in runs.ToList())
				if (Held(timeline) != run.Held)
				{
					run.At = Frame(timeline);
					run.From = Clock.Frame;
					run.Held = !run.Held;
				}
			return null;
		}

		internal static void Register()
		{
			Dispatcher.On("via.timeline.TimelineManager::setPause", Pause);
			Dispatcher.On(T + "set_PlayState", SetState);
			Dispatcher.On(T + "get_PlayState", (self, a) =>
			{
				Frame(self);
				return State(self);
			});
			Dispatcher.On(T + "get_Frame", (self, a) => Frame(self));
		}
	}
}
