/*
 * Lets the player pick a stage and a set type before play, then starts the chosen stage or returns
 * to the title. Input is read only while no fade-out is running. Decide and Cancel each require
 * the fade state to be OffBlack; each then subscribes a one-shot handler to FadeEndAction and
 * starts a black fade-out. The handler acts once the state has left OffBlack and then unsubscribes
 * itself: Decide's handler jumps to the stage, and Cancel's goes back to the title menu.
 */
using via;
using app.Command;

namespace app
{
    public class BirthdaySelect : MenuBase
    {
        /// <summary>
        /// Both indices cycle between 0 and 1; StageTypeIndex selects Stage1 or Stage2, and
        /// SetTypeIndex is cast to BirthdayFolderSelector.StageSetEnum.
        /// </summary>
        private int StageTypeIndex = 0;
        private int SetTypeIndex = 0;

        protected override void onAwake()
        {
        }

        protected override void onStart()
        {
        }

        protected override void onOpen()
        {
        }

        protected override void onClose()
        {
        }

        protected override void onClosed()
        {
            // Every close of this menu requests a Birthday fade-in, whichever path closed it.
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
            }
        }

        protected override void onOpenUpdate()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                if (SingletonBehavior<BlackOutManager>.Instance.isFadeOut == false)
                {
                    this.inputProc();
                }
            }
            else
            {
                // Without a BlackOutManager the directions still work, but Decide and Cancel need
                // it and do nothing.
                this.inputProc();
            }
        }

        private void inputProc()
        {
			// The directions are chained, so at most one changes an index per frame; Decide and
			// Cancel are still checked on that same frame.
			if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(UICommandID.Left))
			{
				StageTypeIndex--;
                // Wraps around: from 0, Left gives -1, which becomes 1 and logs Stage2.
                if (StageTypeIndex < 0)
                {
                    StageTypeIndex = 1;
                }

				debug.infoLine($"Current Stage = Stage{StageTypeIndex + 1}");
			}
			else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(UICommandID.Right))
			{
				StageTypeIndex++;
                if (StageTypeIndex >= 2)
                {
                    StageTypeIndex = 0;
                }

				debug.infoLine($"Current Stage = Stage{StageTypeIndex + 1}");
			}
			else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(UICommandID.Up))
			{
				SetTypeIndex--;
                if (SetTypeIndex < 0)
                {
                    SetTypeIndex = 1;
                }
				var vec = ((BirthdayFolderSelector.StageSetEnum)SetTypeIndex).ToString();
				debug.infoLine("Current SetType = " + vec);
			}
			else if (SingletonBehavior<MenuManager>.Instance.Command.isRepeat(UICommandID.Down))
			{
				SetTypeIndex++;
                if (SetTypeIndex >= 2)
                {
                    SetTypeIndex = 0;
                }
				var vec = ((BirthdayFolderSelector.StageSetEnum)SetTypeIndex).ToString();
				debug.infoLine("Current SetType = " + vec);
			}

            if (SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Decide))
            {
                if (SingletonBehavior<BlackOutManager>.Instance != null && SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                {
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += this.fadeoutEvent_InGame;
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(
                        BlackOutManager.RequestTypeEnum.Birthday,
                        BlackOutManager.FadeColorEnum.Black,
                        false
                    );

                    // The transition service is told the player, stage and set right after the
                    // fade-out starts; the stage jump itself waits for the fade to end.
                    BirthdayGameMaster.TransitionService.choicePlayer(BirthdayPlayerSelector.PlayerNoEnum.Player01);
                    // StageTypeIndex 1 becomes the name Stage2.
                    BirthdayGameMaster.TransitionService.setPlayStage("Stage" + (StageTypeIndex + 1));
                    BirthdayGameMaster.TransitionService.decideSetScene((BirthdayFolderSelector.StageSetEnum)SetTypeIndex);
                }
            }
            else if ( SingletonBehavior<MenuManager>.Instance.Command.isSatisfy(UICommandID.Cancel) )
            {
                if (SingletonBehavior<BlackOutManager>.Instance != null && SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                {
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += this.fadeoutEvent;
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(
                        BlackOutManager.RequestTypeEnum.Birthday,
                        BlackOutManager.FadeColorEnum.Black,
                        false
                    );
                }
            }
        }

        /// <summary>
        /// Runs on FadeEndAction; while the state is still OffBlack it returns and stays
        /// subscribed, so it acts only once the state has left OffBlack.
        /// </summary>
        private void fadeoutEvent()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                if (SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                {
                    return;
                }

                if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
                {
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= this.fadeoutEvent;
                }
            }

            // Goes back to the title menu and fades the screen in again.
            SingletonBehavior<MenuManager>.Instance.closeBirthdaySelectMenu();
            SingletonBehavior<MenuManager>.Instance.openBirthdayTitleMenu();
            SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
        }

        private void fadeoutEvent_InGame()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                if (SingletonBehavior<BlackOutManager>.Instance.compFadeState(FadeControl.FadeStatusEnum.OffBlack))
                {
                    return;
                }

                if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
                {
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= this.fadeoutEvent_InGame;
                }
            }

            // Requests the stage jump before closing this menu, whose onClosed then asks for a
            // fade-in.
            BirthdayGameMaster.TransitionService.requestStageJump();
            SingletonBehavior<MenuManager>.Instance.closeBirthdaySelectMenu();
        }
    }
}
