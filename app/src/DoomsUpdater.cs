/*
 * Splits a component's first frames into steps. The first update only moves from Start to Next.
 * The second update calls doStartNext once and moves to AfterNext, and from then on
 * doUpdateNextStart runs after doUpdate every frame. doUpdate runs on every frame, including the
 * first two.
 */
namespace app
{
    public abstract class DoomsUpdater : DoomsBehavior
    {
        private enum StepType
        {
            Start,
            Next,
            AfterNext,
        }

        private StepType Step;


        public sealed override void update()
        {
            switch (Step)
            {
                case StepType.Start:
                    {
                        Step = StepType.Next;
                    }
                    break;
                case StepType.Next:
                    {
                        // startNext switches Step to AfterNext before doUpdate runs, so
                        // doUpdateNextStart already fires on this same second frame.
                        startNext();
                    }
                    break;
                case StepType.AfterNext:
                    break;
            }

            doUpdate();

            if (Step == StepType.AfterNext)
            {
                doUpdateNextStart();
            }
        }

        /// <summary>
        /// lateUpdate is sealed as well and simply forwards to doLateUpdate.
        /// </summary>
        public sealed override void lateUpdate()
        {
            doLateUpdate();
        }

        protected virtual void doStartNext()
        {

        }

        protected virtual void doUpdate()
        {

        }

        protected virtual void doUpdateNextStart()
        {

        }

        protected virtual void doLateUpdate()
        {

        }

        private void startNext()
        {
            doStartNext();

            Step = StepType.AfterNext;
        }

        private void updateNextStart()
        {

        }
    }
}
