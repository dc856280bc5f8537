/*
 * Shows an end-card window whose countdown is kept in frames. initialize opens and shows it, and
 * update counts down and closes it on any newly pressed button or when the timer drops below zero.
 * The window callback restarts the countdown after the open animation and hides the object after
 * the close animation.
 */
using via;
using via.attribute;
using via.gui;
using via.hid;
using Debug = via.debug;


using app;

namespace AppE3
{
    /// <summary>
    /// End-card window that closes on any button or after WaitSecond seconds.
    /// </summary>
    [MenuCategory("E3UI")]
    public class E3UI8004 : Behavior
    {
        GUIController GUI;
        Window window;
        public float WaitSecond = 5.0f;
        /// <summary>
        /// Computed once in awake, so a WaitSecond change takes effect only when awake runs again.
        /// </summary>
        float waitTime;
        float timer;

        public void initialize()
        {
            //GUI初期化
            timer = waitTime;

            // The timer set above is replaced by a fresh one once the open animation reaches
            // DEFAULT.
            window.Open = true;
            GameObject.UpdateSelf = true;
            GameObject.DrawSelf = true;
        }

        public void finalize()
        {
            // Hides at once, skipping the close animation.
            GameObject.UpdateSelf = false;
            GameObject.DrawSelf = false;
        }

        override public void awake()
        {
            // Seconds to frames, for example 5 s at 60 fps gives 180+120 = 300.
            waitTime = WaitSecond * Application.BaseFps;

            GUI = new GUIController(GameObject);

            window = GUI.getObject<Window>("main");

            Window win = window;
            win.StateFinished += StateFinished;
        }

        public override void update()
        {
            timer -= Application.DeltaTime;
            var PadDecice = SingletonBehavior<PadManager>.Instance.getPad(PadManager.PadNo.Pad1).getDevice();
            // The test is strictly below zero, so a timer at exactly 0 lasts one more frame. After
            // closing, Open is set to false again each frame, since update keeps running.
            if ((PadDecice.ButtonDown & GamePadButton.All) != 0 || timer < 0)
            {
                window.Open = false;
            }
        }

        private void StateFinished(Control control)
        {
            // The countdown restarts after the open animation, as in E3UI8000.
            if (control == window && window.PlayState == "DEFAULT")
            {
                timer = waitTime;
            }
            if (control == window && window.PlayState == "DISABLE")
            {
                // UpdateSelf stays on; only finalize or initialize changes it.
                GameObject.DrawSelf = false;
            }
        }
    }
}
