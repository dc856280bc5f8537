/*
 * Fills the result screen from the timer when it opens: the clear time, the bonus time and a rank
 * chosen from the elapsed milliseconds, which also requests an unlock for that rank. Decide
 * restarts the game and Cancel returns to selection, and both close the menu. On close the timer
 * and satiety are reset and the menu pause is released.
 */
using System;

using via;
using via.gui;
using app.Command;

namespace app
{
    public class BirthdayResult : MenuBase
    {
        private Text TimeText;
        private Text TimeText_ms;
        private Texture Rank;

        protected override void onAwake()
        {
        }

        protected override void onStart()
        {
        }

        protected override void onOpen()
        {
            TimeText = getGUIElement<Text>("/main/result/cleartime/m_name");
            if (TimeText != null)
            {
                TimeText.Message = this.makeTimeStr();
            }

            TimeText_ms = getGUIElement<Text>("/main/result/cleartime/m_ms");
            if (TimeText_ms != null)
            {
                TimeText_ms.Message = BirthdayGameMaster.TimerService.TimerPorp.Elapsed.Milliseconds.ToString();
            }

            // TotalBonusTime is read as milliseconds; for example, 83500 gives 1:23 with 500 in
            // the millisecond field.
            TimeSpan time = TimeSpan.FromMilliseconds(BirthdayGameMaster.TimerService.TotalBonusTime);

            // The clear-time text fields are reused for the bonus elements, so after onOpen they
            // refer to the bonus-time texts.
            TimeText = getGUIElement<Text>("/main/result/bonustime/m_name");
            if (TimeText != null)
            {
                TimeText.Message = time.Minutes + ":" + time.Seconds;
            }

            TimeText_ms = getGUIElement<Text>("/main/result/bonustime/m_ms");
            if (TimeText_ms != null)
            {
                TimeText_ms.Message = time.Milliseconds.ToString();
            }

            Rank = getGUIElement<Texture>("/main/result/rank/t_rank");
            if (Rank != null)
            {
                // The rank index serves both as the UV pattern and as the value passed to
                // requestUnlock.
                Rank.UVPatternNo = BirthdayGameMaster.DataService.getRank((float)BirthdayGameMaster.TimerService.TimerPorp.Elapsed.TotalMilliseconds);

                BirthdayGameMaster.DataService.requestUnlock( Rank.UVPatternNo );
            }

            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
            }
        }

        protected override void onClose()
        {
        }

        protected override void onClosed()
        {
            SingletonBehavior<BirthdayGameMaster>.Instance.resetServiceData();
            GameManager.requestReleasePause(GameManager.PauseRequestType.MenuPause);
        }

        protected override void onOpenUpdate()
        {
            // Decide is tested first, so a frame with both commands restarts the game.
            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Decide))
            {
                BirthdayGameMaster.TransitionService.restartGame();
                SingletonBehavior<MenuManager>.Instance.closeBirthdayResultMenu();
            }
            else if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Cancel))
            {
                BirthdayGameMaster.TransitionService.requestSelectScene();
                SingletonBehavior<MenuManager>.Instance.closeBirthdayResultMenu();
            }
        }

        /// <summary>
        /// Minutes and seconds are joined without padding, so 65 seconds reads 1:5.
        /// </summary>
        private string makeTimeStr()
        {
            TimeSpan time = BirthdayGameMaster.TimerService.TimerPorp.Elapsed;
            return time.Minutes + ":" + BirthdayGameMaster.TimerService.TimerPorp.Elapsed.Seconds;
        }
    }
}
