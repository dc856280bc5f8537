/*
 * Shows a window that either runs a headset and pad calibration step or simply waits for a button.
 * initialize opens and shows it, resets the counters and puts it in Calibrating. finalize hides
 * it. When is8001_00 is set, update waits for the headset to start, then opens a cut-in popup and
 * asks for 2D. It counts tracking frames, then fades out, asks for 3D, closes the popup, fades
 * back in and closes the window. The window's DISABLE callback hides the object. The panel's
 * FENNEFEN callback moves the state to Finished or back to Calibrating.
 */
using via;
using via.attribute;
using via.gui;
using via.hid;
using Debug = via.debug;

using app;
using app.vr;

namespace AppE3
{
    /// <summary>
    /// Waiting or calibration window; with is8001_00 set, it runs calibration, and otherwise it
    /// closes on any button.
    /// </summary>
    [MenuCategory("E3UI")]
    public class E3UI8001 : Behavior
    {

        /// <summary>
        /// Set means calibration behaviour. Cleared means every is8001_00 branch in update is
        /// skipped and any newly pressed button closes the window.
        /// </summary>
        public bool is8001_00; 

        private GUIController GUI;
        private Window window;
        private Panel c_title;
        private SelectItem button;
        /// <summary>
        /// When is8001_00 is set, update does nothing in Finished, Rating or FennefenLog. Only
        /// RatingStateFinished or initialize moves the state out of those.
        /// </summary>
        private State state;

        

        /// <summary>
        /// Two callbacks are wired here: the window's one hides the object after its close
        /// animation, and the c_title panel's one reacts to the FENNEFEN animation ending.
        /// </summary>
        override public void awake()
        {

            GUI = new GUIController(GameObject);
            window = GUI.getObject<Window>("main");

            Window Window = window;
            Window.StateFinished += StateFinished;

            button = GUI.getObject<SelectItem>("main/c_title/c_btn/btn0");
            c_title = GUI.getObject<Panel>("main/c_title");
            Panel Panel = c_title;
            Panel.StateFinished += RatingStateFinished;

        }

        /// <summary>
        /// Clearing popup and both counters lets a second run wait for the headset again and open a
        /// fresh popup.
        /// </summary>
        public void initialize()
        {
            state = State.Calibrating;
            popupCounter = 0;
            TrackingCounter = 0;
            popup = null;

            // Both animations restart from frame 0, with the window in DEFAULT and the panel in
            // WAIT.
            c_title.PlayState = "WAIT";

            window.Open = true;
            window.PlayState = "DEFAULT";
            window.PlayFrame = 0f;
            window.Play = true;

            c_title.PlayFrame = 0f;
            c_title.Play = true;

            button.Enabled = true;
            button.Selected = true;
            GameObject.UpdateSelf = true;
            GameObject.DrawSelf = true;
        }
        public void finalize()
        {
            // Hides at once, without waiting for the close animation.
            GameObject.UpdateSelf = false;
            GameObject.DrawSelf = false;

            // Clearing FirstPlay makes later runs skip showing the calibration popup and skip
            // waiting for tracking on PS4.
            SingletonBehavior<E3SceneManager>.Instance.FirstPlay = false;
        }

        enum State
        {
            WaitInput,
            FennefenLog,
            Rating,
            Calibrating,
            Finished,
        }

        /// <summary>
        /// popupCounter is post-incremented and compared with &gt;, so the check sees 0 through 6
        /// and the popup opens on the seventh frame with a started headset.
        /// </summary>
        const int popupCounterMax = 5;
        /// <summary>
        /// 120 frames, roughly 2 s; tracking must hold this many frames in total, not
        /// consecutively.
        /// </summary>
        const int TrackingCounterMax = 120; // 概ね2秒
        int popupCounter = 0;
        int TrackingCounter = 0;


        /// <summary>
        /// Stays null until the popup opens; a null popup lets Calibrating finish without closing
        /// anything.
        /// </summary>
        app.cutin.CutinHandleNoInput popup = null;

