/*
 * A small timer advanced by elapsed seconds in one of three modes. Up counts TimerSec from 0 to
 * the time given to set, Down counts it from that time to 0, and None counts up without end and
 * never finishes. set or setFromFrame prepares it, and update or checkUpdate advance it each frame
 * and raise isOver at the end. reset restarts it with the same settings.
 */
namespace app
{
    public class TinyTimer
    {
        public enum Mode
        {
            None = 0,
            Up,
            Down,
        }

        /// <summary>
        /// Starts true with IsSet false, so a new timer is idle until set is called.
        /// </summary>
        private bool IsOver = true;

        private Mode TimerMode;
        private float TimerSec;
        private float TimeSec;
        private float DownStartSec;
        private bool IsSet = false;

        public bool isOver
        {
            get
            {
                return IsOver;
            }
            private set
            {
                IsOver = value;
            }
        }
        public bool isSet
        {
            get
            {
                return IsSet;
            }
            private set
            {
                IsSet = value;
            }
        }

        public bool isMove
        {
            get
            {
                return (IsSet && !IsOver);
            }
        }
        public float timerSec
        {
            get
            {
                return TimerSec;
            }
        }

        public float timerFrame
        {
            get
            {
                // Converts seconds to frames at Application.BaseFps; at 60, 0.5 seconds reads as
                // 30.
                return timerSec * via.Application.BaseFps;
            }
        }

        public float timeSec
        {
            get
            {
                return TimeSec;
            }
        }

        public float timeFrame
        {
            get
            {
                return timeSec * via.Application.BaseFps;
            }
        }

        public float timerRatio
        {
            get
            {
                if ((IsOver) || (TimeSec <= 0.0f))
                {
                    //上限でホールド
                    if (TimerMode == Mode.Down)
                    {
                        return 0.0f;
                    }
                    else
                    {
                        return 1.0f;
                    }
                }
                else
                {
                    // Example in Up mode: 1.5 of 3 seconds gives 0.5; a term of 0 or less returns
                    // the end value instead of dividing.
                    return TimerSec / TimeSec;
                }
            }
        }

        public void set(float time_sec, bool start = false, Mode mode = Mode.Up)
        {
            // isOver takes the value of start, so the default false lets the timer run from the
            // next update, and true leaves it stopped until reset.
            isOver = start;
            isSet = true;
            TimerMode = mode;
            if (mode == Mode.Up)
            {
                TimerSec = 0.0f;
                TimeSec = time_sec;
            }
            else if (mode == Mode.Down)
            {
                TimerSec = time_sec;
                DownStartSec = time_sec;
                // Down mode keeps its target in TimeSec as 0 and remembers the starting time for
                // reset.
                TimeSec = 0.0f;
            }
            else
            {
                TimerSec = 0.0f;
                TimeSec = time_sec;
            }
        }

        public void setFromFrame(float frame, bool start = false, Mode mode = Mode.Up)
        {
            //フレームを秒に変換して設定する
            float sec = frame / (float)via.Application.BaseFps;
            set(sec, start, mode);
        }

        public void reset()
        {
            // isSet is not changed, so reset after clear still leaves update doing nothing in Up
            // and Down mode.
            isOver = false;
            if (TimerMode == Mode.Down)
            {
                // TimeSec is 0 in Down mode, so the starting time is taken from DownStartSec.
                TimerSec = DownStartSec;
            }
            else
            {
                TimerSec = 0.0f;
            }
        }

        public void clear()
        {
            isOver = true;
            isSet = false;
        }

        public void forceOver()
        {
            isOver = true;
        }

        /// <summary>
        /// Moves the time without checking isSet or isOver and without raising isOver, clamping at
        /// the end in Up and Down mode.
        /// </summary>
        public void forward(float sec)
        {
            if (TimerMode == Mode.Up)
            {
                TimerSec = TimerSec + sec;
                if (TimerSec >= TimeSec)
                {
                    //終端ガード
                    TimerSec = TimeSec;
                }
            }
            else if (TimerMode == Mode.Down)
            {
                TimerSec = TimerSec - sec;
                if (TimerSec <= TimeSec)
                {
                    //0ガード
                    TimerSec = TimeSec;
                }
            }
            else
            {
                TimerSec = TimerSec + sec;
            }
        }

        public void update()
        {
            // None mode runs regardless of isSet and isOver, so it keeps counting even after clear
            // or forceOver.
            if (TimerMode == Mode.None)
            {
                //タイマーなしモード
            }
            else
            {
                if (isSet == false)
                {
                    return;
                }
                if (isOver)
                {
                    return;
                }
            }

            if (TimerMode == Mode.Up)
            {
                //加算モード
                TimerSec = TimerSec + via.Application.ElapsedSecond;
                // Example: a 1-second timer with 0.4-second steps reads 0.4 and 0.8, then clamps
                // to 1.0 and finishes.
                if (TimerSec >= TimeSec)
                {
                    //終了
                    isOver = true;
                    TimerSec = TimeSec;
                }
            }
            else if (TimerMode == Mode.Down)
            {
                //減算モード
                TimerSec = TimerSec - via.Application.ElapsedSecond;
                if (TimerSec <= TimeSec)
                {
                    //終了
                    isOver = true;
                    TimerSec = TimeSec;
                }
            }
            else
            {
                TimerSec = TimerSec + via.Application.ElapsedSecond;
            }
        }

        public bool checkUpdate(bool isOverReset = false)
        {
            this.update();
            // Returns true on the finishing update and on every later call while over; with
            // isOverReset the timer restarts at once, so true comes about once per term.
            if (isOver)
            {
                //リセットのオプションがある
                if (isOverReset) this.reset();
                return true;
            }
            return false;
        }

        public void copyFrom(TinyTimer src)
        {
            // Copies all six state fields, so the copy continues exactly where src was.
            TimerMode = src.TimerMode;
            TimerSec = src.TimerSec;
            TimeSec = src.TimeSec;
            DownStartSec = src.DownStartSec;
            IsOver = src.IsOver;
            IsSet = src.IsSet;
        }
    }
}
