/*
 * Counts how long a condition has stayed true: update() adds the elapsed seconds while it holds
 * and zeroes the total once it fails, so it should be called every frame.
 */
using System;

namespace app
{
    public class ConditionTimer
    {
        private Func<bool> ConditionHandler;
        private float TimerSec;

        public float timerSec
        {
            get { return TimerSec; }
        }

        public ConditionTimer(Func<bool> condition)
        {
            ConditionHandler = condition;
        }

        public void update()
        {
            if (condition())
            {
                TimerSec += via.Application.ElapsedSecond;
            }
            else
            {
                TimerSec = 0f;
            }
        }

        public void reset() => TimerSec = 0f;

        private bool condition()
        {
            // A null condition reads as false, which keeps the timer at zero.
            if(ConditionHandler == null)
            {
                return false;
            }
            return ConditionHandler();
        }
    }
}
