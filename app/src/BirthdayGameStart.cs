/*
 * Shows the start menu opened by notifyGameStart for 1.2 seconds from each open, counting down by
 * frame time, and then asks MenuManager to close it; nothing else happens on close.
 */
using via;

namespace app
{
    public class BirthdayGameStart : MenuBase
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
            DrawTime = 1.2f;
        }

        protected override void onClose()
        {
        }

        protected override void onClosed()
        {
        }

        protected override void onOpenUpdate()
        {
            DrawTime -= Application.ElapsedSecond;

            if (DrawTime <= 0.0f)
            {
                SingletonBehavior<MenuManager>.Instance.closeBirthdayGameStartMenu();
            }
        }
    }
}
