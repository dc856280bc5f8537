/*
 * Measures elapsed time with a performance counter supplied by the runtime. Start records a
 * timestamp, Stop adds the span since that timestamp to mElapsed, and while the watch runs,
 * getTicks adds the span so far on top of mElapsed. Raw counter ticks are converted to TimeSpan
 * units using Frequency, which the static constructor reads once.
 */
using System.Runtime.CompilerServices;
namespace System.Diagnostics
{
	public class Stopwatch
	{
		private long mElapsed;
		private long mStartTimeStamp;
		private bool mIsRunning;
		public static readonly long Frequency;

		//external method
		[MethodImpl(MethodImplOptions.InternalCall)]
		private static extern long queryPerformanceCounter();
		
		//external method
		[MethodImpl(MethodImplOptions.InternalCall)]
		private static extern long queryPerformanceFrequency();

		public bool IsRunning
		{
			get
			{
				return this.mIsRunning;
			}
		}

		public TimeSpan Elapsed
		{
			get
			{
				return new TimeSpan(this.getElapsedDateTimeTicks());
			}
		}

		public long ElapsedMilliseconds
		{
			get
			{
				return this.getElapsedDateTimeTicks() / 10000L;
			}
		}

		public long ElapsedTicks
		{
			get
			{
				return this.getTicks();
			}
		}

		static Stopwatch()
		{
			Stopwatch.Frequency = Stopwatch.queryPerformanceFrequency();
		}
		public Stopwatch()
		{
			this.Reset();
		}
		public void Start()
		{
			if (!this.mIsRunning)
			{
				this.mStartTimeStamp = Stopwatch.GetTimestamp();
				this.mIsRunning = true;
			}
		}
		public static Stopwatch StartNew()
		{
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			return stopwatch;
		}

		public void Stop()
		{
			if (this.mIsRunning)
			{
				long timestamp = Stopwatch.GetTimestamp();
				long num = timestamp - this.mStartTimeStamp;
				this.mElapsed += num;
				this.mIsRunning = false;
				// A negative total is clamped to zero.
				if (this.mElapsed < 0L)
				{
					this.mElapsed = 0L;
				}
			}
		}
		public void Reset()
		{
			this.mElapsed = 0L;
			this.mIsRunning = false;
			this.mStartTimeStamp = 0L;
		}
		public void Restart()
		{
			this.mElapsed = 0L;
			this.mStartTimeStamp = Stopwatch.GetTimestamp();
			this.mIsRunning = true;
		}
		public static long GetTimestamp()
		{
			return Stopwatch.queryPerformanceCounter();
		}
		private long getTicks()
		{
			long num = this.mElapsed;
			if (this.mIsRunning)
			{
				long timestamp = Stopwatch.GetTimestamp();
				long num2 = timestamp - this.mStartTimeStamp;
				num += num2;
			}
			return num;
		}

		private long getElapsedDateTimeTicks()
		{
			long num = this.getTicks();
			double num2 = (double)num;
			// Scales counter ticks to 100-nanosecond TimeSpan ticks. At a Frequency of 1,000,000,
			// 2,500,000 counter ticks become 25,000,000 ticks, which ElapsedMilliseconds reports
			// as 2500.
			num2 *= 10000000.0 / (double)Stopwatch.Frequency;
			return (long)num2;
		}
	}
}
