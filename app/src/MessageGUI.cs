/*
 * Drives one GUI message: resolves text and panel elements from configured paths, shows or hides
 * the GUI component, and plays fade or end states on its view. start sets the GUI segment, creates
 * the GUIController and calls initData, which leaves the component disabled until setDraw or
 * setFadeInOut(true) enables it. A view callback disables the component once a FADE_OUT or DISABLE
 * state finishes. With IsUseDispTimer set, update counts DispTimer down and calls setDispEnd at
 * zero.
 */
using via;
using via.render;
using via.attribute;
using via.gui;

namespace app
{
    //メッセージGUIコンポーネント
    [MenuCategory("Behavior/UI/")]
    public class MessageGUI : Behavior
    {
        [HideAttribute]public Text TextElement; //このインスタンスの表示要素
        [HideAttribute]public Panel PanelElement;//このインスタンスの表示要素
        /// <summary>
        /// Captured when the text element is first resolved and written back on later initData
        /// calls, undoing any color change made while shown.
        /// </summary>
        [HideAttribute]public Color OriginalColor; //オリジナルの色
        /// <summary>
        /// When set, setDispEnd plays this view state instead of hiding the object directly.
        /// </summary>
        [HideAttribute]public string DispEndPlayState;

        public bool IsUseDispTimer;
        /// <summary>
        /// Never reset by update, so re-enabling IsUseDispTimer without assigning a new value ends
        /// the display on the next update.
        /// </summary>
        public float DispTimer = 1.0f ;
        public string TextElementPath = "";  //文字へのパス（なければテキストメッセージにしない）
        public string PanelElementPath = ""; //パネルへのパス（なければパネルはなし）

        private GUIController GUIControl = null;
        [HideAttribute]public object DispParm;

        //================================================================
        public void initData()
        {
            // A controller already created by start is reused; one is only built here when
            // initData runs first.
            if (GUIControl == null) GUIControl = new GUIController(GameObject);

            if (GUIControl != null)
            {
                if (GUIControl.Component.View)
                {
                    GUIControl.Component.Enabled = false; //一括でステートを制御
                    
                    // ステート変更終了通知(ステートの実行が終わったとき(FADE_OUT or DISABLE)にこれが動く)
                    GUIControl.Component.View.StateFinished = (control) =>
                    {
                        // ステート変更終了通知(完了だとDISABLE)
                        if (control.PlayState == ("FADE_OUT") || control.PlayState == ("DISABLE"))
                        {
                            // Only the end states FADE_OUT and DISABLE turn the component off;
                            // finishing FADE_IN or another state leaves it as is.
                            GUIControl.Component.Enabled = false; //一括でステートを制御
                        }
                    };

                }

                // An element assigned earlier is kept and not searched again; an empty path leaves
                // it null.
                if (TextElement == null)
                {
                    if (TextElementPath != "")
                    {
                        TextElement = initTextElement( TextElementPath );
                        if (TextElement != null)
                        {
                            OriginalColor = TextElement.Color;
                        }
                    }
                }
                else
                {
                    TextElement.Color = OriginalColor;
                }

                //パネル指定
                if (PanelElement == null)
                {
                    if (PanelElementPath != "")
                    {
                        PanelElement = initPanelElement(PanelElementPath);
                    }
                }
            }
        }
        //================================================================
        //パネルオブジェクトの取得
        public Panel initPanelElement(string panelPath)
        {
            Panel screen;
            screen = GUIControl.getObject<global::via.gui.Panel>(panelPath);
            return screen;
        }

        //================================================================
        //テキストオブジェクトの取得
        public Text initTextElement(string textPath)
        {
            Text screen;
            screen = GUIControl.getObject<global::via.gui.Text>(textPath);
            return screen;
        }
        //================================================================
        //GUIコントローラ・オブジェクトの
        public GUIController getGUIController()
        {
             return GUIControl;
        }
        //================================================================
        public void setDraw(bool isDraw)
        {
            // Object drawing and the GUI component are switched together so they stay in step.
            GameObject.DrawSelf = isDraw;
            switchEnableGUIBehavior(GUIControl, isDraw);
        }

        public void setDispEnd()
        {
            if (!string.IsNullOrEmpty(DispEndPlayState))
            {
                if (GUIControl.Component.View != null)
                {
                    // If this state is FADE_OUT or DISABLE, the view callback disables the
                    // component when it finishes.
                    GUIControl.Component.View.PlayState = (DispEndPlayState);
                }
            }
            else
            {
                setDraw(false);
            }
        }
        public void setFadeInOut(bool isFadeIn)
        {
            if (isFadeIn)
            {
                setDraw(true);

                if (GUIControl.Component.View != null)
                {
                    GUIControl.Component.View.PlayState = ("FADE_IN");
                }
            }
            else
            {
                if (GUIControl.Component.View != null)
                {
                    // Fading out does not call setDraw; DrawSelf stays true and the component
                    // stays enabled until FADE_OUT finishes and the callback turns it off.
                    GUIControl.Component.View.PlayState = ("FADE_OUT");
                }
            }
        }

        //================================================================
        // start()
        public override void start()
        {
            base.start();

            // guiのセグメントを設定
            GUI gui = GameObject.getComponent<GUI>();
            if (gui)
            {
                gui.Segment = 46u;
            }

            GUIControl = new GUIController(GameObject);

            initData();
        }
        //================================================================
        // update()
        public override void update()
        {
            base.update();

            //タイマー構文
            if (IsUseDispTimer == true)
            {
                DispTimer -= Application.ElapsedSecond;
                // For example, with DispTimer at 1.0 and frames of about 0.016 seconds, the end
                // fires on roughly the 63rd update; clearing IsUseDispTimer makes it fire only
                // once.
                if (DispTimer <= 0.0f)
                {
                    IsUseDispTimer = false;
                    setDispEnd();
                }
            }
        }
        //****************************************************************
        private void switchEnableGUIBehavior( GUIController guiCtrl, bool isEnable )
        {
            if( guiCtrl == null)
            {
                return;
            }

            guiCtrl.Component.Enabled = isEnable;
        }

        //****************************************************************
    }//class
}
