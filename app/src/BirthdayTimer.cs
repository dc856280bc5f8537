/*
 * Counts down from LimitMin minutes using the Timer stopwatch and splits the time left into single
 * digits for display. Bonus time freezes the countdown. addBonusTime stops Timer and starts
 * StopTimer, and bonusMain restarts Timer once StopTimer has used up the accumulated bonus. While
 * Timer runs, timerCheckProc reports time-up to the game master and switches the BGM to "HurryUp"
 * when 30% or less of the limit is left. requestPause and requestReleasePause stop whichever
 * stopwatches are running and later restart only those.
 */
using System;
using System.Diagnostics;
using via;
using via.render;
using app.Collision;

using ModeVar = app.BirthdayGameMaster;

namespace app
{
	public class BirthdayTimer : Behavior
	{
		/// <summary>
		/// Read only in setupTimer, so a change takes effect only when setupTimer runs again.
		/// </summary>
		public int LimitMin;

		private Stopwatch Timer = new Stopwatch();		// タイマー
		private Stopwatch StopTimer = new Stopwatch();
		private TimeSpan LimitTime = new TimeSpan();	// 設定したリミット時間
		/// <summary>
		/// Clamped at zero by checkTimeup and converted to digits every frame, even while Timer is
		/// stopped.
		/// </summary>
		private long CurrentTimeleft;				//　残り時間
		/// <summary>
		/// Cleared by requestTimerStart, and that includes the restart after each bonus freeze.
		/// </summary>
		private bool isSetStateHurryUp;

		/// <summary>
		/// Example: 83,456 ms left gives "01:23" here and "456" from CurrentGameTime_ms.
		/// TimeSpan.Minutes is used, so whole hours are dropped.
		/// </summary>
		public string CurrentGameTime { get { return M10 + "" + M01 + ":" + S10 + "" + S01; } }
		public string CurrentGameTime_ms { get { return MS100 + "" + MS010 + "" + MS001; } }
		private bool IsPauseStop_Timer;
		private bool IsPauseStop_StopTimer;
		private bool BonusStop;
		/// <summary>
		/// Bonus in milliseconds gathered for the current freeze, moved into TotalBonusTime on
		/// resume.
		/// </summary>
		private long CurrentBonusTime;
		public long TotalBonusTime { get; private set; }
		/// <summary>
		/// Bonus milliseconds still left in the current freeze, recomputed each frame by bonusMain.
		/// </summary>
		private long CalcBonusTime;
		public bool isBonus { get { return this.BonusStop; } }

		public Stopwatch TimerPorp { get { return this.Timer; } }

		private int M10;
		private int M01;
		private int S10;
		private int S01;
		private int MS100;
		private int MS010;
		private int MS001;
		private int BM10;
		private int BM01;
		private int BS10;
		private int BS01;
		private int BMS100;
		private int BMS010;
		private int BMS001;

		public override void start()
		{
			this.setupTimer();
		}

		public override void update()
		{
			// The bonus step runs first so that a freeze ending this frame restarts Timer, and
			// Timer is then checked in the same frame.
			if (this.BonusStop)
			{
				this.bonusMain();
			}

			if (this.Timer.IsRunning)
			{
				this.timerCheckProc();
			}

			this.convertGUIParam();
		}

		public void requestTimerStart()
		{
			this.Timer.Start();
			this.isSetStateHurryUp = false;
		}

		public void requestTimerStop()
		{
			this.Timer.Stop();
		}

		public void requestTimerReset()
		{
			this.Timer.Reset();
		}

		public float calcBonusTime(float DmgVal, HitController.DamageInfo dmgInfo)
		{
			// With SlipRate at 1.0 the result equals DmgVal; for example, 2.5 returns 2.5.
			float SlipRate = 1.0f;
			return DmgVal * SlipRate;
		}

		public void addBonusTime(float sec)
		{
			lock (this)
			{
				// The cast truncates to whole milliseconds; 1.5 s adds 1500. Adding during a
				// freeze extends it without restarting StopTimer, so 3 s then 2 s freeze for 5 s
				// in total.
				this.CurrentBonusTime += (long)TimeSpan.FromSeconds(sec).TotalMilliseconds;

				if (!this.BonusStop)
				{
					this.requestTimerPauseOnGame();
				}
			}
		}

		public void requestTimerPauseOnGame()
		{
			this.requestTimerStop();
			this.StopTimer.Start();
			this.BonusStop = true;
		}

		public void requestTimerResumeOnGame()
		{
			this.requestTimerStart();
			this.StopTimer.Reset();
			this.TotalBonusTime += this.CurrentBonusTime;
			this.CurrentBonusTime = 0;
			this.BonusStop = false;
		}

