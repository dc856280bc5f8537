/*
 * Draws one line of debug text at a position given as fractions of the main view, with the font
 * size a fraction of the view height. DispTextPosition turns 1920x1080 reference pixels into those
 * fractions and calls DispText. DispText computes pixel coordinates, optionally centers the text
 * and keeps it on screen, then draws it. DispText writes FontSize, and sometimes StrColor, back
 * into the Param it is given.
 */
using via.attribute;
using via;
using System;

namespace app
{
    public class TinyTextDisp
    {
        public class Param
        {
            public bool IsCentering = false;
            public bool IsVertical = false;
            public bool IsAutoFitOff = false;
            [SliderAttribute(0.0,1.0)] public float Left = 0.0f;
            [SliderAttribute(0.0,1.0)] public float Top = 0.0f;
            public string Text= "";
            [SliderAttribute(0.0,1.0)] public float FontScale = 0.1f;
            [HideAttribute] public float FontSize = 20.0f;
            public Color StrColor = Color.Green;
        }
        public static void DispTextPosition(Param param, vec2 pos, int fontsize)
        {
            param.Left = pos.x / 1920.0f;
            param.Top = pos.y / 1080.0f;
            // The scale is divided by 1920, but DispText multiplies it by the view height:
            // fontsize 40 on a 1080-high view draws at 22.5.
            param.FontScale = fontsize / 1920.0f;
            DispText( param );
        }

        public static void DispText(Param param)
        {
            if ( param != null )
            {
                float px = SceneManager.MainView.Size.w * param.Left;
                float py = SceneManager.MainView.Size.h * param.Top;
                param.FontSize = SceneManager.MainView.Size.h * param.FontScale;

                if (param.IsCentering)
                {
                    // Centering assumes each character is FontSize wide: 10 characters at size 20
                    // on a 1920-wide view start at 960 - 100 = 860.
                    px = SceneManager.MainView.Size.w * 0.5f - param.Text.Length * ( param.FontSize ) * 0.5f;
                }

                // Fitting is skipped for text containing a newline or when IsAutoFitOff is set;
                // vertical text only gets the width check, for a single character's width.
                if (param.IsAutoFitOff == false && param.Text.IndexOf('\n')==-1)
                {
                    if (param.IsVertical)
                    {
                        //幅溢れ対策
                        if (SceneManager.MainView.Size.w < (px + ( param.FontSize )))
                        {
                            px = SceneManager.MainView.Size.w - ( param.FontSize );
                            if (px < 0.0f) px = 0.0f;
                        }
                    }
                    else
                    {
                        //幅溢れ対策
                        if (SceneManager.MainView.Size.w < (px + param.Text.Length * ( param.FontSize )))
                        {
                            px = SceneManager.MainView.Size.w - param.Text.Length * ( param.FontSize );
                            if (px < 0.0f) px = 0.0f;
                        }
                        //高さ溢れ対策
                        if (SceneManager.MainView.Size.h < (py + ( param.FontSize )))
                        {
                            py = SceneManager.MainView.Size.h - ( param.FontSize );
                        }
                    }
                }

                //念のため
                if (param.StrColor.a == 0)
                {
                    // A fully transparent color is replaced with alpha 100 so the text is not
                    // drawn invisible; the change stays in param.
                    param.StrColor.a = 100;
                }
                
                via.gui.debug.drawString(param.Text, new Point(px,py), new Size(param.FontSize, param.FontSize), param.StrColor);
            }
        }
    }
}
