/*
 * Controls the title and end-card screens. start fades in and, if a MenuManager exists, runs
 * setup: Title opens the menu at once, while EndCard plays the movie first and falls back to
 * opening the menu when no video control is available. update polls the movie state every frame:
 * once it reaches End, Title starts a new game through AAASceneTransitionController and EndCard
 * opens its menu, each at most once per instance. requestMovie is also called by
 * AAASceneTransitionController to play the title movie before a new game. In VR the video control
 * is never fetched, so every movie request returns false and the menus are used directly.
 */
using via;
using via.attribute;
using via.motion;
using via.fsm;
using via.movie;
using app;

namespace app
{
    public class AAAScreenControl : Behavior
    {
        public enum ScreenTypeEnum
        {
            Title,
            EndCard
        }

        public ScreenTypeEnum ScreenType;

        [DynamicBrowsable("動画再生Object", true)]
        public GameObjectRef MovieObject;
        /// <summary>
        /// Stays null in VR or when MovieObject is unset or has no VideoControl; main then never
        /// detects a movie end.
        /// </summary>
        VideoControl Control = null;
        bool IsNewGameRequested = false;
        bool IsEndCardOpened = false;

        public override void awake()
        {
            if (!app.vr.VrManager.IsEnableVRWithInstanceCheck && !MovieObject.IsEmpty && MovieObject.Target != null)
            {
                Control = MovieObject.Target.getComponent<VideoControl>();
            }
        }

        public override void start()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
            }
            // Without a MenuManager, setup is skipped, but update still polls the movie state each
            // frame.
            if (SingletonBehavior<MenuManager>.Instance == null)
            {
                return;
            }

            setup();
        }

        public override void update()
        {
            main();
        }


        /// <summary>
        /// Returns true only when playback was actually requested, so callers can fall back to
        /// opening a menu or starting the game.
        /// </summary>
        public bool requestMovie()
        {
            if (Control != null)
            {
                Control.IsStartPlay = true;
                Control.IsFullControl = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        void setup()
        {
            switch (ScreenType)
            {
                // The Title movie is never started here; only
                // AAASceneTransitionController.requestPreMovieGameStart starts it.
                case ScreenTypeEnum.Title:

                    openMenu();
                    break;
                case ScreenTypeEnum.EndCard:
                    if (!requestMovie())
                    {
                        openMenu();
                    }
                    break;
            }
        }

        void main()
        {
            switch (ScreenType)
            {
                case ScreenTypeEnum.Title:
                    // Stays true every frame after the movie ends, so requestNewGame is called
                    // only once.
                    if(!IsNewGameRequested && Control != null && Control.getMovieState() == Movie.CosmeticState.End)
                    {
                        IsNewGameRequested = true;
                        SingletonBehavior<AAASceneTransitionController>.Instance.requestNewGame();
                    }
                    break;
                case ScreenTypeEnum.EndCard:
                    if (!IsEndCardOpened && (Control != null) && (Control.getMovieState() == Movie.CosmeticState.End))
                    {
                        // The End state persists, so the menu is opened only once after playback.
                        IsEndCardOpened = true;
                        openMenu();
                    }
                    break;
            }
        }

        void openMenu()
        {
            switch (ScreenType)
            {
                case ScreenTypeEnum.Title:
                    // In VR, opening the title skips the title menu and starts a new game straight
                    // away after a VR fade.
                    if (app.vr.VrManager.IsEnableVRWithInstanceCheck)
                    {
                        // The new game starts only when the transition controller exists;
                        // otherwise this branch does nothing.
                        if (SingletonBehavior<AAASceneTransitionController>.Instance != null)
                        {
                            SingletonBehavior<app.vr.VrManager>.Instance.UnMoutedPauseEnable = false;
                            SingletonBehavior<MenuManager>.Instance.dispStartVrFade(true, "AAASceneTransition");
                            SingletonBehavior<AAASceneTransitionController>.Instance.requestNewGame();
                        }
                    }
                    else
                    {
                        SingletonBehavior<MenuManager>.Instance.openAmbassadorTrialInGameTitle(AmbassadorTrialInGameTitle.TypeEnum.MainMenu);
                    }
                    break;
                case ScreenTypeEnum.EndCard:
                    SingletonBehavior<MenuManager>.Instance.openAmbassadorTrialEndCard();
                    break;
            }
        }

    }
}
