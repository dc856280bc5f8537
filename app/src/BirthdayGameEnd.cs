/*
 * Shows the game-end menu for eight seconds and then closes it; once closing completes, the result
 * scene is requested, so the result screen always follows this countdown.
 */
using via;
using via.attribute;
using via.behaviortree;
using via.gui;

namespace app
{
    public class BirthdayGameEnd : MenuBase
    {
        private float DrawTime;

        protected override void onAwake()
        {
        }

        protected override void onStart()
        {
        }

        protected override void onOpen()
        {
            DrawTime = 8.0f;
        }

        protected override void onClose()
        {
        }

        protected override void onClosed()
        {
            BirthdayGameMaster.TransitionService.requestResultScene();
        }

        protected override void onOpenUpdate()
        {
            DrawTime -= Application.ElapsedSecond;
           
            // This is reached once the eight seconds set in onOpen have run out, and onOpen
            // restarts the count each time the menu opens.
            if (DrawTime <= 0.0f)
            {
                SingletonBehavior<MenuManager>.Instance.closeBirthdayGameEndMenu();
            }
        }
    }
}
