/*
 * Shows a message panel while an automatic interaction keeps being reported, and fades it out once
 * the reports stop. Each frame a caller invokes setAutoInteract. The first call of a run stores
 * the user and runs successInteract, later calls only set _IsDisp again, and lateUpdate turns that
 * flag into a fade-in or fade-out. doStart must run first, since it finds the "main" panel and
 * sets the subtitle's message; without a panel the fades do nothing.
 */
using System;
using via;
using via.attribute;
using via.gui;
using via.render;

namespace app
{
    public class InteractAutoGUI : InteractObjectBase
    {
        [MessageId]
        [DataMember]
        [DescriptionAttribute("表示するメッセージID")]
        private Guid _MessageID = Guid.Empty;

        private via.gui.Panel _GuiPanel;

        private bool _IsDisp;

        private GUIController _GUIControl;

        /// <summary>
        /// IsDetailSearch separates the first call of a run from repeats, so success flags and
        /// counters fire once per run rather than every frame.
        /// </summary>
        public override void setAutoInteract(GameObject userObject)
        {
            if (!IsDetailSearch)
            {
                IsDetailSearch = true;
                _UserObject = userObject;
                _IsDisp = true;
                successInteract();
            }
            else
            {
                _IsDisp = true;
            }
        }

        /// <summary>
        /// _IsDisp is cleared after use and IsDetailSearch only on a frame without setAutoInteract,
        /// so that frame fades the panel out and the next call counts as a fresh entry.
        /// </summary>
        public override void lateUpdate()
        {
            bool isDisp = _IsDisp;
            updateFadeInOut(isDisp);
            _IsDisp = false;
            if (!isDisp)
            {
                IsDetailSearch = false;
            }
            base.lateUpdate();
        }

        /// <summary>
        /// Returns true, where the base class returns false.
        /// </summary>
        public override bool isMoveInteractPause()
        {
            return true;
        }

        /// <summary>
        /// Category and type are set before base.doAwake because it reads the category to decide
        /// IsNoManage, and base.doStart later reads it again for the far icon.
        /// </summary>
        protected override void doAwake()
        {
            _InteractCategory = Category.AutoInteract;
            _InteractType = Type.AutoGUI;
            base.doAwake();
        }

        protected override void doStart()
        {
            // Base start runs first, so the camera, far icon settings and manager registration are
            // in place before the GUI is built.
            base.doStart();
            _GUIControl = createGUIController();
            initGUI(_GUIControl);
        }

        private GUIController createGUIController()
        {
            // The GUI is looked up on the parent object when there is one, otherwise on this
            // object.
            Transform parent = base.GameObject.Transform.Parent;
            GameObject gameObject = ((parent != null) ? parent.GameObject : base.GameObject);
            return new GUIController(gameObject);
        }

        private void initGUI(GUIController GUICtrl)
        {
            if (GUICtrl == null)
            {
                return;
            }
            _GuiPanel = GUICtrl.getObject<via.gui.Panel>("main");
            if (_GuiPanel != null)
            {
                // The panel starts hidden; the first lateUpdate moves it into a fade state.
                _GuiPanel.PlayState = "DISABLE";
            }
            via.gui.Text subtitle = GUICtrl.getObject<via.gui.Text>("main/m_subtitle");
            if (subtitle != null)
            {
                subtitle.MessageId = _MessageID;
            }
        }

        private void updateFadeInOut(bool isFadeIn)
        {
            if (_GuiPanel == null)
            {
                return;
            }
            string nextState = "";
            if (isFadeIn)
            {
                if (_GuiPanel.PlayState != "FADE_IN")
                {
                    nextState = "FADE_IN";
                }
            }
            else if (_GuiPanel.PlayState != "FADE_OUT")
            {
                nextState = "FADE_OUT";
            }
            if (nextState != "")
            {
                // The new state starts at the mirrored frame, so an interrupted fade turns around
                // from where it stopped: with a finish frame of 20 and frame 5 reached, the new
                // state starts at frame 15.
                float playFrame = _GuiPanel.PlayFrame;
                float stateFinishFrame = _GuiPanel.StateFinishFrame;
                _GuiPanel.PlayState = nextState;
                _GuiPanel.PlayFrame = stateFinishFrame - playFrame;
            }
        }
    }
}
