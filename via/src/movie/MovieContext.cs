/*
 * Playback settings held in Movie.Context: audio and video toggles, Loop, OnMemory, a Performance
 * value and an external storage file name.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.movie
{
	[NativeType]
	public class MovieContext
	{
		public extern bool PlaybackAudio { get; set; }
		public extern bool PlaybackVideo { get; set; }
		public extern bool Loop { get; set; }
		public extern bool OnMemory { get; set; }
		public extern via.movie.PlaybackPerformance Performance { get; set; }
		public extern string ExternalStorageFileName { get; set; }
	}
}
