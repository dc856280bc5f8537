/*
 * Shows a title window that closes on any pad 1 button or after a timeout. The object then stops
 * drawing once the close animation reaches DISABLE, and the title flow watches for that.
 * initialize resets the timer and reopens the window; finalize stops updating and drawing.
 */
using via;
using via.attribute;
using via.gui;
using via.hid;

using app;

using Debug = via.debug;


namespace AppE3
{
    [MenuCategory("E3UI")]
    public class E3UI8000 : Behavior
    {
        GUIController GUI;
        Window window;

        public float WaitSecond = 3.0f;
        float waitTime;
        float timer;

        public void initialize()
        {
            //タイトルでの初期化処理
            timer = waitTime;
            window.Open = true;
            GameObject.UpdateSelf = true;
            GameObject.DrawSelf = true;
        }
        public void finalize()
        {
            GameObject.UpdateSelf = false;
            GameObject.DrawSelf = false;
        }

        override public void awake()
        {
            // The timer counts down by Application.DeltaTime, so the window closes once the summed
            // DeltaTime passes WaitSecond times BaseFps.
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
            // The timer keeps falling after it passes zero, so Open is set false again every later
            // frame.
            if ((PadDecice.ButtonDown & GamePadButton.All) != 0 || timer < 0)
            {
                window.Open = false;
            }
        }

        private void StateFinished(Control control)
        {
            // The countdown restarts when the window settles back in DEFAULT.
            if (control == window && window.PlayState == "DEFAULT")
            {
                timer = waitTime;
            }
            if (control == window && window.PlayState == "DISABLE")
            {
                // Only drawing stops here; E3TitleFlow reads DrawSelf to leave its Title state.
                GameObject.DrawSelf = false;
            }
        }
    }
}
