/*
 * Plays menu sound effects by sending trigger IDs to a sound container. The static triggerSystem
 * overloads forward to the MenuManager instance's MenuSound. The enum overload maps each
 * MenuSoundTrigger to a fixed uint ID and passes it to the uint overload. The instance trigger
 * methods do nothing until setup has stored a container, and string names are hashed to the uint
 * form before they reach the container.
 */
using System;
using via;

namespace app
{
	public class MenuSound
	{
        public enum MenuSoundTrigger
        {
            Enter,
            Exit,
            Cursol,
            ChangeValue,
            Decision,
            Back,
            NotSelect,
            MapFileMenuOpen,
            MapFileMenuClose,
            MapFileMenuChange,
            FileNextPage,
        }
        /// <summary>
        /// Null until setup is called, and both trigger overloads return without sound while it is
        /// null. Calling setup again replaces the container, and passing null turns sound off
        /// again.
        /// </summary>
        private WwiseContainerApp _SoundContainer = null;
        //-------------------------------------------
        //Static効果音を再生するためにシステムが利用するメソッド
        public static void triggerSystem(String triggerIdName)
        {
            // Every static trigger goes through the MenuManager instance; if that manager has no
            // container, the sound is dropped.
            SingletonBehavior<MenuManager>.Instance.Sound.trigger(triggerIdName);
        }
        public static void triggerSystem(uint triggerId)
        {
            SingletonBehavior<MenuManager>.Instance.Sound.trigger(triggerId);
        }
        /// <summary>
        /// Maps each enum value to a fixed ID. A value outside the listed cases, such as an integer
        /// cast to the enum, hits default and returns with no sound.
        /// </summary>
        public static void triggerSystem(MenuSoundTrigger trigger)
        {
            // 0 is never sent, because every case assigns an ID and default returns before the
            // call.
            uint triggerId = 0;
            // This is always true, so the second ID in each pair below is never chosen.
            Boolean AutioDisplayStart = true;
            switch (trigger)
            {
                case MenuSoundTrigger.Enter:
                    triggerId = 3756277091u;
                    break;
                case MenuSoundTrigger.Exit:
                    triggerId = 3056480197u;
                    break;
                case MenuSoundTrigger.Cursol:
                    triggerId = (AutioDisplayStart ? 1994581060u : 4070576157u);
                    break;
                case MenuSoundTrigger.ChangeValue:
                    triggerId = (AutioDisplayStart ? 3459724479u : 2219099867u);
                    break;
                case MenuSoundTrigger.Decision:
                    triggerId = (AutioDisplayStart ? 1845038041u : 3009371344u);
                    break;
                case MenuSoundTrigger.Back:
                    triggerId = (AutioDisplayStart ? 3559124256u : 1512274235u);
                    break;
                case MenuSoundTrigger.NotSelect:
                    triggerId = (AutioDisplayStart ? 2411340434u : 517975941u);
                    break;
                case MenuSoundTrigger.MapFileMenuOpen:
                    triggerId = 1670668512u;
                    break;
                case MenuSoundTrigger.MapFileMenuClose:
                    triggerId = 2484067133u;
                    break;
                case MenuSoundTrigger.MapFileMenuChange:
                    triggerId = 969924665u;
                    break;
                case MenuSoundTrigger.FileNextPage:
                    // Without a suffix this literal is still typed uint, since it is larger than
                    // int.MaxValue and fits in uint.
                    triggerId = 3156415195;
                    break;
                default:
                    return;
            }
            triggerSystem(triggerId);
        }
        //-------------------------------------------

        public void setup(WwiseContainerApp soundContainer)
        {
            _SoundContainer = soundContainer;
        }

        public void trigger(String triggerIdName)
        {
            // A null, empty or whitespace-only name plays nothing, as does a missing container.
            if ((_SoundContainer == null) || String.IsNullOrEmpty(triggerIdName) || String.IsNullOrWhiteSpace(triggerIdName))
                return;
            // The name is hashed and sent to the uint overload, so a name and its hash play the
            // same sound.
            trigger(str.makeHash(triggerIdName));
        }
        public void trigger(uint triggerId)
        {
            if (_SoundContainer == null)
                return;

            _SoundContainer.trigger(triggerId);
        }
	}
}
