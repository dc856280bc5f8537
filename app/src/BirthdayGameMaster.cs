/*
 * Acts as the single hub of the birthday mode. On awake it looks up the game data, timer, satiety,
 * transition, BGM and reference components on its own GameObject, and static accessors hand them
 * out, returning null when no instance exists. The notify methods drive a round in order:
 * notifySetupStage prepares the data and timer, notifyGameStart starts the timer, music, start
 * menu and telemetry, and the round ends with either notifyTimeUpGame or notifyGameClear.
 * resetServiceData resets the timer and satiety for the next round, and the static PlayBirthday
 * flag tracks whether the mode is running.
 */
using System;

using via;
using via.attribute;

namespace app
{
    public class BirthdayGameMaster : SingletonBehavior<BirthdayGameMaster>
    {
        /// <summary>
        /// This is static so it can be read without an instance; notifyModeStart sets it, and
        /// notifyModeEnd or destroying the master clears it.
        /// </summary>
        public static bool PlayBirthday { get; private set; } = false;

        /// <summary>
        /// Invoked by notifyGameStart after the timer and music have been started and before the
        /// start menu opens.
        /// </summary>
        [HideAttribute]
        [IgnoreDataMemberAttribute]
        public Action GameStartEvent;

        private BirthdayGameData GameData;
        private BirthdayTimer Timer;
        private SatietyLevelControl SatietyLevel;
        private BirthdayTransitionController Transition;
        private BirthdayBGMStateController BGM;
        private BirthdayReference Reference;

        /// <summary>
        /// Each service accessor guards against a missing singleton, so callers must still check
        /// for null before use.
        /// </summary>
        public static BirthdayGameData DataService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.GameData;
            }
        }

        public static BirthdayTimer TimerService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.Timer;
            }
        }

        public static SatietyLevelControl SatietyLevelService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.SatietyLevel;
            }
        }

        public static BirthdayTransitionController TransitionService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.Transition;
            }
        }

        public static BirthdayBGMStateController BGMService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.BGM;
            }
        }

        public static BirthdayReference ReferenceService
        {
            get
            {
                if (Instance == null) return null;

                return Instance.Reference;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Services are looked up only here, so they are available only after awake has run.
            this.setupService();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            PlayBirthday = false;
        }

        public void notifyModeStart()
        {
            PlayBirthday = true;
        }

        public void notifyModeEnd()
        {
            PlayBirthday = false;
        }

        public void notifySetupStage()
        {
            // Unfreezes menu opening for the scene-transition case before the stage data and timer
            // are prepared.
            if (SingletonBehavior<MenuManager>.Instance != null) SingletonBehavior<MenuManager>.Instance.requestUnfreezeMenuOpen_FromSceneTransition();

            GameData.setupData();
            Timer.setupTimer();
        }

        public void notifyGameStart()
        {
            Timer.requestTimerStart();
            BGM.requestSetState("StartGame");

            if (GameStartEvent != null) GameStartEvent();

            if (SingletonBehavior<MenuManager>.Instance != null) SingletonBehavior<MenuManager>.Instance.openBirthdayGameStartMenu();

            if (SingletonBehavior<Telemetry>.Instance != null) SingletonBehavior<Telemetry>.Instance.startExtraPlay();
        }

        /// <summary>
        /// On time-up the timer stops, the music switches state, the time-up menu opens and
        /// telemetry ends, but no clear time is recorded and nothing is unlocked.
        /// </summary>
        public void notifyTimeUpGame()
        {
            Timer.requestTimerStop();
            BGM.requestSetState("GameEnd");

            if (SingletonBehavior<MenuManager>.Instance != null) SingletonBehavior<MenuManager>.Instance.openBirthdayTimeupMenu();

            if (SingletonBehavior<Telemetry>.Instance != null) SingletonBehavior<Telemetry>.Instance.endExtraPlay();
        }

        public void notifyGameClear()
        {
            Timer.requestTimerStop();
            BGM.requestSetState("GameEnd");
            // Called after the timer is stopped, so the timer no longer advances while the clear
            // time is recorded.
            GameData.requestUpdateClearTime();

            if (SingletonBehavior<MenuManager>.Instance != null) SingletonBehavior<MenuManager>.Instance.openBirthdayGameEndMenu();

            if (SingletonBehavior<Telemetry>.Instance != null) SingletonBehavior<Telemetry>.Instance.endExtraPlay();

            // The achievement is tried only on a clear, never on time-up.
            if (SingletonBehavior<Achievement>.Instance != null) SingletonBehavior<Achievement>.Instance.tryUnlock(Achievement.ID.SILVER_010);
        }

        /// <summary>
        /// Called when the result menu closes, before either a restart or a return to selection.
        /// </summary>
        public void resetServiceData()
        {
            Timer.requestTimerReset();
            SatietyLevel.resetSatietyLevel();
        }

        private void setupService()
        {
            this.GameData = GameObject.getComponent<BirthdayGameData>();
            this.Timer = GameObject.getComponent<BirthdayTimer>();
            this.SatietyLevel = GameObject.getComponent<SatietyLevelControl>();
            this.Transition = GameObject.getComponent<BirthdayTransitionController>();
            this.BGM = GameObject.getComponent<BirthdayBGMStateController>();
            this.Reference = GameObject.getComponent<BirthdayReference>();
        }

        private void releaseService()
        {
            this.GameData = null;
            this.Timer = null;
            this.SatietyLevel = null;
            this.Transition = null;
            this.BGM = null;
            this.Reference = null;
        }
    }
}
