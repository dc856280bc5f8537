/*
 * Engine behaviour that carries settings and working state for a frame-rate text shown in view.
 * The settings are a draw switch, placement as an offset from center and a depth, a font size and
 * two toggle buttons. The private state holds FPS values, running buffers, a timer, a counter, and
 * GUI and text handles.
 */
using System;
using via;
using via.gui;
using via.hid;
using app.vr;

namespace app.vr
{
    internal class VrFrameProfile: via.Behavior
    {
        [via.attribute.Description("FPS表示するかどうか")]
        public bool IsDrawFps = false;

        [via.attribute.Description("表示する位置(中央からのオフセット)")]
        public via.vec2 Offset = new via.vec2(0.0f, 1.5f);

        [via.attribute.Description("表示する距離(奥行き)")]
        public float Distance = 3.0f;

        [via.attribute.Description("フォントサイズ")]
        public via.Size FontSize = new via.Size(96, 96);

        [via.attribute.Description("表示切り替えボタン1")]
        public GamePadButton Button1 = GamePadButton.LDown;

        [via.attribute.Description("表示切り替えボタン2")]
        public GamePadButton Button2 = GamePadButton.LUp;

        private float OutputFPS = 0.0f;
        private float OutputRFPS = 0.0f;
        private float BufFPS = 0.0f;
        private float BufRFPS = 0.0f;
        private float UpdateTime = 0.0f;
        private UInt32 CalCount = 0;

        private GUIController GUI;
        private Text Text;
    }
}
