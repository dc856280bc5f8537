/*
 * Controls one GUI icon. It finds a Text and a Panel by path through a GUIController, shows or
 * hides the owning GameObject, and switches the view's play state for fades. It can also end its
 * display after a countdown. start creates the controller and calls initData, and the other
 * methods rely on both.
 */
using via;
using via.gui;
using via.attribute;

namespace app {
    [MenuCategoryAttribute("Behavior/UI/")]
    public class IconGUI : via.Behavior {
        [HideAttribute] public Text TextElement;
        [HideAttribute] public Panel PanelElement;
        [HideAttribute] public Color OriginalColor;
        [HideAttribute] public string DispEndPlayState;
        public string TextElementPath = "";
        public string PanelElementPath = "";
        public float DispTimer = 1.0f;
        public bool IsUseDispTimer = false;
        GUIController GUIControl;

        /// <summary>
        /// On later calls the Text is already found, so its colour is restored to the value saved
        /// at the first lookup.
        /// </summary>
        public void initData() {
            if (GUIControl == null) {
                GUIControl = new GUIController(GameObject);
            }
            if (GUIControl != null) {
                if (TextElement == null) {
                    TextElement = GUIControl.getObject<Text>(TextElementPath);
                    if( TextElement != null) {
                        OriginalColor = TextElement.Color;
                    }
                }else{
                    TextElement.Color = OriginalColor;
                }
                if (PanelElement == null) {
                    PanelElement = GUIControl.getObject<Panel>(PanelElementPath);
                }
            }
        }
        public void setDraw(bool isDraw) {
            GameObject.DrawSelf = isDraw;
        }
        /// <summary>
        /// Plays DispEndPlayState on the view when one is set; otherwise the icon is hidden.
        /// </summary>
        public void setDispEnd(){
            if(!string.IsNullOrEmpty(DispEndPlayState)){
                GUIControl.Component.View.PlayState = DispEndPlayState;
            }else{
                setDraw(false);
            }
        }
        public void setPlayStatePanel(string playstate) {
            if(PanelElement != null){
                PanelElement.PlayState = playstate;
            }
        }
        /// <summary>
        /// Fade-in turns drawing on first. Fade-out only changes the play state and leaves drawing
        /// on.
        /// </summary>
        public void setFadeInOut( bool isFadeIn) {
            if( isFadeIn) {
                setDraw(true);
                GUIControl.Component.View.PlayState = "FADE_IN";

            }else{
                GUIControl.Component.View.PlayState = "FADE_OUT";
            }
        }
        public override void start() {
            base.start();
            GUIControl = new GUIController(GameObject);
            initData();
        }

        public override void update() {
            base.update();
            // DispTimer counts down by frame time and is never refilled here. Re-enabling
            // IsUseDispTimer after it expires ends the display on the next update unless DispTimer
            // is set again.
            if( IsUseDispTimer) {
                DispTimer = DispTimer - Application.ElapsedSecond;
                if(DispTimer <= 0.0f) {
                    IsUseDispTimer = false;
                    setDispEnd();
                }
            }
        }
    }
}
