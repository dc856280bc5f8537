/*
 * Holds three Wwise containers and posts fixed event IDs to them for breathing, title music, fades
 * and the initial volume mix. At awake, the breath container is taken from this object, and the
 * system and title containers are found by searching the scene for objects with set names. Each
 * trigger method posts its event only if its container was found, and a missing container is
 * reported once with an error log during lookup.
 */
using app;
using via;

namespace AppE3
{
	public class E3SoundManager : SingletonBehavior<E3SoundManager>
	{
		/// <summary>
		/// The IDs are fixed event names. Breathing start and stop go to the breath container, the
		/// title music goes to the title container, and the fade and volume events go to the system
		/// container.
		/// </summary>
		private static class E3TriggerIDs
		{
			// 呼吸音
			public static readonly string BreathStart = "SND_DF_EVENT_E3_EM9300_V_BREATH_IDLE";
            public static readonly string BreathStop = "SND_DF_STOP_EVENT_E3_EM9300_V_BREATH_IDLE";
			public static readonly string TitleBgm = "SND_DF_BGM_E3_TITLE";
			public static readonly string FadeIn = "SND_AUTO_SYS_E3_FADE_IN";
			public static readonly string FadeOut = "SND_AUTO_SYS_E3_FADE_OUT_0MSEC";
			public static readonly string InitVolume = "SND_AUTO_SYS_E3_MIX_AMB_SILENT_NORMAL";
		}
		
		private WwiseContainerApp _WwiseContainer_Breath = null;
		private WwiseContainerApp _WwiseContainer_System = null;
		private WwiseContainerApp _WwiseContainer_Title = null;

		protected override void doAwake()
		{
			// Lookups run only once here, so containers added to the scene later are never picked
			// up.
			findBreathContainer();
			findSystemContainer();
			findTitleContainer();
		}

		public void triggerBreathStart()
		{
			// Skips silently if the breath container was not found at awake.
			if ( _WwiseContainer_Breath )
			{
				_WwiseContainer_Breath.trigger( E3TriggerIDs.BreathStart );
			}
		}

		public void triggerBreathStop()
		{
			if ( _WwiseContainer_Breath )
			{
				_WwiseContainer_Breath.trigger( E3TriggerIDs.BreathStop );
			}
		}

		public void triggerTitleBgm()
		{
			if ( _WwiseContainer_Title )
			{
				_WwiseContainer_Title.trigger( E3TriggerIDs.TitleBgm );
			}
		}

		public void triggerFadeIn()
		{
			if ( _WwiseContainer_System )
			{
				_WwiseContainer_System.trigger( E3TriggerIDs.FadeIn );
			}
		}

		public void triggerFadeOut()
		{
			if ( _WwiseContainer_System )
			{
				_WwiseContainer_System.trigger( E3TriggerIDs.FadeOut );
			}
		}

		public void triggerInitVolume()
		{
			if ( _WwiseContainer_System )
			{
				_WwiseContainer_System.trigger( E3TriggerIDs.InitVolume );
			}
		}

        private void findBreathContainer()
		{
            // The breath container must sit on the same GameObject as this manager.
            _WwiseContainer_Breath = GameObject.getComponent<WwiseContainerApp>();

			if( _WwiseContainer_Breath == null )
			{
				debug.errorLine("E3SoundManager: _WwiseContainer_Breath is null");
			}
		}

        private void findSystemContainer()
        {
            var containers = via.SceneManager.CurrentScene.findComponents<WwiseContainerApp>();

            // The first container whose GameObject is named "snd_container_E3_system" wins, and
            // the method returns at once.
            foreach (var c in containers)
            {
                if (c.GameObject.Name == "snd_container_E3_system")
                {
                    _WwiseContainer_System = c.GameObject.getComponent<WwiseContainerApp>();
                    return;
                }
            }

			// Reached only when no object matched, so the field is still null and the error is
			// logged.
			if( _WwiseContainer_System == null )
			{
				debug.errorLine("E3SoundManager: _WwiseContainer_System is null");
			}
        }

		// kitchenに存在しないためタイトルに持ってくる
        private void findTitleContainer()
        {
            var containers = via.SceneManager.CurrentScene.findComponents<WwiseContainerApp>();

            foreach (var c in containers)
            {
                // The title music is posted through the kitchen environment container, found by
                // that exact object name.
                if (c.GameObject.Name == "snd_container_env_e3_kitchen")
                {
                    _WwiseContainer_Title = c.GameObject.getComponent<WwiseContainerApp>();
                    return;
                }
            }

			if( _WwiseContainer_Title == null )
			{
				debug.errorLine("E3SoundeManager: _WwiseContainer_Title is null");
			}
        }
    }
}
