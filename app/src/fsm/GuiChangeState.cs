/*
 * FSM action that sets the play state, frame and play flag of one GUI panel, found by path under
 * the given GameObject, then ends itself within the same start call.
 */
using System;
using via;
using via.attribute;
using via.fsm;

namespace app.fsm
{
    /// <summary>
    /// GUIのステート変更
    /// </summary>
    public class GuiChangeState : via.fsm.Action
    {
        [DataMember]
        private GameObjectRef GuiGameObject;

        [Description("対象のパス")]
        public string TargetPath = "/";

        [Description("遷移先State)")]
        public string ToState = "DEFAULT";

        [Description("再生")]
        public bool PlayFlag;

        [Description("遷移先Frame")]
        public int PlayFrame;

        public override void start(ActionArg arg)
        {
            via.gui.GUIController controller = new via.gui.GUIController(GuiGameObject.Target);
            // tryGetObject gives null when nothing matches TargetPath, and in that case no panel
            // is changed.
            via.gui.Panel panel = controller.tryGetObject<via.gui.Panel>(TargetPath);
            if (panel != null)
            {
                panel.PlayState = ToState;
                panel.PlayFrame = PlayFrame;
                panel.Play = PlayFlag;
            }
            // Reached whether or not the panel was found, so the action ends after one start call.
            arg.notifyActionEnd();
        }
    }
}
