/*
 * Shows a cut-in panel with a message and a button label. It calls request2DVr on the
 * E3SceneManager singleton when opened and request3DVr with the same Movie type when closed.
 * onStart caches the panel that onOpen plays from frame 0, and a START press seen in update sets
 * RequestClose.
 */
using app.vr;
using via.hid;
using AppE3;

namespace app {
    public class E3HMDUserChange : MenuBase {
        protected override void onStart() {
            via.gui.Text text;
            text                = initTextElement("c_cutin/cutin1/m_text");
            text.MessageId      = via.gui.MsgID.Kitchen_Error_05;
            text                = initTextElement("c_cutin/cutin1/btn0/m_name");
            text.MessageId      = via.gui.MsgID.Kitchen_Button_04;
            PanelElement        = getGUIElement<via.gui.Panel>("c_cutin");
        }

        protected override void onOpen()
        {
            SingletonBehavior<E3SceneManager>.Instance.request2DVr(VrSystemService.Request2DVRTypeEnum.Movie);
            setSegment(GUISegmentOrder.LoadingIcon);
            PanelElement.PlayState = "cutin1";
            PanelElement.PlayFrame = 0;
            PanelElement.Play = true;
        }
        public void startClose() {
            RequestClose = true;
        }
        /// <summary>
        /// Identical to startClose; both only set RequestClose.
        /// </summary>
        public void forceStartClose() {
            RequestClose = true;
        }

        protected override void onClose()
        {
            MenuSound.triggerSystem(MenuSound.MenuSoundTrigger.Exit);
            // Mirrors the request2DVr call in onOpen, passing the same Movie type.
            SingletonBehavior<E3SceneManager>.Instance.request3DVr(VrSystemService.Request2DVRTypeEnum.Movie);
        }

        protected override void onClosed() {
            base.onClosed();
        }

        public override void update() {
            base.update();

            // Nonzero only when the START bit is set in the merged device's ButtonDown flags.
            if((GamePad.MergedDevice.ButtonDown & GamePadButton.START) > 0) {
                startClose();
            }
        }
    }
}
