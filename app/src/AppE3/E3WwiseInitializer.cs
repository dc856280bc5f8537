/*
 * Pushes the settings-screen audio values into WwiseManager on start and reconfigures audio output
 * when the headphone connection changes. start applies the four volumes, runs headphoneEvent once
 * with the current connection state and registers it on WwiseDriver.HeadphoneEvent, all before
 * base.start. headphoneEvent sets the dynamic range mode, the WwiseFrontSpeakerAngle
 * stereo-headphone setting and headphone surround from the connection state and the chosen speaker
 * type.
 */
using via;
using via.attribute;
using via.wwise;
using app;

namespace AppE3
{
    public class E3WwiseInitializer : Wwise
    {

        public enum DynamicRangeControl{
            Small,
            Large,
        }

        public enum VirtualSurround{
            NoUse,
            Use,
        }

        public enum Speaker{
            TV,
            Headphone,
            Surround,
        }

        /*設定画面で制御する設定値*/
        //ボリューム設定
        public uint CurrentVolumeDialog = 10;
        public uint CurrentVolumeMusic = 10;
        public uint CurrentVolumeSoundEffect = 10;
        public uint CurrentVolumeSystem = 10;
        //雑音制御
        public DynamicRangeControl CurrentDynamicRangeControl;
        //スピーカー種類設定
        public Speaker CurrentSpeaker;

        /*内部パラメータ*/
        private WwiseFrontSpeakerAngle SpeakerAngle;

        public override void start()
        {
            WwiseManager.VolumeDialog = CurrentVolumeDialog;
            WwiseManager.VolumeMusic = CurrentVolumeMusic;
            WwiseManager.VolumeSE = CurrentVolumeSoundEffect;
            WwiseManager.VolumeSystem = CurrentVolumeSystem;
            headphoneEvent(WwiseDriver.ConnectedHeadphone);
            WwiseDriver.clearHeadphoneEvent();
            WwiseDriver.HeadphoneEvent += headphoneEvent;
            base.start();
        }

        public override void onDestroy()
        {
            base.onDestroy();
        }

        internal void headphoneEvent(bool connected)
        {
            
            // A connected headphone overrides the user's choices: dynamic range mode off,
            // StereoHeadphone false, the same changed argument as the Surround speaker, and
            // headphone surround on.
            if(connected)
            {
                WwiseManager.DynamicRangeMode = false;

                // SpeakerAngle is looked up lazily on the object of the WwiseSavableEventManager
                // singleton and then cached. The lookup repeats on each call until a component is
                // found, and without one the speaker settings are skipped.
                if (!SpeakerAngle)
                {
                    var Common = SingletonBehavior<WwiseSavableEventManager>.Instance;
                    SpeakerAngle = Common.GameObject.getComponent<WwiseFrontSpeakerAngle>();
                }
                if (SpeakerAngle)
                {
                    SpeakerAngle.StereoHeadphone = false;
                    SpeakerAngle.changed(8u);
                }
                WwiseDriver.enableHeadphoneSurround();
            }
            else
            {
                // Small turns dynamic range mode on and Large turns it off. Unless set otherwise,
                // CurrentDynamicRangeControl defaults to Small, the first enum value.
                switch(CurrentDynamicRangeControl){
                    case DynamicRangeControl.Small:
                        WwiseManager.DynamicRangeMode = true;
                        break;
                    case DynamicRangeControl.Large:
                        WwiseManager.DynamicRangeMode = false;
                        break;
                }

                if (!SpeakerAngle)
                {
                    var Common = SingletonBehavior<WwiseSavableEventManager>.Instance;
                    SpeakerAngle = Common.GameObject.getComponent<WwiseFrontSpeakerAngle>();
                }
                if (SpeakerAngle)
                {
                    // TV and Headphone both pass 2u and differ only in StereoHeadphone, while
                    // Surround passes 8u with StereoHeadphone false. Unless set otherwise,
                    // CurrentSpeaker defaults to TV.
                    switch (CurrentSpeaker){
                        case Speaker.TV:
                            SpeakerAngle.StereoHeadphone = false;
                            SpeakerAngle.changed(2u);
                            break;
                        case Speaker.Headphone:
                            SpeakerAngle.StereoHeadphone = true;
                            SpeakerAngle.changed(2u);
                            break;
                        case Speaker.Surround:
                            SpeakerAngle.StereoHeadphone = false;
                            SpeakerAngle.changed(8u);
                            break;
                    }
                }

                WwiseDriver.disableHeadphoneSurround();
            }
        }

    }
}
