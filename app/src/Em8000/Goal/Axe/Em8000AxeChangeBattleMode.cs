/*
 * Axe-mode goal that, while a change to hand mode is requested, calls the ChangeMode routine once
 * and then clears the request.
 */
namespace app.Em8000.Goal.Axe
{
    public class Em8000AxeChangeBattleMode : Em8000AxeBase
    {
        public override bool precondition()
        {
            if (MyAction.Em8000ActionStatus == null)
            {
                return false;
            }

            if (MyAction.Em8000ActionStatus.IsModeChangeToHand == false)
            {
                return false;
            }

            return base.precondition();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // 素手モードへ切り替える
            MyAction.Em8000Routine.call(Em8000RoutineClass.Routine.ChangeMode, 2u);
            // Clearing the flag makes precondition false again, so the routine is not called a
            // second time for the same request.
            MyAction.Em8000ActionStatus.IsModeChangeToHand = false;
        }
    }
}