        public override void update()
        {
            if (is8001_00 && state == State.Finished)
                return;

            if (is8001_00 && (state == State.Rating || state == State.FennefenLog))
                return;

            if (is8001_00 && state == State.Calibrating)
            {
                if (popup == null && VrServiceBase<VrTrackerService>.Instance.HMD.Started)
                {
                    // The popup opens only after more than 5 frames of started headset; it stays
                    // hidden but still opens after the first play.
                    if (popupCounter++ > popupCounterMax)
                    {
                        popup = SingletonBehavior<MenuManager>.Instance.openCutinNoInput(via.gui.MsgID.Kitchen_Flow_08, true, false, app.CutinMenu.Category.Normal, 3);
                        if (!(SingletonBehavior<E3SceneManager>.Instance.FirstPlay))
                        {
                            popup.MenuHandle.getMenu().GameObject.DrawSelf = false;
                        }

                        popup.MenuHandle.getMenu().setSegment(GUISegmentOrder.Title);

                        SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);
                    }
                }
                // On non-PS4 platforms, or after the first play, frames count whether or not
                // anything tracks, so the step always reaches the fade.
                if ((VrServiceBase<VrTrackerService>.Instance.HMD.Tracking && VrServiceBase<VrTrackerService>.Instance.GamePad.Tracking)
                    || (!OptionManager.isPlatformPS4() || !SingletonBehavior<E3SceneManager>.Instance.FirstPlay))
                {
                    // Stops at 121 because of <=, which is exactly what the > 120 check below
                    // needs.
                    if (TrackingCounter <= TrackingCounterMax)
                        TrackingCounter++;
                }
                if(TrackingCounter > TrackingCounterMax)
                {
                    // Fade-out is requested every frame; the 3D switch happens only once the fade
                    // has finished.
                    SingletonBehavior<E3SceneManager>.Instance.requestFadeOut();
                    if (SingletonBehavior<E3SceneManager>.Instance.isFadeIn())
                    {
                        SingletonBehavior<E3SceneManager>.Instance.request3DVr(VrSystemService.Request2DVRTypeEnum.TitleScreen);
                    }

                    // Waits until the scene actually reports Stereo, so the popup is closed only
                    // after the 3D switch.
                    if (SingletonBehavior<E3SceneManager>.Instance.getVrMode() == VrMode.Stereo)
                    {
                        if (popup != null)
                        {
                            popup.MenuHandle.requestClose();
                        }
                        // Finishes only in stereo mode after the popup has closed; until then
                        // requestClose is repeated each frame.
                        if (popup == null || popup.MenuHandle.isClosed())
                        {
                            SingletonBehavior<E3SceneManager>.Instance.requestFadeIn();
                            window.Open = false;
                            state = State.Finished;
                        }
                    }
                }
                return;
            }

            // Reached when is8001_00 is cleared, or when it is set and the state is WaitInput.
            var PadDecice = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1).getDevice();
            if ((PadDecice.ButtonDown & GamePadButton.ANY) != 0)
            {
                // A press in WaitInput starts calibration on both devices and plays FENNEFEN.
                // update then stays idle until RatingStateFinished runs.
                if (is8001_00 && state == State.WaitInput)
                {
                    VrServiceBase<VrTrackerService>.Instance.HMD.doCalibration();
                    VrServiceBase<VrTrackerService>.Instance.GamePad.doCalibration();
                    state = State.FennefenLog;
                    button.Selected = false;
                    button.Enabled = false;
                    c_title.PlayState = "FENNEFEN";
                }
                else
                {
                    // The object stays drawn until StateFinished sees DISABLE.
                    button.Selected = false;
                    window.Open = false;
                }
            }
        }

        private void StateFinished(Control control)
        {
            if (control == window && window.PlayState == "DISABLE")
            {
                // Only DrawSelf is cleared, so update keeps running after the close animation.
                GameObject.DrawSelf = false;
            }
        }

        private void RatingStateFinished(Control control)
        {
            // After the FENNEFEN animation ends, tracking decides between finishing and returning
            // to calibration.
            if (control.PlayState == "FENNEFEN")
            {
                if (VrServiceBase<VrTrackerService>.Instance.HMD.Tracking && VrServiceBase<VrTrackerService>.Instance.GamePad.Tracking)
                {
                    window.Open = false;
                    state = State.Finished;
                }
                else
                {
                    // TrackingCounter is not reset here, so frames already counted still apply on
                    // return to Calibrating.
                    state = State.Calibrating;
                    c_title.PlayState = "WAIT";
                }   
            }
        }
    }
}