		/// <summary>
		/// The flags record which stopwatches this pause stopped. Stopping StopTimer too keeps a
		/// bonus freeze from running out during the pause.
		/// </summary>
		public void requestPause()
		{
			if (this.Timer.IsRunning)
			{
				this.IsPauseStop_Timer = true;
				this.Timer.Stop();
			}

			if (this.StopTimer.IsRunning)
			{
				this.IsPauseStop_StopTimer = true;
				this.StopTimer.Stop();
			}
		}

		public void requestReleasePause()
		{
			if (this.IsPauseStop_Timer)
			{
				this.Timer.Start();
			}

			if (this.IsPauseStop_StopTimer)
			{
				this.StopTimer.Start();
			}

			this.IsPauseStop_Timer = false;
			this.IsPauseStop_StopTimer = false;
		}

		public void setupTimer()
		{
			this.LimitTime = TimeSpan.FromMinutes(this.LimitMin);
			// The elapsed time is subtracted so the time left is right even if Timer has already
			// run.
			this.CurrentTimeleft = (long)(this.LimitTime.TotalMilliseconds - this.Timer.ElapsedMilliseconds);
			this.TotalBonusTime = 0;
		}

		public bool checkTimeup()
		{
			this.CurrentTimeleft = (long)(this.LimitTime.TotalMilliseconds - this.Timer.ElapsedMilliseconds);
			if (this.CurrentTimeleft <= 0)
			{
				this.CurrentTimeleft = 0;
				return true;
			}
			else
			{
				return false;
			}
		}

		public double getTimeLeftRate()
		{
			// The fraction of the limit that has passed: 0 at start, 1 at the limit, with no clamp
			// above 1.
			return this.Timer.ElapsedMilliseconds / this.LimitTime.TotalMilliseconds;
		}

		private void timerCheckProc()
		{
			if (this.checkTimeup()
				&& ModeVar.Instance != null
				)
			{
				// Timer keeps running here, so this notification repeats every frame after the
				// limit until something stops Timer.
				ModeVar.Instance.notifyTimeUpGame();
			}

			if (!this.isSetStateHurryUp)
			{
				double rate = this.getTimeLeftRate();
				// Example: LimitMin 3 gives a 180,000 ms limit, so HurryUp starts once 126,000 ms
				// have passed, with 54 s left.
				if (1.0 - rate <= 0.3
					&& ModeVar.BGMService != null)
				{
					ModeVar.BGMService.requestSetState("HurryUp");
					this.isSetStateHurryUp = true;
				}
			}
		}

		private void convertGUIParam()
		{
			TimeSpan ConvertTs = TimeSpan.FromMilliseconds(this.CurrentTimeleft);
			// Scaling by 0.1 and truncating gives the tens digit, and the units are what remains;
			// 47 s gives S10 4 and S01 7.
			this.M10 = (int)(ConvertTs.Minutes * 0.1);
			this.M01 = ConvertTs.Minutes - this.M10 * 10;
			this.S10 = (int)(ConvertTs.Seconds * 0.1);
			this.S01 = ConvertTs.Seconds - this.S10 * 10;
			this.MS100 = (int)(ConvertTs.Milliseconds * 0.01);
			this.MS010 = (int)(ConvertTs.Milliseconds * 0.1) - this.MS100 * 10;
			this.MS001 = ConvertTs.Milliseconds - this.MS100 * 100 - this.MS010 * 10;

			ConvertTs = TimeSpan.FromMilliseconds(this.CalcBonusTime);
			this.BM10 = (int)(ConvertTs.Minutes * 0.1);
			this.BM01 = ConvertTs.Minutes - this.BM10 * 10;
			this.BS10 = (int)(ConvertTs.Seconds * 0.1);
			this.BS01 = ConvertTs.Seconds - this.BS10 * 10;
			this.BMS100 = (int)(ConvertTs.Milliseconds * 0.01);
			this.BMS010 = (int)(ConvertTs.Milliseconds * 0.1) - this.BMS100 * 10;
			this.BMS001 = ConvertTs.Milliseconds - this.BMS100 * 100 - this.BMS010 * 10;
		}

		private void bonusMain()
		{
			// Example: a 5000 ms bonus with StopTimer at 1200 ms leaves 3800 ms; at zero or below
			// the countdown resumes.
			this.CalcBonusTime = this.CurrentBonusTime - this.StopTimer.ElapsedMilliseconds;

			if (this.CalcBonusTime <= 0)
			{
				this.CalcBonusTime = 0;
				this.requestTimerResumeOnGame();
			}
		}
	}
}
