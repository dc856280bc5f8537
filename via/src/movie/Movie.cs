/*
 * Movie component driven by prepare, play, pause, stop and reset calls. It reports a coarse
 * CosmeticState through State and a detailed PlayState through InternalState, while Context holds
 * the MovieContext playback settings.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.movie
{
	[NativeType]
	public class Movie : Component
	{
		/// <summary>
		/// Several names here are aliases sharing a value, so switching on this enum needs only the
		/// five base members plus INVALID.
		/// </summary>
		[NativeType]
		public enum CosmeticState
		{
			Preparing,
			Ready,
			Playing,
			Paused,
			Finished,
			/// <summary>
			/// End, FIN and FINISHED all equal Finished, which is 4.
			/// </summary>
			End = Finished,
			FIN = Finished,
			FINISHED = Finished,
			/// <summary>
			/// INVALID is set to 7, so values 5 and 6 have no name.
			/// </summary>
			INVALID = 7,
			PAUSE = Paused,
			PLAYING = Playing,
			Pause = Paused,
			Prepare = Preparing,
			STOP = Ready,
		}

		[NativeType]
		public enum PlayState
		{
			Idle,
			InitializeStart,
			Initialized,
			BufferingStart,
			Buffering,
			Buffered,
			PlayStart,
			Playing,
			PauseStart,
			Paused,
			StopStart,
			Stopped,
			Finalize,
			/// <summary>
			/// Ready is written explicitly but is simply the next value after Finalize (12).
			/// </summary>
			Ready = 13,
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void fillTexture();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void pause();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void play();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void prepare();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void stop();

		public extern MovieContext Context { get; set; }
		public extern CosmeticState State { get; }
		public extern PlayState InternalState { get; }
		public extern bool Ready { get; }
		public extern bool Paused { get; }
		public extern bool FillRequested { get; }
		public extern UInt64 ElapsedTime { get; }

		/// <summary>
		/// [読み取り専用]動画の再生時間を取得します。
		/// 単位はミリ秒です。
		/// </summary>
		public extern UInt64 DurationTime { get; }
		public extern UInt64 MainMemoryUsage { get; }
		public extern UInt64 VideoMemoryUsage { get; }
		public extern UInt64 GrabbedVideoFrame { get; }
		public extern UInt64 GrabbedAudioFrame { get; }
	}
}
