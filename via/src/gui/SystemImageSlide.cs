/*
 * At start, finds the GUI component on its GameObject, takes the Texture at path "Image" as
 * TextureElement, then pauses or calls fadeIn(0) depending on StartPause; a missing component or
 * texture ends start early.
 */
using via.attribute;

namespace via.gui
{
    /// <summary>
    /// 右クリックで構築されるシステム
    /// </summary>
    [UpdateOrder(-128)]
    public class SystemImageSlide : ImageSlide
    {
        protected GUIController GUI;
        [Description("ポーズ状態から開始するか")]
        public bool StartPause;
        public override void start()
        {
            GUI = new GUIController(GameObject);
            if(GUI)
            {
                TextureElement = GUI.getObject<Texture>("Image");
                if(TextureElement)
                {
                    if(StartPause)
                    {
                        pause();
                    }
                    else
                    {
                        fadeIn(0);
                    }
                }
            }
        }
    }
}
