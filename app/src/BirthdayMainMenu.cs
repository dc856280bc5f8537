/*
 * Entry behavior for the birthday mode's main menu. Awake marks the mode as started and resets the
 * new-game parameters, and start fades the screen in over one second, opens the title menu and
 * switches the music to its MainMenu state.
 */
using via;
using via.behaviortree;

namespace app
{
    public class BirthdayMainMenu : Behavior
    {
        public enum ScreenTypeEnum
        {
            Title,
            Select
        }

        public override void awake()
        {
            SingletonBehavior<BirthdayGameMaster>.Instance.notifyModeStart();
            if (SingletonBehavior<GameManager>.Instance != null) SingletonBehavior<GameManager>.Instance.newGameInitParam();
        }

        public override void start()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(1.0f);
                // Fade-in is requested for both the SceneJump and Birthday request types, using
                // the same one-second time.
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.SceneJump);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
            }
            if (SingletonBehavior<MenuManager>.Instance != null)
            {
                SingletonBehavior<MenuManager>.Instance.openBirthdayTitleMenu();
            }
            if(BirthdayGameMaster.BGMService != null) BirthdayGameMaster.BGMService.requestSetState("MainMenu");
        }
    }
}
