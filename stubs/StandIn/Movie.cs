// Engine stand-in for via.movie.Movie: a movie prepares (it is ready from the frame after it is
// first asked of), then stands ready (InternalState Ready) until play, its state FIN as no movie has
// played on it (fsm/VideoDisp plays a movie that is PAUSE or FIN; VideoControl's STOP and FINISHED
// cases are two values, and a FINISHED one not asked to play is reset to STOP); it plays for its
// length (DurationTime, in milliseconds: engine data, which a scene file gives the component; none
// given, it has no length) and then is FINISHED, or starts again when its Context loops; pause
// holds it (PAUSE), stop and reset take it back to its start (STOP). Playing and ending are traced.
using System;
using System.Runtime.CompilerServices;
using via.movie;

namespace StandIn
{
	static class Movies
	{
		sealed class Play
		{
			public uint Asked;
			public bool Playing, Paused, Ended, Fresh = true;
			public uint From;
			public double Before;
		}

		static readonly ConditionalWeakTable<Movie, Play> plays = new ConditionalWeakTable<Movie, Play>();

		static Play Of(object self)
		{
			return plays.GetValue((Movie)self, m => new Play { Asked = Clock.Frame });
		}

		static ulong Duration(object self) { return Dispatcher.Get(self, "via.movie.Movie::DurationTime", 0UL); }

		/// <summary>The milliseconds played so far; a movie that has played its length ends (or loops).</summary>
		static double Elapsed(Movie movie, Play p)
		{
			double ms = p.Before + (p.Playing ? (Clock.Frame - p.From) * Clock.Step * 1000.0 : 0);
			ulong length = Duration(movie);
			if (p.Playing && ms >= length)
			{
				if (movie.Context?.Loop == true && length > 0)
					return ms % length;
				p.Playing = false;
				p.Ended = true;
				p.Before = ms = length;
				Trace.Write("movie end", movie.GameObject?.Name);
			}
			return ms;
		}

		static Movie.CosmeticState State(object self)
		{
			var p = Of(self);
			Elapsed((Movie)self, p);
			if (p.Playing)
				return Movie.CosmeticState.PLAYING;
			if (p.Paused)
				return Movie.CosmeticState.PAUSE;
			if (p.Ended || p.Fresh && Clock.Frame > p.Asked)
				return Movie.CosmeticState.FINISHED;
			return Clock.Frame > p.Asked ? Movie.CosmeticState.STOP : Movie.CosmeticState.Preparing;
		}

		static Movie.PlayState InternalState(object self)
		{
			var p = Of(self);
			switch (State(self))
			{
				case Movie.CosmeticState.PLAYING: return Movie.PlayState.Playing;
				case Movie.CosmeticState.PAUSE: return Movie.PlayState.Paused;
				case Movie.CosmeticState.FINISHED: return p.Ended ? Movie.PlayState.Stopped : Movie.PlayState.Ready;
				case Movie.CosmeticState.STOP: return Movie.PlayState.Ready;
				default: return Movie.PlayState.InitializeStart;
			}
		}

		static object Start(object self, object[] a)
		{
			var p = Of(self);
			if (State(self) == Movie.CosmeticState.FINISHED)
				p.Before = 0;
			if (!p.Playing)
				Trace.Write("movie play", ((Movie)self).GameObject?.Name);
			p.Playing = true;
			p.Paused = p.Ended = p.Fresh = false;
			p.From = Clock.Frame;
			return null;
		}

		static object Hold(object self, object[] a)
		{
			var p = Of(self);
			p.Before = Elapsed((Movie)self, p);
			if (p.Playing)
				p.Paused = true;
			p.Playing = false;
			return null;
		}

		static object Rewind(object self, object[] a)
		{
			var p = Of(self);
			p.Playing = p.Paused = p.Ended = p.Fresh = false;
			p.Before = 0;
			return null;
		}

		internal static void Register()
		{
			const string m = "via.movie.Movie::";
			Dispatcher.On(m + "play", Start);
			Dispatcher.On(m + "pause", Hold);
			Dispatcher.On(m + "stop", Rewind);
			Dispatcher.On(m + "reset", Rewind);
			Dispatcher.On(m + "get_State", (self, a) => State(self));
			Dispatcher.On(m + "get_InternalState", (self, a) => InternalState(self));
		}
	}
}
